/*
 * Pairs an int status with a byte list. The two are encoded under Jce tags 0 and 1 by WriteTo,
 * decoded from the same tags by ReadFrom, and printed by name in Display.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ModulePlayerInterface
{
    public sealed class PlayerStatus : JceStruct
    {
        public int status { get; set; }

        /// <summary>
        /// Starts null, which is the value a new instance keeps when tag 1 is absent.
        /// </summary>
        public List<byte> param { get; set; }

        override public void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.status, 0);
            _os.Write(this.param, 1);
        }

        override public void ReadFrom(JceInputStream _is)
        {
            this.status = _is.Read(this.status, 0, false);
            this.param = (List<byte>)_is.Read(this.param, 1, false);
        }

        override public void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.status, "status");
            _ds.Display(this.param, "param");
        }
    }
}
