/*
 * Jce struct that pairs a room id string with the owner's numeric id under tags 0 and 1.
 */
using Wup.Jce;

namespace Zenterix.CloudGame.CustomTaf
{
    /// <summary>
    /// Zenterix.CloudGame.CustomTaf.RoomData
    /// </summary>
    public class RoomData : JceStruct
    {
        /// <summary>
        /// Zenterix.CloudGame.CustomTaf.RoomData.sRoomId
        /// </summary>
        public string sRoomId { get; set; }

        /// <summary>
        /// Zenterix.CloudGame.CustomTaf.RoomData.RoomOwnerId
        /// </summary>
        public long lRoomOwnerId { get; set; }


        public override void ReadFrom(JceInputStream _is)
        {
            // Both tags are read as required, in the same order that WriteTo writes them.
            this.sRoomId = _is.Read(this.sRoomId, 0, true);
            this.lRoomOwnerId = _is.Read(this.lRoomOwnerId, 1, true);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sRoomId, 0, false);
            _os.Write(this.lRoomOwnerId, 1);
        }
    }
}
