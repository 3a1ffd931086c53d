/*
 * BarrageAddOne and SendBarrageAdd are JCE message bodies that write their fields in ascending tag
 * order and read them back by the same tags. BarrageAddOne carries a counter id, a count, content
 * text, an icon URL and a trigger type at tags 0 to 4. SendBarrageAdd carries a single content
 * string at tag 0. On the wire the tag, not the property order, identifies each field, so any
 * change must keep ReadFrom and WriteTo in step.
 */
using System.Diagnostics.CodeAnalysis;

namespace VelreNex.NORRORIA.BarrageAddOne
{
    public class BarrageAddOne : Wup.Jce.JceStruct
    {
        public int iCounterId { get; set; }
        public int iCount { get; set; }
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public string sContent { get; set; } = "";
        [SuppressMessage("ReSharper", "InconsistentNaming")]
        public string sIconUrl { get; set; } = "";
        public int iTriggerType { get; set; }

        /// <summary>
        /// Every read is optional and passes the current value in as the fallback. A message
        /// without a tag therefore leaves that property as it was, which is empty for the strings
        /// on a new instance.
        /// </summary>
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            iCounterId = _is.Read(iCounterId, 0, false);
            iCount = _is.Read(iCount, 1, false);
            sContent = _is.Read(sContent, 2, false);
            sIconUrl = _is.Read(sIconUrl, 3, false);
            iTriggerType = _is.Read(iTriggerType, 4, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(iCounterId, 0);
            _os.Write(iCount, 1);
            _os.Write(sContent, 2, true);
            _os.Write(sIconUrl, 3, true);
            _os.Write(iTriggerType, 4);
        }
    };
    public class SendBarrageAdd : Wup.Jce.JceStruct
    {
        public string sContent { get; set; } = "";

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            sContent = _is.Read(sContent, 0, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(sContent, 0, true);
        }
    };
}
