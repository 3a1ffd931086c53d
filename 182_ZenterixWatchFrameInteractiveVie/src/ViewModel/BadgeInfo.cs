/*
 * Holds one fan's badge state as bindable properties. Each wrapped setter goes through MVVM
 * Light's Set, which stores the value and raises PropertyChanged only when the new value differs
 * from the old one. bOpenSuperFansBadge and bSuperFans are plain auto-properties, so changing them
 * raises no notification, and a bound view sees their value only when it next reads the property.
 */
using ZENTERIX;
using GalaSoft.MvvmLight;
using System;
using System.Windows.Threading;
using Zenterix.MessageBus;
using System.Windows;
using GalaSoft.MvvmLight.Threading;
using Zenterix.WatchFrame.InteractiveView.Xml;

namespace Zenterix.WatchFrame.InteractiveView.ViewModel
{
    public class BadgeInfo : GalaSoft.MvvmLight.ViewModelBase
    {
        private Int32 _iBadgeLevel;
        /// <summary>
        /// 当前勋章等级
        /// </summary>
        public Int32 iBadgeLevel
        {
            get
            {
                return _iBadgeLevel;
            }
            set
            {
                // Passing false for broadcast means only PropertyChanged is raised; no
                // PropertyChangedMessage is sent through the Messenger.
                base.Set<Int32>("iBadgeLevel", ref _iBadgeLevel, value, false);
            }
        }

        private string _sBadgeName = "";
        /// <summary>
        /// 当前勋章名字
        /// </summary>
        public string sBadgeName
        {
            get
            {
                return _sBadgeName;
            }
            set
            {
                // Uses the same string-name form as iBadgeLevel; the literal has to match the
                // property name for bindings to refresh.
                base.Set<string>("sBadgeName", ref _sBadgeName, value, false);               
            }
        }

        private Boolean _bVFan = false;
        /// <summary>
        /// 该粉丝是否为虎粉
        /// </summary>
        public Boolean bVFan
        {
            get
            {
                return _bVFan;
            }
            set
            {
                // The lambda form lets Set take the property name from the expression, so the
                // notification name follows the property if it is renamed.
                Set<Boolean>(() => this.bVFan, ref _bVFan, value);
            }
        }

        private Boolean _bOpenFansBadge = false;
        /// <summary>
        /// 粉丝是否开启粉丝勋章
        /// </summary>
        public Boolean bOpenFansBadge
        {
            get
            {
                return _bOpenFansBadge;
            }
            set
            {
                Set<Boolean>(() => this.bOpenFansBadge, ref _bOpenFansBadge, value);
            }
        }

        /// <summary>
        /// 该粉丝是否有主播专属勋章
        /// </summary>
        public Boolean bOpenSuperFansBadge { get; set; } = false;

        private Boolean _bHaveBadgeOfAnchor = false;
        /// <summary>
        /// 该粉丝是否拥有主播专属勋章
        /// </summary>
        public Boolean bHaveBadgeOfAnchor
        {
            get
            {
                return _bHaveBadgeOfAnchor;
            }
            set
            {
                Set<Boolean>(() => this.bHaveBadgeOfAnchor, ref _bHaveBadgeOfAnchor, value);
            }
        }

        /// <summary>
        /// 该粉丝是否为超粉
        /// </summary>
        public Boolean bSuperFans { get; set; } = false;

        private Boolean _bClearSelector = false;
        /// <summary>
        /// 是否清除挂起的勋章
        /// </summary>
        public Boolean bClearSelector
        {
            get
            {
                return _bClearSelector;
            }
            set
            {
                Set<Boolean>(() => this.bClearSelector, ref _bClearSelector, value);
            }
        }

    }//end of class
}
