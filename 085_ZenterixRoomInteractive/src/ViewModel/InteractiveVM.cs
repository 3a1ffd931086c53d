/*
 * Holds the shared state of the interactive panel in one lazily created instance. This covers two
 * effect-filter flags, the expand flag the layout binds to, and three notice flags set on entering
 * or leaving a room. The private constructor subscribes to the filter-change callback and also
 * loads the current setting on a new thread. Both filters therefore start true and may change
 * shortly after Instance is first read, on a thread other than the caller's.
 */
using System;
using BelvaTra.UILibrary.Helper;
using Zenterix.MsgBus;

namespace Zenterix.RoomInteractive.ViewModel
{
    /// <summary>
    /// 互动主控 ViewModel
    /// </summary>
    public class InteractiveVM : BelvaTra.UILibrary.Helper.ViewModelBase
    {
        public static InteractiveVM Instance
        {
            get { return LazyImpl.Value; }
        }
        /// <summary>
        /// Lazy's default mode runs the factory once even under concurrent first access, so only
        /// one instance and one subscription exist.
        /// </summary>
        private static readonly System.Lazy<InteractiveVM> LazyImpl = new System.Lazy<InteractiveVM>(() => new InteractiveVM()); //必须采用静态字段初始化对象

        private bool _FilterGiftEffect = true;
        public bool FilterGiftEffect
        {
            get
            {
                return _FilterGiftEffect;
            }
            set
            {
                base.Set("FilterGiftEffect", ref _FilterGiftEffect, value);
            }
        }

        private bool _FilterEnter = true;

        public bool FilterEnter
        {
            get
            {
                return _FilterEnter;
            }
            set
            {
                base.Set("FilterEnter", ref _FilterEnter, value);
            }
        }

        private InteractiveVM()
        {
            try
            {
                Zenterix.MsgBus.CenterInfo.Instance.WatchRoomInfo.ActEffectFilterChange += OnEffectFilterOptionChange;
                System.Threading.Thread loadThread = new System.Threading.Thread(() => { OnEffectFilterOptionChange(); });
                loadThread.Start();
            }
            catch
            {
            }
        }

        /// <summary>
        /// If GetFilterSetting throws, or returns null so the property read throws, the catch keeps
        /// the previous values.
        /// </summary>
        private void OnEffectFilterOptionChange()
        {
            try
            {
                Zenterix.MsgBus.Model.EffectFilterSetting setting = Zenterix.MsgBus.CenterInfo.Instance.WatchRoomInfo.GetFilterSetting();
                FilterGiftEffect = setting.FilterGiftEffect;
                FilterEnter = setting.FilterEnter;
            }
            catch
            {
            }
        }


        //是否被隐藏
        private bool _bLayoutExpand = true;
        public bool bLayoutExpand
        {
            get
            {
                return _bLayoutExpand;
            }
            set
            {
                // Raises PropertyChanged on every assignment, even when the value is unchanged.
                _bLayoutExpand = value;
                this.RaisePropertyChanged("bLayoutExpand");
            }
        }

        //接收系统聊天消息通知
        public bool bRecvChatNotice { get; set; }

        //接收道具聊天消息通知
        public bool bRecvPropNotice { get; set; }

        //接收大R用户进场通知
        public bool bRecvVipEnterNotice { get; set; }
    }



}
