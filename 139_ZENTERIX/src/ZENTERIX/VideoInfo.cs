using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// A video and its definitions; mMiscData holds extras such as payment_package_id.
    /// </summary>
    public sealed class VideoInfo : JceStruct
    {
        private long _lVid = 0;

        public long lVid
        {
            get { return _lVid; }
            set { _lVid = value; }
        }

        private long _lUid = 0;

        public long lUid
        {
            get { return _lUid; }
            set { _lUid = value; }
        }

        private string _sNickName = "";

        public string sNickName
        {
            get { return _sNickName; }
            set { _sNickName = value; }
        }

        private string _sVideoTitle = "";

        public string sVideoTitle
        {
            get { return _sVideoTitle; }
            set { _sVideoTitle = value; }
        }

        private string _sVideoCover = "";

        public string sVideoCover
        {
            get { return _sVideoCover; }
            set { _sVideoCover = value; }
        }

        private string _sVideoDuration = "";

        public string sVideoDuration
        {
            get { return _sVideoDuration; }
            set { _sVideoDuration = value; }
        }

        private long _lVideoPlayNum = 0;

        public long lVideoPlayNum
        {
            get { return _lVideoPlayNum; }
            set { _lVideoPlayNum = value; }
        }

        public List<VideoDefinition> vDefinitions
        {
            get; set;
        }

        public List<VideoDefinition> vRawDefinitions
        {
            get; set;
        }

        public Dictionary<string, string> mMiscData
        {
            get; set;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(lVid, 0);
            _os.Write(lUid, 1);
            _os.Write(sNickName, 2);
            _os.Write(sVideoTitle, 3);
            _os.Write(sVideoCover, 4);
            _os.Write(sVideoDuration, 5);
            _os.Write(lVideoPlayNum, 6);
            _os.Write(vDefinitions, 7);
            _os.Write(vRawDefinitions, 8);
            _os.Write(mMiscData, 9);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            lVid = _is.Read(lVid, 0, false);
            lUid = _is.Read(lUid, 1, false);
            sNickName = _is.Read(sNickName, 2, false);
            sVideoTitle = _is.Read(sVideoTitle, 3, false);
            sVideoCover = _is.Read(sVideoCover, 4, false);
            sVideoDuration = _is.Read(sVideoDuration, 5, false);
            lVideoPlayNum = _is.Read(lVideoPlayNum, 6, false);
            vDefinitions = (List<VideoDefinition>)_is.Read(vDefinitions, 7, false);
            vRawDefinitions = (List<VideoDefinition>)_is.Read(vRawDefinitions, 8, false);
            mMiscData = (Dictionary<string, string>)_is.Read(mMiscData, 9, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(lVid, "lVid");
            _ds.Display(lUid, "lUid");
            _ds.Display(sNickName, "sNickName");
            _ds.Display(sVideoTitle, "sVideoTitle");
            _ds.Display(sVideoCover, "sVideoCover");
            _ds.Display(sVideoDuration, "sVideoDuration");
            _ds.Display(lVideoPlayNum, "lVideoPlayNum");
            _ds.Display(vDefinitions, "vDefinitions");
            _ds.Display(vRawDefinitions, "vRawDefinitions");
            _ds.Display(mMiscData, "mMiscData");
        }
    }
}
