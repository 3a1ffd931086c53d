/*
 * Plain holder for four stream start values with no validation or change notification; each
 * property just reads or writes its backing field.
 */
namespace Zenterix.WatchFrame.Model
{
    public class VideoStartInfo
    {
        private string _flv_url;
        private bool _is_h265;
        private int _rate;
        private string _rsp_flv_anticode;

        public string flv_url
        {
            get { return _flv_url; }
            set { _flv_url = value; }
        }
        public bool is_h265
        {
            get { return _is_h265; }
            set { _is_h265 = value; }
        }
        public int rate
        {
            get { return _rate; }
            set { _rate = value; }
        }

        public string rsp_flv_anticode
        {
            get { return _rsp_flv_anticode; }
            set { _rsp_flv_anticode = value; }
        }
    }
}
