/*
 * Pairs a nested MiniGameRankItem with three strings and carries them as a JCE struct under tags 0
 * to 3, writing, reading and printing them in the same order.
 */
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
    public sealed class MiniGameInteractData : JceStruct
    {
        private string _sAvatar = "";
        private string _sDesc = "";
        private string _sButton = "";

        /// <summary>
        /// tMiniGameRankItem has no initialiser, so it is null until set or read, while the strings
        /// below start empty.
        /// </summary>
        public MiniGameRankItem tMiniGameRankItem { get; set; }

        public string sAvatar
        {

            get
            {
                return _sAvatar;
            }
            set
            {
                _sAvatar = value;
            }
        }

        public string sDesc
        {

            get
            {
                return _sDesc;
            }
            set
            {
                _sDesc = value;
            }
        }

        public string sButton
        {

            get
            {
                return _sButton;
            }
            set
            {
                _sButton = value;
            }
        }

        /// <summary>
        /// The nested struct goes first at tag 0 and is cast to JceStruct so the struct overload of
        /// Write is chosen; the strings follow at tags 1 to 3.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)this.tMiniGameRankItem, 0);
            _os.Write(this.sAvatar, 1, true);
            _os.Write(this.sDesc, 2, true);
            _os.Write(this.sButton, 3, true);
        }

        /// <summary>
        /// Reads tags 0 to 3, none required; a stream without tag 0 leaves tMiniGameRankItem as it
        /// was, which is null on a fresh instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.tMiniGameRankItem = (MiniGameRankItem)_is.Read<MiniGameRankItem>(this.tMiniGameRankItem, 0, false);
            this.sAvatar = _is.Read(this.sAvatar, 1, false);
            this.sDesc = _is.Read(this.sDesc, 2, false);
            this.sButton = _is.Read(this.sButton, 3, false);
        }

        /// <summary>
        /// Prints the nested struct first, through the generic overload, then the three strings by
        /// name.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display<MiniGameRankItem>(this.tMiniGameRankItem, "tMiniGameRankItem");
            _jd.Display(this.sAvatar, "sAvatar");
            _jd.Display(this.sDesc, "sDesc");
            _jd.Display(this.sButton, "sButton");
        }

        public MiniGameInteractData()
        {
        }
    }
}
