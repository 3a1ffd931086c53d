/*
 * Carries a notification through Jce under tags 0 to 3: a title string, a body string, an int type
 * and a list of bytes. WriteTo, ReadFrom and Display handle the four members in that order. The
 * class does not look inside vData; the byte list is stored and moved as it is, whatever iType
 * holds.
 */
using System.Text;
using Wup.Jce;
using System.Collections.Generic;

namespace ZENTERIX
{
    /// <summary>
    /// Struct implementation class of MsgAccompanyNotify.
    /// </summary>
    public sealed class MsgAccompanyNotify : JceStruct
    {
        public MsgAccompanyNotify()
        {
        }

        /// <summary>
        /// sTitle and sBody start as empty strings. vData has no initializer and is null until it
        /// is set or read.
        /// </summary>
        private string _sTitle = "";
        /// <summary>
        /// Gets or sets member sTitle.
        /// </summary>
        public string sTitle
        {
            get
            {
                return _sTitle;
            }
            set
            {
                _sTitle = value;
            }
        }

        private string _sBody = "";
        /// <summary>
        /// Gets or sets member sBody.
        /// </summary>
        public string sBody
        {
            get
            {
                return _sBody;
            }
            set
            {
                _sBody = value;
            }
        }

        private int _iType;
        /// <summary>
        /// Gets or sets member iType.
        /// </summary>
        public int iType
        {
            get
            {
                return _iType;
            }
            set
            {
                _iType = value;
            }
        }
        /// <summary>
        /// Gets or sets member vData.
        /// </summary>
        public List<byte> vData
        {
            get;
            set;
        }
        /// <see cref="JceStruct.WriteTo(JceOutputStream)"/>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.sTitle, 0, true);
            _os.Write(this.sBody, 1, true);
            _os.Write(this.iType, 2);
            // Unlike the other list writes in these classes, vData is passed without a cast. The
            // compiler therefore binds whichever Write overload best matches List<byte>.
            _os.Write(this.vData, 3);
        }
        /// <see cref="JceStruct.ReadFrom(JceInputStream)"/>
        public override void ReadFrom(JceInputStream _is)
        {
            this.sTitle = _is.Read(this.sTitle, 0, false);
            this.sBody = _is.Read(this.sBody, 1, false);
            this.iType = _is.Read(this.iType, 2, false);
            // The byte list is read through the generic Read as List<byte> and cast back before
            // assignment.
            this.vData = (List<byte>)_is.Read<List<byte>>(this.vData, 3, false);
        }
        /// <see cref="JceStruct.Display(StringBuilder,int)"/>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(sTitle, "sTitle");
            _jd.Display(sBody, "sBody");
            _jd.Display(iType, "iType");
            _jd.Display<byte>(vData, "vData");
        }
    }
    // MsgAccompanyNotify
}
