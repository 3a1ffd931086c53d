/*
 * Carries two string-keyed dictionaries through JCE serialization and Display: TRadioCount
 * summaries at tag 0 and lists of TChartPointData at tag 1.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class TGetChannelActiveProfiles : JceStruct
    {
        /// <summary>
        /// No initializer, so it is null until it is assigned or read. A missing tag 0 on read
        /// leaves it unchanged.
        /// </summary>
        public Dictionary<string, TRadioCount> mSummary { get; set; } 
        /// <summary>
        /// Each key maps to a whole list of points, so one message can carry several named series.
        /// The dictionary is null until it is set or read.
        /// </summary>
        public Dictionary<string, List<TChartPointData>> mChartData { get; set; } 
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(mSummary, 0);
            _os.Write(mChartData, 1);
        }
        public override void ReadFrom(JceInputStream _is)
        {
            mSummary = _is.Read(mSummary, 0, false);
            mChartData = _is.Read(mChartData, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(mSummary, "mSummary");
            _ds.Display(mChartData, "mChartData");
        }
    }
}
