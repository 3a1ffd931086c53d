/*
 * Carries seven values for one icon (six integers and a string) through the Jce tagged format.
 * WriteTo puts them out under tags 0 to 6, ReadFrom reads the same tags back, and Display prints
 * them by name. ExtTypeAuthority writes this struct as its tag 10.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    public sealed class ExtTypeIconInfo : JceStruct
    {
        private int _showFlag;
        private int _triggerTime;
        private int _isCountDown;
        private int _countDown;
        private int _serverCurrentTime;
        private int _isCornerMark;
        /// <summary>
        /// Starts as an empty string rather than null, so WriteTo and Display have a string to work
        /// on even when the value is never set.
        /// </summary>
        private string _cornerMarkUrl = "";

        public int showFlag
        {
            get { return this._showFlag; }
            set { this._showFlag = value; }
        }

        public int triggerTime
        {
            get { return this._triggerTime; }
            set { this._triggerTime = value; }
        }

        public int isCountDown
        {
            get { return this._isCountDown; }
            set { this._isCountDown = value; }
        }

        public int countDown
        {
            get { return this._countDown; }
            set { this._countDown = value; }
        }

        public int serverCurrentTime
        {
            get { return this._serverCurrentTime; }
            set { this._serverCurrentTime = value; }
        }

        public int isCornerMark
        {
            get { return this._isCornerMark; }
            set { this._isCornerMark = value; }
        }

        public string cornerMarkUrl
        {
            get { return this._cornerMarkUrl; }
            set { this._cornerMarkUrl = value; }
        }

        /// <summary>
        /// Tag numbers here and in ReadFrom must stay paired; only the string, at tag 6, passes the
        /// extra false argument to Write.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.showFlag, 0);
            _os.Write(this.triggerTime, 1);
            _os.Write(this.isCountDown, 2);
            _os.Write(this.countDown, 3);
            _os.Write(this.serverCurrentTime, 4);
            _os.Write(this.isCornerMark, 5);
            _os.Write(this.cornerMarkUrl, 6, false);
        }

        /// <summary>
        /// Every tag is read as optional with the current value as fallback. If tag 6 is absent,
        /// cornerMarkUrl keeps its previous text, which is "" on a new object.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.showFlag = (int)_is.Read(this.showFlag, 0, false);
            this.triggerTime = (int)_is.Read(this.triggerTime, 1, false);
            this.isCountDown = (int)_is.Read(this.isCountDown, 2, false);
            this.countDown = (int)_is.Read(this.countDown, 3, false);
            this.serverCurrentTime = (int)_is.Read(this.serverCurrentTime, 4, false);
            this.isCornerMark = (int)_is.Read(this.isCornerMark, 5, false);
            this.cornerMarkUrl = _is.Read(this.cornerMarkUrl, 6, false);
        }

        /// <summary>
        /// Prints the fields in tag order with their names, indented by the level the caller passes
        /// in.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer displayer = new JceDisplayer(_os, _level);
            displayer.Display(this.showFlag, "showFlag");
            displayer.Display(this.triggerTime, "triggerTime");
            displayer.Display(this.isCountDown, "isCountDown");
            displayer.Display(this.countDown, "countDown");
            displayer.Display(this.serverCurrentTime, "serverCurrentTime");
            displayer.Display(this.isCornerMark, "isCornerMark");
            displayer.Display(this.cornerMarkUrl, "cornerMarkUrl");
        }
    }
}
