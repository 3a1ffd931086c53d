/*
 * Defines extra-box kinds and a JCE notice with a show flag at tag 0 and a box type at tag 1, with
 * the same tags used for reading and writing.
 */
using System.Runtime.CompilerServices;
using Wup.Jce;

namespace Zenterix.ExtraBoxs
{ 
    /// <summary>
    /// Implicit values run 0 to 3 in declaration order, so reordering the members renumbers them.
    /// </summary>
    public enum ExtraBoxType
    {
        KExtraBoxUnknown,
        KExtraBoxTreasureBox,
        KExtraBoxGambleView,
        KExtraBoxTvView,
    }


    public class ShowBoxNotice : JceStruct
    {
        public bool ShouldShow { get; set; }
        public long ExtraBoxType { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            this.ShouldShow = _is.Read(this.ShouldShow, 0, false);
            this.ExtraBoxType = _is.Read(this.ExtraBoxType, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.ShouldShow, 0);
            _os.Write(this.ExtraBoxType, 1);
        }

    }
}
