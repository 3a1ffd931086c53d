/*
 * Jce message with one optional string under tag 0.
 */
using Zenterix.CloudGame.CustomTaf;
using Wup.Jce;

namespace Zenterix.CloudGame.CustomTaf
{
    /// <summary>
    /// Zenterix.CloudGame.CustomTaf.StopCloudGame
    /// </summary>
    public class StopCloudGame : JceStruct
    {
        /// <summary>
        /// Zenterix.CloudGame.CustomTaf.StopCloudGame.sGameId
        /// </summary>
        public string sGameId { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            // Tag 0 is optional on read. The property starts as null.
            this.sGameId = _is.Read(this.sGameId, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sGameId, 0, false);
        }
        
    }
}
