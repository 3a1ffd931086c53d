/*
 * Wraps one string, sExperiment, stored at tag 0 by WriteTo and ReadFrom and shown by Display.
 */
namespace QuaneRex
{
    using System.Text;
    using Wup.Jce;

    /// <summary>Dummy generation code</summary>
    public sealed class ExperimentInfo : JceStruct
    {
        public ExperimentInfo()
        {
        }

        public string sExperiment
        {
            get
            {
                return _sExperiment;
            }
            set
            {
                _sExperiment = value;
            }
        }

        public override void WriteTo(JceOutputStream _os) 
        {
            _os.Write(sExperiment, 0, false);
        }

        public override void ReadFrom(JceInputStream _is) 
        {
            // The current value, an empty string on a new instance, is handed to Read together
            // with tag 0, and the result replaces it.
            sExperiment = _is.Read(sExperiment, 0, false);
        }

        public override void Display(StringBuilder _os, int _level) 
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sExperiment, "sExperiment");
        }

        private string _sExperiment = "";
    }
}
