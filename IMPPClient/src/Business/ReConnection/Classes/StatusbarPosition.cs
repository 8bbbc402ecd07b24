/*
 * Four status-bar edges; Top is 0 and therefore the default value.
 */
namespace IMPP.Client.Business.ReConnection.Classes
{
    public enum StatusbarPosition
    {
        Top,
        Left,
        Right,
        Bottom
    }
}
