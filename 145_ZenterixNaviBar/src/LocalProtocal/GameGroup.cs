/*
 * Serializes one named group of games with the Jce library: WriteTo emits sName under tag 0 and
 * vGameList under tag 1, ReadFrom reads the same two tags back, and Display prints both fields
 * into a StringBuilder.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;

namespace Zenterix.NaviBar.LocalProtocal
{
	public sealed class GameGroup : JceStruct
	{
        public string sName
        {
            get { return _sName; }
            set { _sName = value; }
        }

        public List<GameItem> vGameList
        {
            get; set;
        }
        		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(sName, 0);
			_os.Write(vGameList, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.sName = _is.Read(sName, 0, false);
			this.vGameList = _is.Read(vGameList, 1, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(sName, "sName");
			_ds.Display(vGameList, "vGameList");
		}

        /// <summary>
        /// Starts as an empty string, so a newly built group writes an empty name rather than null.
        /// </summary>
        string _sName = "";
    }
}
