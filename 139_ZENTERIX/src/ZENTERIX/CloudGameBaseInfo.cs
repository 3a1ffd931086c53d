using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// A cloud game as the game list shows it.
    /// </summary>
    public sealed class CloudGameBaseInfo : JceStruct
    {
        private string _sGameName = "";

        public string sGameName
        {
            get { return _sGameName; }
            set { _sGameName = value; }
        }

        private string _sWebPic = "";

        public string sWebPic
        {
            get { return _sWebPic; }
            set { _sWebPic = value; }
        }

        private string _sDesc = "";

        public string sDesc
        {
            get { return _sDesc; }
            set { _sDesc = value; }
        }

        private string _sGamePackage = "";

        public string sGamePackage
        {
            get { return _sGamePackage; }
            set { _sGamePackage = value; }
        }

        private int _iMouseType = 0;

        public int iMouseType
        {
            get { return _iMouseType; }
            set { _iMouseType = value; }
        }

        private int _iGameType = 0;

        public int iGameType
        {
            get { return _iGameType; }
            set { _iGameType = value; }
        }

        public List<CloudGameCornerMark> vCornerMark
        {
            get; set;
        }

        private int _iMultiplayerNum = 0;

        public int iMultiplayerNum
        {
            get { return _iMultiplayerNum; }
            set { _iMultiplayerNum = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sGameName, 0);
            _os.Write(sWebPic, 1);
            _os.Write(sDesc, 2);
            _os.Write(sGamePackage, 3);
            _os.Write(iMouseType, 4);
            _os.Write(iGameType, 5);
            _os.Write(vCornerMark, 6);
            _os.Write(iMultiplayerNum, 7);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sGameName = _is.Read(sGameName, 0, false);
            sWebPic = _is.Read(sWebPic, 1, false);
            sDesc = _is.Read(sDesc, 2, false);
            sGamePackage = _is.Read(sGamePackage, 3, false);
            iMouseType = _is.Read(iMouseType, 4, false);
            iGameType = _is.Read(iGameType, 5, false);
            vCornerMark = (List<CloudGameCornerMark>)_is.Read(vCornerMark, 6, false);
            iMultiplayerNum = _is.Read(iMultiplayerNum, 7, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sGameName, "sGameName");
            _ds.Display(sWebPic, "sWebPic");
            _ds.Display(sDesc, "sDesc");
            _ds.Display(sGamePackage, "sGamePackage");
            _ds.Display(iMouseType, "iMouseType");
            _ds.Display(iGameType, "iGameType");
            _ds.Display(vCornerMark, "vCornerMark");
            _ds.Display(iMultiplayerNum, "iMultiplayerNum");
        }
    }
}
