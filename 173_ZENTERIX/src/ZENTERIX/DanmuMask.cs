/*
 * Holds a mask record of a type code, width, height, ziptype, a byte list and an ext string, and
 * moves it to and from the Jce tagged binary format. WriteTo and ReadFrom pair each field with the
 * same tag, 0 through 5, so the two methods and any peer reading the data must keep those numbers
 * in step. Display prints the same fields in the same order as debug text.
 */
namespace ZENTERIX
{
    using System.Text;
    using System.Collections.Generic;
    using System.Windows;
    using Wup.Jce;

    public sealed class DanmuMask : JceStruct
    {
        private long _type;
        private long _width;
        private long _height;
        private long _ziptype;
        /// <summary>
        /// Starts as an empty string, so a fresh instance has text to write at tag 5; mask_bytes
        /// has no initializer and stays null until it is set or read.
        /// </summary>
        private string _ext = "";

        public DanmuMask()
        {
        }
        public long type
        {
            get => _type;
            set => _type = value;
        }

        public long width
        {
            get => _width;
            set => _width = value;
        }

        public long height
        {
            get => _height;
            set => _height = value;
        }

        public long ziptype
        {
            get => _ziptype;
            set => _ziptype = value;
        }

        public System.Collections.Generic.List<byte> mask_bytes { get; set; }

        public string ext
        {
            get => _ext;
            set => _ext = value;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(type, 0);
            _os.Write(width, 1);
            _os.Write(height, 2);
            _os.Write(ziptype, 3);
            _os.Write(mask_bytes, 4);
            _os.Write(ext, 5, true);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            type = _is.Read(type, 0, false);
            width = _is.Read(width, 1, false);
            height = _is.Read(height, 2, false);
            ziptype = _is.Read(ziptype, 3, false);
            mask_bytes = (System.Collections.Generic.List<byte>)_is.Read(mask_bytes, 4, false);
            ext = _is.Read(ext, 5, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer d = new JceDisplayer(_os, _level);
            d.Display(type, "type");
            d.Display(width, "width");
            d.Display(height, "height");
            d.Display(ziptype, "ziptype");
            d.Display(mask_bytes, "mask_bytes");
            d.Display(ext, "ext");
        }
    }
}
