/*
 * A window for exporting data that uses the association view model as its DataContext. InitWnd has
 * to run before the window loads: it stores the data type, text and timestamp and asks the view
 * model for the share export email. Window_Loaded then shows the stored text, or the empty default
 * if InitWnd was skipped. The orange button sends the stored type, timestamp and trimmed
 * VerifyCodeTB text to ExportRequest, and closing resets the view model's export data. Every
 * handler swallows its exceptions.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Zenterix.Association.Model;
using Zenterix.Association.ViewModel;

namespace Zenterix.Association.Layout.AssoDataLayout
{
    /// <summary>
    /// ExportDataWnd.xaml 的交互逻辑
    /// </summary>
    public partial class ExportDataWnd : Window
    {
        //数据类型
        private ExportDataType DataType = ExportDataType.EXPORTDATATYPE_GIFT;

        //数据
        private String DataText = "";

        //时间戳
        private int TimeStamp = 0;

        public ExportDataWnd()
        {
            InitializeComponent();
            this.UseLayoutRounding = true;
            this.DataContext = AssociationViewModel.VM;
        }

        public void InitWnd(ExportDataType dataType, String dataText,int timeStamp)
        {
            try
            {
                DataType = dataType;
                DataText = dataText;

                TimeStamp = timeStamp;

                AssociationViewModel.VM.ReqShareExportEmail();
            }
            catch (Exception) { }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                DataTb.Text = DataText;
            }
            catch (Exception) { }
        }

        private void CloseBtn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception) { }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            try
            {
                base.OnMouseLeftButtonDown(e);
                // DragMove throws unless the left button is down, so the state is checked first; a
                // press anywhere on the window then drags it.
                if (e.ButtonState == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            }
            catch (Exception) { }
        }

        private void OrangeButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Trim drops spaces around the typed address before it is passed on.
                String email = VerifyCodeTB.Text.Trim();
                AssociationViewModel.VM.ExportRequest(DataType, TimeStamp, email);
            }
            catch (Exception) { }
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            try
            {
                // Closed fires on every close path, including CloseBtn_Click, so the reset always
                // runs.
                AssociationViewModel.VM.ResetExportData();
            }
            catch (Exception) { }
        }
    }
}
