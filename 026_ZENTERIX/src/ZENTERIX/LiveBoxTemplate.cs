/*
 * Describes the display template for opening boxes: a title and tag, then a button caption and an
 * image for each of four states named timing, finish, receive and failed. All eleven fields are
 * strings defaulting to empty. WriteTo, ReadFrom and Display walk them in the same order under Jce
 * tags 0 to 10.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    //开宝箱模板
    public sealed class LiveBoxTemplate : JceStruct
    {
        public string sTitle
        {
            get { return _sTitle; }
            set { _sTitle = value; }
        }

        public string sTagText
        {
            get { return _sTagText; }
            set { _sTagText = value; }
        }

        public string sTagIcon
        {
            get { return _sTagIcon; }
            set { _sTagIcon = value; }
        }

        /// <summary>
        /// Button and image fields come in pairs per state (Timing, Finish, Receive and Failed),
        /// each pair on consecutive tags starting at 3.
        /// </summary>
        public string sTimingButton
        {
            get { return _sTimingButton; }
            set { _sTimingButton = value; }
        }

        public string sTimingImage
        {
            get { return _sTimingImage; }
            set { _sTimingImage = value; }
        }

        public string sFinishButton
        {
            get { return _sFinishButton; }
            set { _sFinishButton = value; }
        }

        public string sFinishImage
        {
            get { return _sFinishImage; }
            set { _sFinishImage = value; }
        }

        public string sReceiveButton
        {
            get { return _sReceiveButton; }
            set { _sReceiveButton = value; }
        }

        public string sReceiveImage
        {
            get { return _sReceiveImage; }
            set { _sReceiveImage = value; }
        }

        public string sFailedButton
        {
            get { return _sFailedButton; }
            set { _sFailedButton = value; }
        }

        public string sFailedImage
        {
            get { return _sFailedImage; }
            set { _sFailedImage = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // Tag numbers define the wire layout shared with ReadFrom; a field added later needs
            // the next free tag, 11, rather than reusing an existing one.
            _os.Write(sTitle, 0, true);
            _os.Write(sTagText, 1, true);
            _os.Write(sTagIcon, 2, true);
            _os.Write(sTimingButton, 3, true);
            _os.Write(sTimingImage, 4, true);
            _os.Write(sFinishButton, 5, true);
            _os.Write(sFinishImage, 6, true);
            _os.Write(sReceiveButton, 7, true);
            _os.Write(sReceiveImage, 8, true);
            _os.Write(sFailedButton, 9, true);
            _os.Write(sFailedImage, 10, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The false argument marks each tag as not required; the current value is passed in
            // and the result stored back.
            sTitle = _is.Read(sTitle, 0, false);
            sTagText = _is.Read(sTagText, 1, false);
            sTagIcon = _is.Read(sTagIcon, 2, false);
            sTimingButton = _is.Read(sTimingButton, 3, false);
            sTimingImage = _is.Read(sTimingImage, 4, false);
            sFinishButton = _is.Read(sFinishButton, 5, false);
            sFinishImage = _is.Read(sFinishImage, 6, false);
            sReceiveButton = _is.Read(sReceiveButton, 7, false);
            sReceiveImage = _is.Read(sReceiveImage, 8, false);
            sFailedButton = _is.Read(sFailedButton, 9, false);
            // Tag 10 is the last field, and this read sequence mirrors WriteTo exactly.
            sFailedImage = _is.Read(sFailedImage, 10, false);
        }

        /// <summary>
        /// Display labels each value with its property name, in tag order, for readable dumps of
        /// the struct.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sTitle, "sTitle");
            _ds.Display(sTagText, "sTagText");
            _ds.Display(sTagIcon, "sTagIcon");
            _ds.Display(sTimingButton, "sTimingButton");
            _ds.Display(sTimingImage, "sTimingImage");
            _ds.Display(sFinishButton, "sFinishButton");
            _ds.Display(sFinishImage, "sFinishImage");
            _ds.Display(sReceiveButton, "sReceiveButton");
            _ds.Display(sReceiveImage, "sReceiveImage");
            _ds.Display(sFailedButton, "sFailedButton");
            _ds.Display(sFailedImage, "sFailedImage");
        }

        /// <summary>
        /// Empty-string defaults mean a new template has no null text in any field until a setter
        /// or a read replaces it.
        /// </summary>
        private string _sTitle = "";
        private string _sTagText = "";
        private string _sTagIcon = "";
        private string _sTimingButton = "";
        private string _sTimingImage = "";
        private string _sFinishButton = "";
        private string _sFinishImage = "";
        private string _sReceiveButton = "";
        private string _sReceiveImage = "";
        private string _sFailedButton = "";
        private string _sFailedImage = "";
    }
}
