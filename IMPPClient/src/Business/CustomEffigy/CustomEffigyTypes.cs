/*
 * Declares an image-changed event for custom effigies, a default-button handler that takes a local
 * file name, and an enum of effigy variants.
 */
using System.Drawing;

namespace IMPP.Client.Business.CustomEffigy
{
    public delegate void CustomEffigyChangedHandler(object sender, Image newImage);

    public delegate void DefautButtonClickHandle(string localFileName);

    /// <summary>
    /// Online, Offline and Leave each hold eight entries in the same suffix order. So Online_16 (1)
    /// plus 8 is Offline_16 (9), and plus 16 is Leave_16 (17).
    /// </summary>
    public enum CustomEffigyType
    {
        Notify_16,
        Online_16,
        Online_Tree_16,
        Online_56,
        Online_60,
        Online_70,
        Online_80,
        Online_85,
        Online_95,
        Offline_16,
        Offline_Tree_16,
        Offline_56,
        Offline_60,
        Offline_70,
        Offline_80,
        Offline_85,
        Offline_95,
        Leave_16,
        Leave_Tree_16,
        Leave_56,
        Leave_60,
        Leave_70,
        Leave_80,
        Leave_85,
        Leave_95
    }
}
