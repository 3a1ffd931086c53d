/*
 * Code-behind for the cover upload control; the constructor only loads its markup and enables
 * layout rounding so edges snap to whole pixels.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.VideoManagerWindow.Views.ManuScriptEditPage
{
    /// <summary>
    /// CoverUploadPage.xaml 的交互逻辑
    /// </summary>
    public partial class CoverUploadPage : UserControl
    {
        public CoverUploadPage()
        {
            InitializeComponent();
            this.UseLayoutRounding = true;
        }
    }
}
