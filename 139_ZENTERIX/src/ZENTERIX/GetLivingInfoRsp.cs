using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// bIsLiving is 1 while the room is live; tNotice then holds the live stream.
    /// </summary>
    public sealed class GetLivingInfoRsp : JceStruct
    {
        private int _bIsLiving = 0;

        public int bIsLiving
        {
            get { return _bIsLiving; }
            set { _bIsLiving = value; }
        }

        public BeginLiveNotice tNotice
        {
            get; set;
        }

        public StreamSettingNotice tStreamSettingNotice
        {
            get; set;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bIsLiving, 0);
            _os.Write(tNotice, 1);
            _os.Write(tStreamSettingNotice, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            bIsLiving = _is.Read(bIsLiving, 0, false);
            tNotice = (BeginLiveNotice)_is.Read(tNotice, 1, false);
            tStreamSettingNotice = (StreamSettingNotice)_is.Read(tStreamSettingNotice, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(bIsLiving, "bIsLiving");
            _ds.Display(tNotice, "tNotice");
            _ds.Display(tStreamSettingNotice, "tStreamSettingNotice");
        }
    }
}
