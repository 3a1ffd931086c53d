/*
 * Wraps a single string as JCE tag 0, so a plain text value can be sent or received as a
 * structured message and printed by Display.
 */
using Wup.Jce;
using Wup.Jce;
using System.Text;

namespace ZENTERIX
{
    public sealed class MAVRString : JceStruct
    {
        public string str{ get { return _str; }  set { _str = value;} }
        /// <summary>
        /// Starts empty, so str is not null on a fresh instance.
        /// </summary>
        string _str = "";


        public override void WriteTo(JceOutputStream _os)
        {
            
            _os.Write(str, 0, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            
            this.str = _is.Read(this.str, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            
            _ds.Display(this.str, "str");
        }
    }
}
