/*
 * Holds four numeric fields and one byte list and moves them through the Jce tagged binary form on
 * tags 0 to 4. ReadFrom reads with the same tags as WriteTo, and Display prints each value under
 * its name.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    /// Wup Jce Struct DecorationInfo.
    /// </summary>
    public sealed class DecorationInfo : JceStruct
    {
        private int _iAppId;
        private int _iViewType;
        private long _lSourceId;
        private int _iType;

        public int iAppId
        {
            get { return _iAppId; }
            set { _iAppId = value; }
        }

        public int iViewType
        {
            get { return _iViewType; }
            set { _iViewType = value; }
        }

        /// <summary>
        /// vData is a byte list at tag 2 with no initializer, so it is null until set or read. This
        /// class stores and passes it along without looking inside it.
        /// </summary>
        public System.Collections.Generic.List<byte> vData { get; set; }

        public long lSourceId
        {
            get { return _lSourceId; }
            set { _lSourceId = value; }
        }

        public int iType
        {
            get { return _iType; }
            set { _iType = value; }
        }

        /// <summary>
        /// Write to output stream.
        /// </summary>
        /// <param name='_os'>Output stream.</param>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iAppId, 0);
            _os.Write(this.iViewType, 1);
            _os.Write(this.vData, 2);
            _os.Write(this.lSourceId, 3);
            _os.Write(this.iType, 4);
        }

        /// <summary>
        /// Read from input stream.
        /// </summary>
        /// <param name='_is'>Input stream.</param>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iAppId = _is.Read(this.iAppId, 0, false);
            this.iViewType = _is.Read(this.iViewType, 1, false);
            // The byte list comes back through the generic Read<T> and is cast to List<byte>. The
            // current value, null on a fresh instance, is passed in with false for the required
            // flag.
            this.vData = (System.Collections.Generic.List<byte>) _is.Read<System.Collections.Generic.List<byte>>(this.vData, 2, false);
            this.lSourceId = _is.Read(this.lSourceId, 3, false);
            this.iType = _is.Read(this.iType, 4, false);
        }

        /// <summary>
        /// Write to StringBuilder.
        /// </summary>
        /// <param name='_os'>StringBuilder instance.</param>
        /// <param name='_level'>Level.</param>
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iAppId, "iAppId");
            _ds.Display(this.iViewType, "iViewType");
            // The byte list is shown through the generic list display with byte as its element
            // type.
            _ds.Display<byte>(this.vData, "vData");
            _ds.Display(this.lSourceId, "lSourceId");
            _ds.Display(this.iType, "iType");
        }
    }
}
