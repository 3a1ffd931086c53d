/*
 * Describes a source by path, MD5 string and size, which WriteTo and ReadFrom handle at tags 0, 1
 * and 2 in that order. All three are optional on read, so a missing tag keeps the field's default
 * of an empty string or 0.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class IncrementalUpdateSource : JceStruct
    {
        private string _sourcePath = "";

        public string sourcePath
        {
            get
            {
                return _sourcePath;
            }
            set
            {
                _sourcePath = value;
            }
        }

        private string _sourceMd5 = "";

        public string sourceMd5
        {
            get
            {
                return _sourceMd5;
            }
            set
            {
                _sourceMd5 = value;
            }
        }

        /// <summary>
        /// Held as a long, so sizes above the int range, such as 3,000,000,000 bytes, round-trip
        /// without overflow.
        /// </summary>
        private long _sourceSize = 0;

        public long sourceSize
        {
            get
            {
                return _sourceSize;
            }
            set
            {
                _sourceSize = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sourcePath, 0);
            _os.Write(sourceMd5, 1);
            _os.Write(sourceSize, 2);
        }

        /// <summary>
        /// Plain string and long values come back typed, so no casts are needed here, unlike the
        /// struct and list members of the request and response types.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            sourcePath = _is.Read(sourcePath, 0, false);
            sourceMd5 = _is.Read(sourceMd5, 1, false);
            sourceSize = _is.Read(sourceSize, 2, false);
        }

        /// <summary>
        /// Prints path, MD5 and size in tag order.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sourcePath, "sourcePath");
            _ds.Display(sourceMd5, "sourceMd5");
            _ds.Display(sourceSize, "sourceSize");

        }
    }
}
