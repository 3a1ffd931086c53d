using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Extra text of a custom badge.
    /// </summary>
    public sealed class CustomBadgeDynamicExternal : JceStruct
    {
        private string _sFloorExter = "";

        public string sFloorExter
        {
            get { return _sFloorExter; }
            set { _sFloorExter = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sFloorExter, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            sFloorExter = _is.Read(sFloorExter, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sFloorExter, "sFloorExter");
        }
    }
}
