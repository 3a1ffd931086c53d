/*
 * Bindable option with display text, a numeric time and a selection flag; each setter notifies
 * through Set under its own property name.
 */
using BelvaTra;
using BelvaTra.UI;

namespace Zenterix.JiaoyouPage.Model
{
    public class PKTimeItem : ViewModelBase
    {
        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        private string _sTime = "";
        public string sTime
        {
            get { return _sTime; }
            set { Set("sTime", ref _sTime, value); }
        }

        private int _iPKTime = 0;
        public int iPKTime
        {
            get { return _iPKTime; }
            set { Set("iPKTime", ref _iPKTime, value); }
        }

        private bool _bIsSelected = false;
        public bool bIsSelected
        {
            get { return _bIsSelected; }
            set { Set("bIsSelected", ref _bIsSelected, value); }
        }
    }
}
