/*
 * Holds a GameRecommend.GameDetailPc at tag 1 and five display strings (description, avatar,
 * nickname and two button texts) at tags 2 to 6. WriteTo, ReadFrom and Display go through them in
 * the same order. Numbering starts at 1, and no field uses tag 0.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class SimulatorInteractData : JceStruct
    {
        public GameRecommend.GameDetailPc tGameDetail { get; set; } = null;

        /// <summary>
        /// Each string backing field starts as an empty string, so a fresh instance returns empty
        /// text from these getters until something assigns another value.
        /// </summary>
        private string _sDesc = "";
        public string sDesc
        {
            get { return _sDesc; }
            set { _sDesc = value; }
        }

        private string _sAvatar = "";
        public string sAvatar
        {
            get { return _sAvatar; }
            set { _sAvatar = value; }
        }

        private string _sNickName = "";
        public string sNickName
        {
            get { return _sNickName; }
            set { _sNickName = value; }
        }

        private string _sDownLoadButton = "";
        public string sDownLoadButton
        {
            get { return _sDownLoadButton; }
            set { _sDownLoadButton = value; }
        }

        private string _sPlayButton = "";
        public string sPlayButton
        {
            get { return _sPlayButton; }
            set { _sPlayButton = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // tGameDetail goes out first at tag 1, and ReadFrom must keep reading it at tag 1 to
            // match.
            _os.Write((JceStruct)tGameDetail, 1);
            _os.Write(sDesc, 2, true);
            _os.Write(sAvatar, 3, true);
            _os.Write(sNickName, 4, true);
            _os.Write(sDownLoadButton, 5, true);
            _os.Write(sPlayButton, 6, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // A missing tag leaves the prior value. After reading into a fresh instance, absent
            // strings stay empty and tGameDetail stays null.
            tGameDetail = _is.Read<GameRecommend.GameDetailPc>(tGameDetail, 1, false);
            sDesc = _is.Read(sDesc, 2, false);
            sAvatar = _is.Read(sAvatar, 3, false);
            sNickName = _is.Read(sNickName, 4, false);
            sDownLoadButton = _is.Read(sDownLoadButton, 5, false);
            sPlayButton = _is.Read(sPlayButton, 6, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer d = new JceDisplayer(_os, _level);
            d.Display<GameRecommend.GameDetailPc>(tGameDetail, "tGameDetail");
            d.Display(sDesc, "sDesc");
            d.Display(sAvatar, "sAvatar");
            d.Display(sNickName, "sNickName");
            d.Display(sDownLoadButton, "sDownLoadButton");
            d.Display(sPlayButton, "sPlayButton");
        }
    }
}
