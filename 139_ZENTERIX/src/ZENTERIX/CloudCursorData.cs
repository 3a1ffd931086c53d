using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// The cursor of a cloud game; data_md5 checks cursor_image_data.
    /// </summary>
    public sealed class CloudCursorData : JceStruct
    {
        private int _visable = 0;

        public int visable
        {
            get { return _visable; }
            set { _visable = value; }
        }

        private string _cursor_image_type = "";

        public string cursor_image_type
        {
            get { return _cursor_image_type; }
            set { _cursor_image_type = value; }
        }

        public List<byte> cursor_image_data
        {
            get; set;
        }

        private string _data_md5 = "";

        public string data_md5
        {
            get { return _data_md5; }
            set { _data_md5 = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(visable, 0);
            _os.Write(cursor_image_type, 1);
            _os.Write(cursor_image_data, 2);
            _os.Write(data_md5, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            visable = _is.Read(visable, 0, false);
            cursor_image_type = _is.Read(cursor_image_type, 1, false);
            cursor_image_data = (List<byte>)_is.Read(cursor_image_data, 2, false);
            data_md5 = _is.Read(data_md5, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(visable, "visable");
            _ds.Display(cursor_image_type, "cursor_image_type");
            _ds.Display(cursor_image_data, "cursor_image_data");
            _ds.Display(data_md5, "data_md5");
        }
    }
}
