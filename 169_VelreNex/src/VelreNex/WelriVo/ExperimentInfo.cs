/*
 * Holds one experiment-mapping string at Jce tag 0, in a private backing field that defaults to
 * "". Besides ReadFrom and WriteTo, it overrides Display, which prints the value under the label
 * sExperiment through a JceDisplayer at the given level.
 */
using System.Text;
using Wup.Jce;

namespace VelreNex.WelriVo
{
    public sealed class ExperimentInfo : JceStruct
    {
        /// <summary>
        /// 实验映射
        /// </summary>
        private string _sExperiment = "";

        public string sExperiment { get => _sExperiment; set => _sExperiment = value; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sExperiment, 0, false);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            this.sExperiment = _is.Read(sExperiment, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.sExperiment, "sExperiment");
        }
    }
}
