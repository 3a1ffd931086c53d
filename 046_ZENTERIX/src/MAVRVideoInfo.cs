/*
 * Describes one video item with four numeric fields at tags 0 to 3 and two strings at tags 4 and
 * 5, and is the element type of the list in MAVRGetVideoListRsp. WriteTo and ReadFrom go through
 * the tags in the same ascending order, and Display prints each field with its name. Numbers
 * default to zero and strings to empty, which is what a reader gets for any tag the stream leaves
 * out.
 */
using Wup.Jce;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class MAVRVideoInfo : JceStruct
    {
        public long size{ get { return _size; }  set { _size = value;} }
        long _size;

        public long width{ get { return _width; }  set { _width = value;} }
        long _width;

        public long height{ get { return _height; }  set { _height = value;} }
        long _height;

        public long duration{ get { return _duration; }  set { _duration = value;} }
        long _duration;

        public string url{ get { return _url; }  set { _url = value;} }
        string _url = "";

        public string m3u8{ get { return _m3u8; }  set { _m3u8 = value;} }
        string _m3u8 = "";


        /// <summary>
        /// The numeric fields go first at tags 0 to 3, followed by the two strings. The reader
        /// identifies each field by its tag number, not by the order of these calls.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            
            _os.Write(size, 0);
            
            _os.Write(width, 1);
            
            _os.Write(height, 2);
            
            _os.Write(duration, 3);
            
            _os.Write(url, 4, false);
            
            _os.Write(m3u8, 5, false);
        }

        /// <summary>
        /// Reads stay in ascending tag order because the input stream scans forward to each
        /// requested tag. Reading a lower tag after a higher one would not find it.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            
            this.size = _is.Read(this.size, 0, false);
            
            this.width = _is.Read(this.width, 1, false);
            
            this.height = _is.Read(this.height, 2, false);
            
            this.duration = _is.Read(this.duration, 3, false);
            
            this.url = _is.Read(this.url, 4, false);
            
            this.m3u8 = _is.Read(this.m3u8, 5, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            
            _ds.Display(this.size, "size");
            
            _ds.Display(this.width, "width");
            
            _ds.Display(this.height, "height");
            
            _ds.Display(this.duration, "duration");
            
            _ds.Display(this.url, "url");
            
            _ds.Display(this.m3u8, "m3u8");
        }
    }
}
