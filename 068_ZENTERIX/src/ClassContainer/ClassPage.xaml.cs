namespace Zenterix.ClassContainer
{
    using System.Windows;
    using System.Windows.Controls;

    using Zenterix.ClassContainer.ViewModel;

    /// <summary>
    /// The all-categories page: the owner-drawn game list, filled once from getAllCategoryGame.
    /// </summary>
    public partial class ClassPage : Page
    {
        private ClassViewModel vm;

        public ClassPage()
        {
            // PageOwnDraw.SetScrollView reads its view model from the DataContext.
            DataContext = vm = new ClassViewModel();
            InitializeComponent();
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            ownDraw.SetScrollView(svClass);
            if (vm.vCurGameFixInfo.Count == 0)
            {
                vm.UpdateClassList();
            }
        }

        private void Page_Unloaded(object sender, RoutedEventArgs e)
        {
            ownDraw.SetScrollView(null);
        }
    }
}
