/*
 * A Jce-serializable entry for one game: display name, class name, numeric id and hot flag.
 * WriteTo emits the four fields at tags 0 to 3, and ReadFrom reads the same tags in the same
 * order, passing each field's current value into the read. GameGroup carries a list of these, so
 * any tag change here also changes the wire form of each group.
 */
using System.Text;
using Wup.Jce;

namespace Zenterix.NavContainer.NavCfg
{
    public sealed class GameItem : JceStruct
    {
        /// <summary>
        /// Starts as an empty string, so a new item's name is not null.
        /// </summary>
        private string _sGameName = "";
        public string sGameName
        {
            get
            {
                return this._sGameName;
            }
            set
            {
                this._sGameName = value;
            }
        }  
        /// <summary>
        /// Also starts as an empty string rather than null.
        /// </summary>
        private string _sClassName = "";
        public string sClassName
        {
            get
            {
                return this._sClassName;
            }
            set
            {
                this._sClassName = value;
            }
        }

        private int _iGameId;
        public int iGameId
        {
            get
            {
                return this._iGameId;
            }
            set
            {
                this._iGameId = value;
            }
        }

        /// <summary>
        /// The hot flag is held as an int, not a bool, and goes out at tag 3.
        /// </summary>
        private int _iIsHot;
        public int iIsHot
        {
            get
            {
                return this._iIsHot;
            }
            set
            {
                this._iIsHot = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // The strings are written with an extra false argument, while the ints at tags 2 and 3
            // use the two-argument overload.
            _os.Write(sGameName, 0, false);
            _os.Write(sClassName, 1, false);
            _os.Write(iGameId, 2);
            _os.Write(iIsHot, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sGameName = _is.Read(this.sGameName, 0, false);
            this.sClassName = _is.Read(this.sClassName, 1, false);
            this.iGameId = _is.Read(this.iGameId, 2, false);
            this.iIsHot = _is.Read(this.iIsHot, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            // Display writes each field under its label through JceDisplayer at the given indent
            // level.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sGameName, "sGameName");
            _ds.Display(this.sClassName, "sClasseName");
            _ds.Display(this.iGameId, "iGameId");
            _ds.Display(this.iIsHot, "iIsHot");
        }
    }
}
