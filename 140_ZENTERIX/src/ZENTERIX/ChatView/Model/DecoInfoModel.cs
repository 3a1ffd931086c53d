/*
 * View model for a single decoration entry whose properties bind to the UI. Every setter goes
 * through the base class Set helper with a lambda naming the property, and each string property
 * starts as an empty string rather than null, so bindings never see null before the first
 * assignment.
 */
using PriviZa;

namespace Zenterix.ChatView.Model
{
    public class DecoInfoModel : BelvaTra.UI.ViewModelBase
    {
        private long _lDecoId;
        /// <summary>
        /// 装扮ID
        /// </summary>
        public long lDecoId
        {
            get { return _lDecoId; }
            set
            {
                // The lambda identifies the property to Set, and the backing field is passed by
                // reference so the helper can update it.
                Set(() => lDecoId, ref _lDecoId, value);
            }
        }

        private string _sDecoLogo = "";
        /// <summary>
        /// 装扮logo
        /// </summary>
        public string sDecoLogo
        {
            get { return _sDecoLogo; }
            set
            {
                Set(() => sDecoLogo, ref _sDecoLogo, value);
            }
        }

        private string _sDecoName = "";
        /// <summary>
        /// 装扮名称
        /// </summary>
        public string sDecoName
        {
            get { return _sDecoName; }
            set
            {
                Set(() => sDecoName, ref _sDecoName, value);
            }
        }

        private string _sDecoDes = "";
        /// <summary>
        /// 装扮描述
        /// </summary>
        public string sDecoDes
        {
            get { return _sDecoDes; }
            set
            {
                Set(() => sDecoDes, ref _sDecoDes, value);
            }
        }

        /// <summary>
        /// The validity date is held as a display string and is never parsed into a date type here.
        /// </summary>
        private string _sDecoValidDate = "";
        /// <summary>
        /// 装扮有效日期
        /// </summary>
        public string sDecoValidDate
        {
            get { return _sDecoValidDate; }
            set
            {
                Set(() => sDecoValidDate, ref _sDecoValidDate, value);
            }
        }

        /// <summary>
        /// Starts as false until the entry is explicitly marked as in use.
        /// </summary>
        private bool _bDecoIsUsing;
        /// <summary>
        /// 装扮是否已启用
        /// </summary>
        public bool bDecoIsUsing
        {
            get { return _bDecoIsUsing; }
            set
            {
                Set(() => bDecoIsUsing, ref _bDecoIsUsing, value);
            }
        }
    }
}
