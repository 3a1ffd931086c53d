/*
 * A Jce response struct pairing a result code at tag 0 with a TChannelUnionGroup at tag 1. It is
 * serialized, parsed and displayed in that same field order.
 */
namespace WebThriftUIBase
{
    using System.Text;
    using Wup.Jce;

    public sealed class GetGroupInfoByChannelIdRsp : JceStruct
    {
        int _iCode = 0;

        public int iCode
        {
            get { return _iCode; }
            set { _iCode = value; }
        }

        /// <summary>
        /// Null until it is set or read, so callers should check it before use, for example when
        /// the response omits tag 1.
        /// </summary>
        public TChannelUnionGroup tChannelUnionGroup { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iCode, 0);
            _os.Write((JceStruct)tChannelUnionGroup, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The false flag makes both tags optional. A missing iCode keeps its default of 0.
            iCode = _is.Read(iCode, 0, false);
            tChannelUnionGroup = (TChannelUnionGroup)_is.Read<TChannelUnionGroup>(tChannelUnionGroup, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(iCode, "iCode");
            _ds.Display<TChannelUnionGroup>(tChannelUnionGroup, "tChannelUnionGroup");
        }
    }
}
