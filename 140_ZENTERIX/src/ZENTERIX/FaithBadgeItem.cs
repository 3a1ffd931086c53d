/*
 * Carries one faith badge as a Jce struct: five text fields and a list of picture strings, encoded
 * under tags 0 to 5. WriteTo and ReadFrom walk the same tag order, so a badge written by one
 * instance reads back into another with each field in its place. Display prints the same fields in
 * the same order for logging. The strings live in private backing fields that start empty, while
 * the picture list is an auto-property with no initializer, so it is null until it is assigned or
 * read.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    /// <summary>
    ///  信念徽章
    /// </summary>
    public sealed class FaithBadgeItem : JceStruct
    {
        /// <summary>
        ///  信念徽章
        /// </summary>
        public string sObtainWay
        {
            get
            {
                return _sObtainWay;
            }
            set
            {
                _sObtainWay = value;
            }
        }
        /// <summary>
        ///  信念徽章
        /// </summary>
        public string sFaithName
        {
            get
            {
                return _sFaithName;
            }
            set
            {
                _sFaithName = value;
            }
        }
        /// <summary>
        ///  信念徽章
        /// </summary>
        public string sFaithContent
        {
            get
            {
                return _sFaithContent;
            }
            set
            {
                _sFaithContent = value;
            }
        }
        /// <summary>
        ///  信念徽章
        /// </summary>
        public System.Collections.Generic.List<string> vFaithPic { get; set; }
        /// <summary>
        ///  信念徽章
        /// </summary>
        public string sActionName
        {
            get
            {
                return _sActionName;
            }
            set
            {
                _sActionName = value;
            }
        }
        /// <summary>
        ///  信念徽章
        /// </summary>
        public string sActionUrl
        {
            get
            {
                return _sActionUrl;
            }
            set
            {
                _sActionUrl = value;
            }
        }
        /// <summary>
        /// Writes the fields in ascending tag order. Each tag here must match the one ReadFrom
        /// uses, or a peer decodes a value into the wrong field.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sObtainWay, 0, true);
            _os.Write(sFaithName, 1, true);
            _os.Write(sFaithContent, 2, true);
            // The cast to object sends the list to the Write overload that takes object rather
            // than to a string overload.
            _os.Write((object)vFaithPic, 3);
            _os.Write(sActionName, 4, true);
            _os.Write(sActionUrl, 5, true);
        }
        /// <summary>
        /// Every read is optional and is handed the current value as its fallback, so a tag missing
        /// from the input leaves that field unchanged. On a fresh instance that means empty strings
        /// and a null picture list.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            sObtainWay = _is.Read(sObtainWay, 0, false);
            sFaithName = _is.Read(sFaithName, 1, false);
            sFaithContent = _is.Read(sFaithContent, 2, false);
            // The current list is passed in and the result is cast back to List<string>. A result
            // of any other runtime type would throw InvalidCastException.
            this.vFaithPic = (List<string>)_is.Read(this.vFaithPic, 3, false);
            sActionName = _is.Read(sActionName, 4, false);
            sActionUrl = _is.Read(sActionUrl, 5, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _jd = new JceDisplayer(_os, _level);
            _jd.Display(sObtainWay, "sObtainWay");
            _jd.Display(sFaithName, "sFaithName");
            _jd.Display(sFaithContent, "sFaithContent");
            _jd.Display(vFaithPic, "vFaithPic");
            _jd.Display(sActionName, "sActionName");
            _jd.Display(sActionUrl, "sActionUrl");
        }
        /// <summary>
        /// The backing fields start as empty strings, so a newly built badge reaches WriteTo and
        /// Display with non-null text.
        /// </summary>
        string _sObtainWay = "";
        string _sFaithName = "";
        string _sFaithContent = "";
        string _sActionName = "";
        string _sActionUrl = "";
    }
}
