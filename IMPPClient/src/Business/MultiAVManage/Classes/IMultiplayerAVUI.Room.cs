/*
 * Declares room-member, multimedia-dialog, AV-room and data-sync members that a multiplayer AV UI
 * must implement.
 */
namespace IMPP.Client.Business.MultiAVManage.Classes
{
    public partial interface IMultiplayerAVUI
    {
        void ShowRoomMember();

        void RefreshRoomMember();

        void ShowMultimediaDialog();

        IMultiplayerAVRoom AVRoom { get; set; }

        void SyncAVData();
    }
}
