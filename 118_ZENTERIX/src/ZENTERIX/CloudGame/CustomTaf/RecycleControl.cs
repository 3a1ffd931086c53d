/*
 * Jce message that carries a uid and the source of the request as an enum, which is sent as an
 * int.
 */
using Wup.Jce;

namespace Zenterix.CloudGame.CustomTaf
{
    /// <summary>
    /// Zenterix.CloudGame.CustomTaf.RecycleControl
    /// </summary>
    public class RecycleControl : JceStruct
    {
        /// <summary>
        /// Zenterix.CloudGame.CustomTaf.RecycleControl.eSource
        /// </summary>
        public enum eSource : int
        {
            eFromToolBar = 0,

            eFromSelectedWnd = 1
        }

        /// <summary>
        /// Zenterix.CloudGame.CustomTaf.RecycleControl.eFrom
        /// </summary>
        public eSource eFrom { get; set; }

        /// <summary>
        /// Zenterix.CloudGame.CustomTaf.RecycleControl.lUid
        /// </summary>
        public long lUid { get; set; }


        public override void ReadFrom(JceInputStream _is)
        {
            this.lUid = _is.Read(this.lUid, 0, true);
            // Tag 1 is optional on read. When it is absent, a new instance keeps the enum default
            // 0, which is eFromToolBar.
            this.eFrom = (eSource)_is.Read((int)this.eFrom, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.lUid, 0);
            // WriteTo always sends both tags, with the enum as its int value.
            _os.Write((int)this.eFrom, 1);
        }
    }
}
