/*
 * Carries one game record as three tagged fields: a long id at tag 0 and two nested structures at
 * tags 1 and 2. WriteTo and ReadFrom must use the same tag for each field, and Display lists the
 * fields in that same order.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class OnTVGameInfo : JceStruct
    {
        private long _lOnTVId;
        public long lOnTVId
        {
            get { return _lOnTVId; }
            set { _lOnTVId = value; }
        }
        public OnTVSettingInfo tSettingInfo { get; set; }
        public OnTVData tData { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lOnTVId, 0);
            _os.Write(tSettingInfo, 1);
            _os.Write(tData, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lOnTVId = _is.Read(lOnTVId, 0, false);
            // Nested structures are read by type, with the current property value, null on a fresh
            // instance, passed in.
            tSettingInfo = _is.Read<OnTVSettingInfo>(tSettingInfo, 1, false);
            tData = _is.Read<OnTVData>(tData, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lOnTVId, "lOnTVId");
            _ds.Display<OnTVSettingInfo>(tSettingInfo, "tSettingInfo");
            _ds.Display<OnTVData>(tData, "tData");
        }
    }
}
