/*
 * Holds one lobby room entry as plain auto-properties. Numbers default to 0 and strings to empty,
 * so unset text reads as "" rather than null. The setters raise no change notification.
 */
using BelvaTra.UI;
using System.Windows;

namespace PeldaVo.MainFrame.Module.Lobby.Models
{
    class RoomEntryItem : ViewModelBase
    {
        public long lOwnerUid { get; set; } = 0;
        public int iRoomType { get; set; } = 0;
        public int iSecretType { get; set; } = 0;
        public int iMaxMember { get; set; } = 0;

        public int iRenqi {get; set;}= 0;

        public string sRoomId { get; set; } = "";
        public string sGameName { get; set; } = "";
        public string sPassword { get; set; } = "";
        public string sRoomTitle { get; set; } = "";
        public string sOwnerAvatarUri { get; set; } = "";
        public string sOwnerNick { get; set; } = "";
        public string sStreamName { get; set; } = "";


        public string sNotice { get; set; } = "";
    }
}
