/*
 * Carries two long ids, a nested DecorationInfoRsp structure and an int app type as a Jce
 * structure under tags 0 to 3. The nested structure is serialized through the library, and it is
 * null until a caller or ReadFrom sets it. Display dumps all four fields by name in tag order.
 */
#nullable disable
namespace ZENTERIX
{
    using Wup.Jce;
    using System.Text;

    /// <summary>
    /// Summary description for MultiAudioRoomEnterMsg.
    /// </summary>
    public sealed class MultiAudioRoomEnterMsg : JceStruct
    {
        private long _lUid;
        private long _lPid;
        private int _iAppType;

        /// <summary>
        /// Property lUid.
        /// 
        /// </summary>
        public long lUid
        {
            get => _lUid;
            set => _lUid = value;
        }

        /// <summary>
        /// Property lPid.
        /// 
        /// </summary>
        public long lPid
        {
            get => _lPid;
            set => _lPid = value;
        }

        /// <summary>
        /// The decoration info starts as null, unlike the value fields, so code reading it from an
        /// unfilled instance must handle null.
        /// </summary>
        public DecorationInfoRsp tDecorationInfo { get; set; } = null;

        /// <summary>
        /// Property iAppType.
        /// 
        /// </summary>
        public int iAppType
        {
            get => _iAppType;
            set => _iAppType = value;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lUid, 0);
            _os.Write(lPid, 1);
            // The nested structure goes under tag 2, between the two ids and iAppType.
            _os.Write(tDecorationInfo, 2);
            _os.Write(iAppType, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lUid = _is.Read(lUid, 0, false);
            lPid = _is.Read(lPid, 1, false);
            // The object returned for tag 2 is cast to DecorationInfoRsp; a different runtime type
            // would throw InvalidCastException.
            tDecorationInfo = (ZENTERIX.DecorationInfoRsp)_is.Read(tDecorationInfo, 2, false);
            iAppType = _is.Read(iAppType, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lUid, "lUid");
            _ds.Display(lPid, "lPid");
            _ds.Display(tDecorationInfo, "tDecorationInfo");
            _ds.Display(iAppType, "iAppType");
        }
    }
}
