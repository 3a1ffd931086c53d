/*
 * A Jce-serializable message holding ints, strings, a long, a nested struct and lists. WriteTo
 * emits each property under a fixed numeric tag, ReadFrom reads each back under the same tag, and
 * Display prints each by name into a StringBuilder. All three walk the properties in the same
 * order, so a new field must be added to each.
 */
namespace ZENTERIX
{
    using System.Collections.Generic;
    using System.Text;
    using Wup.Jce;

    public sealed class WholeBoxInfoRsp : JceStruct
    {
        public WholeBoxInfoRsp()
        {
        }
        /// <summary>
        /// Value properties start at 0 or "", while tUserBox and every list start null until they
        /// are set or filled by ReadFrom.
        /// </summary>
        private int _iReturnCode = 0;
        public int iReturnCode
        {
            get
            {
                return _iReturnCode;
            }

            set
            {
                _iReturnCode = value;
            }
        }
        public GetUserBoxInfoRsp tUserBox { get; set; }
        public List<CustomBoxInfo> vCustomBox { get; set; }
        public List<CustomBoxInfo> vPreCustomBox { get; set; }
        public List<CustomBoxInfo> vPostCustomBox { get; set; }
        private string _sToast = "";
        public string sToast
        {
            get
            {
                return _sToast;
            }

            set
            {
                _sToast = value;
            }
        }
        private int _iToastTime = 0;
        public int iToastTime
        {
            get
            {
                return _iToastTime;
            }

            set
            {
                _iToastTime = value;
            }
        }
        public List<CustomBoxInfo> vMidCustomBox { get; set; }
        private string _sBackGroupImg = "";
        public string sBackGroupImg
        {
            get
            {
                return _sBackGroupImg;
            }

            set
            {
                _sBackGroupImg = value;
            }
        }
        public List<CustomBoxInfo> vGiftPackBox { get; set; }
        /// <summary>
        /// The only 64-bit field, written and read as a long under tag 16. Narrowing it to int
        /// would change what is written.
        /// </summary>
        private long _lBackGroupStatTime = 0;
        public long lBackGroupStatTime
        {
            get
            {
                return _lBackGroupStatTime;
            }

            set
            {
                _lBackGroupStatTime = value;
            }
        }
        private int _iPackUser = 0;
        public int iPackUser
        {
            get
            {
                return _iPackUser;
            }

            set
            {
                _iPackUser = value;
            }
        }
        public List<CustomBoxInfo> vTopRightBox { get; set; }
        /// <summary>
        /// The only list of plain ints; every other list holds CustomBoxInfo.
        /// </summary>
        public List<int> vUserBoxExAD { get; set; }

        /// <summary>
        /// Tags run 0, 1, 2, 7–12 and 15–19, and 3–6, 13 and 14 are unused here. The tag passed
        /// with each value is that field's identity in the stream, so renumbering one breaks
        /// agreement with any other code that reads or writes this message.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iReturnCode, 0);
            _os.Write(this.tUserBox, 1);
            _os.Write(this.vCustomBox, 2);
            _os.Write(this.vPreCustomBox, 7);
            _os.Write(this.vPostCustomBox, 8);
            _os.Write(this.sToast, 9, false);
            _os.Write(this.iToastTime, 10);
            _os.Write(this.vMidCustomBox, 11);
            _os.Write(this.sBackGroupImg, 12, false);
            _os.Write(this.vGiftPackBox, 15);
            _os.Write(this.lBackGroupStatTime, 16);
            _os.Write(this.iPackUser, 17);
            _os.Write(this.vTopRightBox, 18);
            _os.Write(this.vUserBoxExAD, 19);
        }

        /// <summary>
        /// Each Read receives the property's current value, the same tag WriteTo used, and false,
        /// and its result replaces the property. A field read under a different tag from the one it
        /// was written under would not round-trip.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.iReturnCode = _is.Read(this.iReturnCode, 0, false);
            // The struct and list reads return a value that is cast back to the property type,
            // while the int, string and long reads assign directly.
            this.tUserBox = (GetUserBoxInfoRsp) _is.Read(this.tUserBox, 1, false);
            this.vCustomBox = (List<ZENTERIX.CustomBoxInfo>) _is.Read(this.vCustomBox, 2, false);
            this.vPreCustomBox = (List<ZENTERIX.CustomBoxInfo>) _is.Read(this.vPreCustomBox, 7, false);
            this.vPostCustomBox = (List<ZENTERIX.CustomBoxInfo>) _is.Read(this.vPostCustomBox, 8, false);
            this.sToast = _is.Read(this.sToast, 9, false);
            this.iToastTime = _is.Read(this.iToastTime, 10, false);
            this.vMidCustomBox = (List<ZENTERIX.CustomBoxInfo>) _is.Read(this.vMidCustomBox, 11, false);
            this.sBackGroupImg = _is.Read(this.sBackGroupImg, 12, false);
            this.vGiftPackBox = (List<ZENTERIX.CustomBoxInfo>) _is.Read(this.vGiftPackBox, 15, false);
            this.lBackGroupStatTime = _is.Read(this.lBackGroupStatTime, 16, false);
            this.iPackUser = _is.Read(this.iPackUser, 17, false);
            this.vTopRightBox = (List<ZENTERIX.CustomBoxInfo>) _is.Read(this.vTopRightBox, 18, false);
            this.vUserBoxExAD = (List<int>) _is.Read(this.vUserBoxExAD, 19, false);
        }

        /// <summary>
        /// Produces text only: each property goes through JceDisplayer under its C# name in
        /// WriteTo's order, and the object is not changed.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            // The caller's StringBuilder and _level go straight to the displayer, and this method
            // adds no text of its own.
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iReturnCode, "iReturnCode");
            _ds.Display(this.tUserBox, "tUserBox");
            _ds.Display(this.vCustomBox, "vCustomBox");
            _ds.Display(this.vPreCustomBox, "vPreCustomBox");
            _ds.Display(this.vPostCustomBox, "vPostCustomBox");
            _ds.Display(this.sToast, "sToast");
            _ds.Display(this.iToastTime, "iToastTime");
            _ds.Display(this.vMidCustomBox, "vMidCustomBox");
            _ds.Display(this.sBackGroupImg, "sBackGroupImg");
            _ds.Display(this.vGiftPackBox, "vGiftPackBox");
            _ds.Display(this.lBackGroupStatTime, "lBackGroupStatTime");
            _ds.Display(this.iPackUser, "iPackUser");
            _ds.Display(this.vTopRightBox, "vTopRightBox");
            _ds.Display(this.vUserBoxExAD, "vUserBoxExAD");
        }
    }
}
