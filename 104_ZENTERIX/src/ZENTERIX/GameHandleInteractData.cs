/*
 * Bundles a GameRelease.GameHandleAlertInfo struct at tag 0 with five display strings at tags 1
 * and 3 through 6 as a Jce struct. Tag 2 is unused, so both WriteTo and ReadFrom jump from 1 to 3.
 * The nested struct is written and read as part of this one, so its layout is part of this
 * struct's wire form.
 */
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GameHandleInteractData : JceStruct
    {
        private string _sDesc = "";
        private string _sAvatar = "";
        private string _sNickName = "";
        private string _sDownLoadButton = "";
        private string _sPlayButton = "";

        /// <summary>
        /// Null until assigned or read; the other members default to empty strings.
        /// </summary>
        public GameRelease.GameHandleAlertInfo tGameHandleInfo { get; set; }
        public string sDesc { get => _sDesc; set => _sDesc = value; }
        public string sAvatar { get => _sAvatar; set => _sAvatar = value; }
        public string sNickName { get => _sNickName; set => _sNickName = value; }
        public string sDownLoadButton { get => _sDownLoadButton; set => _sDownLoadButton = value; }
        public string sPlayButton { get => _sPlayButton; set => _sPlayButton = value; }

        public override void WriteTo(JceOutputStream _os)
        {
            // The JceStruct cast selects the struct overload, so the nested record is written
            // under tag 0.
            _os.Write((JceStruct)this.tGameHandleInfo, 0);
            _os.Write(this.sDesc, 1, true);
            // Tag 2 is skipped here and in ReadFrom alike. Using it would need both methods
            // changed together.
            _os.Write(this.sAvatar, 3, true);
            _os.Write(this.sNickName, 4, true);
            _os.Write(this.sDownLoadButton, 5, true);
            _os.Write(this.sPlayButton, 6, true);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            // Passes the current nested value in and casts the object result back to the nested
            // type.
            this.tGameHandleInfo = (GameRelease.GameHandleAlertInfo)_is.Read(this.tGameHandleInfo, 0, false);
            this.sDesc = _is.Read(this.sDesc, 1, false);
            this.sAvatar = _is.Read(this.sAvatar, 3, false);
            this.sNickName = _is.Read(this.sNickName, 4, false);
            this.sDownLoadButton = _is.Read(this.sDownLoadButton, 5, false);
            this.sPlayButton = _is.Read(this.sPlayButton, 6, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ceDisplayer = new JceDisplayer(_os, _level);
            _ceDisplayer.Display<GameRelease.GameHandleAlertInfo>(this.tGameHandleInfo, "tGameHandleInfo");
            _ceDisplayer.Display(this.sDesc, "sDesc");
            _ceDisplayer.Display(this.sAvatar, "sAvatar");
            _ceDisplayer.Display(this.sNickName, "sNickName");
            _ceDisplayer.Display(this.sDownLoadButton, "sDownLoadButton");
            _ceDisplayer.Display(this.sPlayButton, "sPlayButton");
        }
    }
}
