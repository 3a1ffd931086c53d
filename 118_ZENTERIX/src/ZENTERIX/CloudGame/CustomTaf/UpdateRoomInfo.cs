/*
 * Jce struct that bundles three nested game-info structs and a list of PlayerInfo under tags 0
 * through 3, all optional on read. Nested structs and list entries are encoded through their own
 * JceStruct methods, so a tag change in PlayerInfo also changes how this list goes over the wire.
 */
using System.Collections.Generic;
using Zenterix.CloudGame.ViewModel.Model;
using Wup.Jce;

namespace Zenterix.CloudGame.CustomTaf
{
    /// <summary>
    /// Zenterix.CloudGame.CustomTaf.UpdateRoomInfo
    /// </summary>
    public class UpdateRoomInfo : JceStruct
    {
        /// <summary>
        /// Zenterix.CloudGame.CustomTaf.UpdateRoomInfo.tGameShowInfo
        /// </summary>
        public GameShowInfo tGameShowInfo { get; set; }

        /// <summary>
        /// Zenterix.CloudGame.CustomTaf.UpdateRoomInfo.tGameRunInfo
        /// </summary>
        public GameRunInfo tGameRunInfo { get; set; }

        /// <summary>
        /// Zenterix.CloudGame.CustomTaf.UpdateRoomInfo.tGameExtraInfo
        /// </summary>
        public GameExtraInfo tGameExtraInfo { get; set; }

        /// <summary>
        /// Zenterix.CloudGame.CustomTaf.UpdateRoomInfo.vInfos
        /// </summary>
        public List<PlayerInfo> vInfos { get; set; }

        /// <summary>
        /// Each nested value comes back from Read as an object and is cast to its declared type.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.tGameShowInfo = (GameShowInfo)_is.Read(this.tGameShowInfo, 0, false);
            this.tGameRunInfo = (GameRunInfo)_is.Read(this.tGameRunInfo, 1, false);
            this.tGameExtraInfo = (GameExtraInfo)_is.Read(this.tGameExtraInfo, 2, false);
            this.vInfos = (List<PlayerInfo>)_is.Read(this.vInfos, 3, false);
        }

        /// <summary>
        /// Writes the four members under the same tags 0 through 3 that ReadFrom reads.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tGameShowInfo, 0);
            _os.Write(this.tGameRunInfo, 1);
            _os.Write(this.tGameExtraInfo, 2);
            _os.Write(this.vInfos, 3);
        }
    }
}
