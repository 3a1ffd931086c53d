/*
 * A generic entry button whose view model is looked up by key. Setting DictIntID looks in the
 * manager's custom-button dictionary, and setting DictStringID looks in its entrance-button
 * dictionary. The view model found becomes the DataContext and refreshes its icon. A click reports
 * the button with room identifiers from ExtraBtnsMgrModel, clears the hot mark, and opens either
 * an applet by uuid or a custom button by id. The get and set helpers read or change the bound
 * view model, and until a key has matched they do nothing or return null or 0.
 */
using Zenterix.ExtraBoxs.Module.MoreButton.ViewModel;
using System;
using Zenterix.ExtraBoxs.ViewModel;
using System.Windows;
using System.Windows.Controls;
using BelvaTra.Report;
using System.Collections.Generic;
using Zenterix.ExtraBoxs.Module.JiaoYouOrder.ViewModel;

namespace Zenterix.ExtraBoxs.Module.MoreButton.UI
{
    /// <summary>
    /// EntranceButton.xaml 的交互逻辑
    /// </summary>
    public partial class EntranceButton : UserControl
    {
        /// <summary>
        /// Null until a key matches. Whichever key property matched last decides which view model
        /// is bound.
        /// </summary>
        private EntranceButtonViewModel ButtonVM;
        public int DictIntID
        {
            get { return (int)GetValue(DictIntIDProperty); }
            set { SetValue(DictIntIDProperty, value); }
        }
        public static readonly DependencyProperty DictIntIDProperty =
            DependencyProperty.Register("DictIntID", typeof(int), typeof(EntranceButton), new PropertyMetadata(0,OnDictIntIDChanged));

        static private void OnDictIntIDChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as EntranceButton)?.OnDictIntIDChanged(Convert.ToInt32(e.NewValue));
        }

        /// <summary>
        /// A value of 0, or a key missing from _dictDiyButtons, leaves the current binding
        /// unchanged. Otherwise the view model stored in the dictionary is bound, so controls given
        /// the same key share one instance and its state, such as bIsHot.
        /// </summary>
        private void OnDictIntIDChanged(int newValue)
        {
            try
            {
                if (newValue == 0)
                    return;
                if (!vm._dictDiyButtons.ContainsKey(newValue))
                    return;
                ButtonVM = vm._dictDiyButtons[newValue];
                ButtonVM.iDictIntID = newValue;
                DataContext = ButtonVM;
                ButtonVM.RefreshIcon();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }

        public string DictStringID
        {
            get { return (string)GetValue(DictStringIDProperty); }
            set { SetValue(DictStringIDProperty, value); }
        }
        public static readonly DependencyProperty DictStringIDProperty =
            DependencyProperty.Register("DictStringID", typeof(string), typeof(EntranceButton), new PropertyMetadata(null, OnDictStringIDChanged));

        static private void OnDictStringIDChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as EntranceButton)?.OnDictStringIDChanged(e.NewValue as string);
        }

        /// <summary>
        /// Same steps as the integer path, but keyed by string into _dictEntranceButton. Null or
        /// unknown keys are ignored.
        /// </summary>
        private void OnDictStringIDChanged(string newValue)
        {
            try
            {
                if (newValue == null)
                    return;
                if (!vm._dictEntranceButton.ContainsKey(newValue))
                    return;
                ButtonVM = vm._dictEntranceButton[newValue];
                ButtonVM.sDictStringID = newValue;
                DataContext = ButtonVM;
                ButtonVM.RefreshIcon();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.ToString());
            }
        }

        /// <summary>
        /// Taken from the singleton when the control is created. The key callbacks read its
        /// dictionaries.
        /// </summary>
        public ExtraBtnsMgrModel vm = ExtraBtnsMgrModel.Instance;
        /// <summary>
        /// When false, clicks are still reported, but the hot mark is kept and nothing is opened.
        /// </summary>
        public bool bClickable { get; set; } = true;


        public EntranceButton()
        {
            InitializeComponent();
        }

        public void InitData(AppletButtonItem item)
        {
            
        }
       
        //点击按钮
        private void OnClickEntranceButton(object sender, RoutedEventArgs e)
        {
            try
            {
                // A control with no bound view model neither reports nor opens anything.
                if (ButtonVM == null)
                    return;

                List<Tuple<string, string>> propList = new List<Tuple<string, string>>()
                    {
                        new Tuple<string, string>("anchor_uid",  ExtraBtnsMgrModel.Instance.lRoomPid.ToString() ),
                        new Tuple<string, string>("game_id",  ExtraBtnsMgrModel.Instance.iRoomGameId.ToString() ),
                        new Tuple<string, string>("room_id",  ExtraBtnsMgrModel.Instance.lRoomId.ToString() ),
                        new Tuple<string, string>("activity_name",  ButtonVM.sName ),
                    };
                WelriTo.ReportEventWithPropParam("click/live_interactive", "点击互动通道入口", propList, "直播间", "互动通道");

                //热点只显示一次
                if (!bClickable)
                    return;

                if (ButtonVM.bIsHot == true)
                    ButtonVM.bIsHot = false;

                // Applet buttons open by sUuid. Every other button type goes through the
                // custom-button path by iDiyId.
                if (ButtonVM.iButtonType == (int)EnumButtonType.ButtonApplet)//小程序
                    ExtraBtnsMgrModel.Instance.ShowApplet(ButtonVM.sUuid);
                else
                    ExtraBtnsMgrModel.Instance.ShowExtraDiyButton(ButtonVM.iDiyId);
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }

        public string GetUuid()
        {
            return ButtonVM?.sUuid;
        }

        public int GetDiyId()
        {
            if (ButtonVM == null)
                return 0;

            return ButtonVM.iDiyId;
        }

        public string GetName()
        {
            return ButtonVM?.sName;
        }

        //获取权重
        public int GetWeight()
        {
            if (ButtonVM == null)
                return 0;
            return ButtonVM.iWeight;
        }

        //设置hot热点
        public void SetHotState()
        {
            if (ButtonVM == null)
                return;
            ButtonVM.bIsHot = true;
        }

        public void SetVisable(bool show)
        {
            if (ButtonVM == null)
                return;
            ButtonVM.bShow = show;
        }
    }

}
