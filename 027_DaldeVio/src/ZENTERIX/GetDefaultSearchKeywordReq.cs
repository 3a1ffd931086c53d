/*
 * Request pairing a UserId at tag 0 with a scene string at tag 1; WriteTo and ReadFrom use that
 * same order and numbering, and Display lists both fields.
 */
using System.Text;
using Wup.Jce;
namespace ZENTERIX
{
    public sealed class GetDefaultSearchKeywordReq : JceStruct
    {
        public string sScene
        {
            get
            {
                return this._sScene;
            }
            set
            {
                this._sScene = value;
            }
        }
        /// <summary>
        /// Null until set or read, unlike sScene, which starts as an empty string.
        /// </summary>
        public UserId tId { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tId, 0);
            _os.Write(this.sScene, 1, true);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = _is.Read<UserId>(this.tId, 0, false);
            this.sScene = _is.Read(this.sScene, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jceDisplayer = new JceDisplayer(_os, _level);
            _jceDisplayer.Display(this.tId, "tId");
            _jceDisplayer.Display(this.sScene, "sScene");
        }
        private string _sScene = "";
    }
}
