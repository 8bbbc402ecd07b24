/*
 * Parameterless delegate for scrolling a list to its top.
 */
namespace RalreRio
{
    public delegate void ScrollToTopDele();
}
