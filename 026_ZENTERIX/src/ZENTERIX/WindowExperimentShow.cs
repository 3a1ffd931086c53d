/*
 * A Jce-serialized record holding a key string, a value string and a default-show integer, written
 * under tags 0, 1 and 2.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class WindowExperimentShow : JceStruct
    {
        private string _sExKey = "";
        private string _sExValue = "";
        private int _iDefaultShow;

        public string sExKey
        {
            get => _sExKey;
            set => _sExKey = value;
        }

        public string sExValue
        {
            get => _sExValue;
            set => _sExValue = value;
        }

        public int iDefaultShow
        {
            get => _iDefaultShow;
            set => _iDefaultShow = value;
        }

        /// <summary>
        /// Key and value are written as required fields. The integer at tag 2 uses the overload
        /// without that flag.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sExKey, 0, true);
            _os.Write(sExValue, 1, true);
            _os.Write(iDefaultShow, 2);
        }

        /// <summary>
        /// Reads all three tags as optional. When a tag is absent, the current value is kept, so a
        /// fresh instance keeps "", "" and 0.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            sExKey = _is.Read(sExKey, 0, false);
            sExValue = _is.Read(sExValue, 1, false);
            iDefaultShow = _is.Read(iDefaultShow, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            // Writes each field under its own name at the given indent level.
            JceDisplayer displayer = new JceDisplayer(_os, _level);
            displayer.Display(sExKey, "sExKey");
            displayer.Display(sExValue, "sExValue");
            displayer.Display(iDefaultShow, "iDefaultShow");
        }
    }
}
