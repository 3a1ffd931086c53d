/*
 * One chart point whose x and y values are both strings, serialized at JCE tags 0 and 1. Several
 * other structs here hold lists of these points.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class TChartPointData : JceStruct
    {
        /// <summary>
        /// Both coordinates default to empty strings, so an unset point carries two empty strings
        /// rather than nulls.
        /// </summary>
        private string _sXData = "";
        public string sXData
        {
            get { return _sXData; }
            set { _sXData = value;}
        }
        private string _sYData = "";
        public string sYData
        {
            get { return _sYData; }
            set { _sYData = value;}
        }
        /// <summary>
        /// Both fields use the three-argument Write overload with true. ReadFrom reads them back
        /// from the same tags.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sXData, 0, true);
            _os.Write(sYData, 1, true);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            sXData = _is.Read(sXData, 0, false);
            sYData = _is.Read(sYData, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sXData, "sXData");
            _ds.Display(sYData, "sYData");
        }
    }
}
