/*
 * Describes a button with an int iAction and three strings for its text, icon and jump target, on
 * Jce tags 0 to 3. The round trip depends on WriteTo and ReadFrom using the same tag for each
 * field, and Display prints the fields in that same order.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;
}
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    public sealed class FGUserPriItemButton : JceStruct
    {
        private string _sButtonText = "";
        private string _sButtonIcon = "";
        private string _sButtonJump = "";
        private int _iAction;

        public int iAction
        {
            get => this._iAction;
            set => this._iAction = value;
        }

        public string sButtonText
        {
            get => this._sButtonText;
            set => this._sButtonText = value;
        }

        public string sButtonIcon
        {
            get => this._sButtonIcon;
            set => this._sButtonIcon = value;
        }

        public string sButtonJump
        {
            get => this._sButtonJump;
            set => this._sButtonJump = value;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // iAction is written first, under tag 0, even though the strings are declared before
            // it.
            _os.Write(this.iAction, 0);
            _os.Write(this.sButtonText, 1, true);
            _os.Write(this.sButtonIcon, 2, true);
            _os.Write(this.sButtonJump, 3, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Reading tolerates missing tags: if tag 0 is absent, iAction keeps its current value,
            // which is 0 on a fresh object.
            this.iAction = _is.Read(this.iAction, 0, false);
            this.sButtonText = _is.Read(this.sButtonText, 1, false);
            this.sButtonIcon = _is.Read(this.sButtonIcon, 2, false);
            this.sButtonJump = _is.Read(this.sButtonJump, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(this.iAction, nameof(iAction));
            jceDisplayer.Display(this.sButtonText, nameof(sButtonText));
            jceDisplayer.Display(this.sButtonIcon, nameof(sButtonIcon));
            jceDisplayer.Display(this.sButtonJump, nameof(sButtonJump));
        }
    }
}
