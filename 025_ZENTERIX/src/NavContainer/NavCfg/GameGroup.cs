/*
 * A Jce-serializable group of games: a name at tag 0 and a list of GameItem entries at tag 1, and
 * NavViewCfg holds a list of these groups. ReadFrom reads the same tags WriteTo writes, so a tag
 * changed on one side must change on the other.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace Zenterix.NavContainer.NavCfg
{
    public sealed class GameGroup : JceStruct
    {
        /// <summary>
        /// Starts as an empty string rather than null on a new group.
        /// </summary>
        private string _sName = "";
        public string sName
        {
            get
            {
                return this._sName;
            }
            set
            {
                this._sName = value;
            }
        }          
        /// <summary>
        /// Has no initializer, so the list stays null until it is set or read.
        /// </summary>
        public List<GameItem> vGameList { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sName, 0, false);
            _os.Write((object)vGameList, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sName = _is.Read(this.sName, 0, false);
            // Passes the current list into the read and casts the returned object back to
            // List<GameItem>.
            this.vGameList = (List < GameItem > )_is.Read(this.vGameList, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.sName, "sName");
            _ds.Display(this.vGameList, "vGameList");
        }
    }
}
