namespace Zenterix.JiaoYou.Module.Model
{
    /// <summary>
    /// The seat's charm value and hat image, which the watch view models copy from the seat notices.
    /// </summary>
    public partial class MeetingSeatInfo
    {
        private long _lCharm = 0;
        public long lCharm
        {
            get { return _lCharm; }
            set { Set("lCharm", ref _lCharm, value); }
        }

        private string _sHatUrl = "";
        public string sHatUrl
        {
            get { return _sHatUrl; }
            set { Set("sHatUrl", ref _sHatUrl, value); }
        }
    }
}
