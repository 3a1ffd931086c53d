/*
 * Defines PackageInfo, a data holder of four ints and two strings with plain get/set properties.
 * It raises no change notification, so a WPF binding does not refresh when a property is later
 * reassigned.
 */
using ZENTERIX;
using Zenterix.ExtraBoxs.Module.TVView.UI;
using Zenterix.ExtraBoxs.Module.TVView.Module;
using System.Windows;
using BelvaTra;
using System.Timers;

namespace Zenterix.ExtraBoxs.Module.TVView.ViewModel
{
    /// <summary>
    /// Numbers start at 0 and strings at the empty string, so a new instance returns no null until
    /// a caller assigns one.
    /// </summary>
    public class PackageInfo 
    {
        private int _iItemId = 0;
        public int iItemId
        {
            get
            {
                return _iItemId;
            }

            set
            {
                _iItemId = value;
            }
        }
        private int _iItemNum = 0;
        public int iItemNum
        {
            get
            {
                return _iItemNum;
            }

            set
            {
                _iItemNum = value;
            }
        }
        private int _iTVType = 0;
        public int iTVType
        {
            get
            {
                return _iTVType;
            }

            set
            {
                _iTVType = value;
            }
        }
        private int _iTVColor = 0;
        public int iTVColor
        {
            get
            {
                return _iTVColor;
            }

            set
            {
                _iTVColor = value;
            }
        }
        private string _sContent = "";
        public string sContent
        {
            get
            {
                return _sContent;
            }

            set
            {
                _sContent = value;
            }
        }
        private string _sIconUrl = "";
        /// <summary>
        /// Exposed as IconUrl, without the s prefix that its backing field and sContent carry.
        /// </summary>
        public string IconUrl
        {
            get
            {
                return _sIconUrl;
            }

            set
            {
                _sIconUrl = value;
            }
        }
    }
}
