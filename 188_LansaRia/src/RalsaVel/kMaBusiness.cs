/*
 * Declares sixteen named integer codes, numbered consecutively from 0 to 15, so each name maps to
 * a distinct value.
 */
using RalsaVel;
using System.Net.Sockets;
using System.Resources;

namespace RalsaVel
{
    public enum kMaBusiness
    {
        /// <summary>
        /// Every value is set explicitly, so reordering the members keeps their numbers, and the
        /// next new member would take 16.
        /// </summary>
        kSecWinNotice = 0,
        kSecJoinRoom = 1,
        kSecLeaveRoom = 2,
        kSecAudioOp = 3,
        kSecAudioMute = 4,
        kSecUserSpeeakState = 5,
        kSecRoomMemberUpdate = 6,
        kSecInitStreamOk = 7,
        kSecUidAudioStreamState = 8,
        kSecEnginerVolume = 9,
        kSecSpeakMode = 10,
        kSecUserAudioStreamQualityStatistics = 11,
        kSecAudioLinkStatics = 12,
        kSecDeviceList = 13,
        kSecSetDevice = 14,
        kSecAudioForbid = 15, //禁言
    }
}
