/*
 * Hosts the unpublished local-upload view: it binds to the view model from Instance(), then gives
 * it the page's two radio buttons and calls InitForUnPublishLocalUpload.
 */
using Zenterix.VideoManagerWindow.ViewModel;
using BelvaTra.Report;
using System.Windows.Controls;

namespace Zenterix.VideoManagerWindow.Views.UnpublishedPage
{
    /// <summary>
    /// UnpublishedLocalUploadView.xaml 的交互逻辑
    /// </summary>
    public partial class UnpublishedLocalUploadView : UserControl
    {
        public UnpublishedLocalUploadView()
        {
            VideoManagerMainViewModel vm = VideoManagerMainViewModel.Instance();
            this.DataContext = vm; // vm初始化必须再InitializeComponent之前，不然元素会找不到相应的value converter，从而导致b
            InitializeComponent();
            this.UseLayoutRounding = true;

            // These named elements exist only after InitializeComponent, and the view model must
            // have them before InitForUnPublishLocalUpload runs.
            vm.unpublishLocalUploadingRadioBtn = this.UnpublishLocalUploadingRadioBtn;
            vm.unpublishLocalUploadFinishRadioBtn = this.UnpublishLocalUploadFinishRadioBtn;
            vm.InitForUnPublishLocalUpload();
        }
    }
}
