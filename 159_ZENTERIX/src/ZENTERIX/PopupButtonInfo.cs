/*
 * Describes one popup button as a Jce struct: a title, a target link string and an int login flag,
 * at tags 0, 1 and 2.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class PopupButtonInfo : JceStruct
    {
        private string _sTitle = "";
        private string _sActionUrl = "";
        /// <summary>
        /// Per its comment, iLoginStatus is defined by the business side and says whether the
        /// target may be opened without login. This class only stores and serializes it.
        /// </summary>
        private int _iLoginStatus;

        /// <summary>
        /// 业务自定义，对应下拉列表项的文字描述
        /// </summary>
        public string sTitle
        {
            get { return _sTitle; }
            set { _sTitle = value; }
        }

        /// <summary>
        /// 点击按钮后的跳转链接
        /// </summary>
        public string sActionUrl
        {
            get { return _sActionUrl; }
            set { _sActionUrl = value; }
        }

        /// <summary>
        /// 业务自定义，是否支持未登录时被访问
        /// </summary>
        public int iLoginStatus
        {
            get { return _iLoginStatus; }
            set { _iLoginStatus = value; }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sTitle, 0, false);
            _os.Write(sActionUrl, 1, false);
            _os.Write(iLoginStatus, 2);
        }

        /// <summary>
        /// Reads are optional, so missing tags keep the current values, which are empty strings and
        /// 0 on a new instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            sTitle = _is.Read(sTitle, 0, false);
            sActionUrl = _is.Read(sActionUrl, 1, false);
            iLoginStatus = _is.Read(iLoginStatus, 2, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sTitle, "sTitle");
            _ds.Display(sActionUrl, "sActionUrl");
            _ds.Display(iLoginStatus, "iLoginStatus");
        }
    }
}
