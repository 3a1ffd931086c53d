/*
 * Request struct pairing a UserId at tag 0 with an sMd5 string at tag 1, written, read and
 * displayed in that order.
 */
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class GetAllCategoryGameReq : JceStruct
    {
        private string _sMd5 = "";

        /// <summary>
        /// No initializer, so tId is null until set; sMd5 defaults to empty.
        /// </summary>
        public UserId tId { get; set; }
        public string sMd5 { get => _sMd5; set => _sMd5 = value; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((JceStruct)this.tId, 0);
            _os.Write(this.sMd5, 1, true);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            this.tId = (UserId)_is.Read(this.tId, 0, false);
            this.sMd5 = _is.Read(this.sMd5, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ceDisplayer = new JceDisplayer(_os, _level);
            _ceDisplayer.Display<UserId>(this.tId, "tId");
            _ceDisplayer.Display(this.sMd5, "sMd5");
        }
    }
}
