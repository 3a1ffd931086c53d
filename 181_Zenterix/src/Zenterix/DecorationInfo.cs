/*
 * Holds an app id, a view type and a byte list, and moves them through the Jce streams as tagged
 * fields 0, 1 and 2. WriteTo and ReadFrom must agree on the tags, and Display prints each value
 * with its property name as its label.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class DecorationInfo : JceStruct
    {
        #region Properties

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
        /// Auto-property with no backing field, unlike iAppId and iViewType; it is null until it is
        /// set or read.
        /// </summary>
        public List<byte> vData { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Writes the fields in tag order 0, 1, 2. ReadFrom must use the same tag for each field,
        /// or a round trip puts values into the wrong members.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iAppId, 0);
            _os.Write(iViewType, 1);
            _os.Write(vData, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            iAppId = _is.Read(iAppId, 0, false);
            iViewType = _is.Read(iViewType, 1, false);
            // vData is passed in as the current value, and the result is cast back to List<byte>;
            // the cast throws if the stream yields another non-null type.
            vData = (List<byte>) _is.Read(vData, 2, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            // Labels each value with its property name, in the same order as the tags.
            var d = new JceDisplayer(_os, _level);
            d.Display(iAppId, "iAppId");
            d.Display(iViewType, "iViewType");
            d.Display(vData, "vData");
        }

        #endregion Methods

        #region Fields

        private int _iAppId;
        private int _iViewType;

        #endregion Fields
    }
}
