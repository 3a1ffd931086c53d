/*
 * Builds the page around the shared view model instance and gives that model a callback that
 * scrolls the page back to the top. It also keeps the model's loaded flag in step with the page's
 * Loaded and Unloaded events, refreshing the model on each load.
 */
using System.Windows.Controls;
using System.Windows;
using System;

namespace Zenterix.ViewFrame.DorvaLia
{
    /// <summary>
    /// DorvaLia 首页;
    /// </summary>
    public partial class DorvaLia : Page
    {
        private  ViewModel.AlteNiaViewModel vm;
        //init;
        public DorvaLia()
        {
            
            vm  = ViewModel.AlteNiaViewModel.Instance();
            
            // The data context is set before InitializeComponent, so the bindings created from the
            // XAML find the view model as soon as they exist.
            this.DataContext = vm;

            InitializeComponent();
            this.UseLayoutRounding = true;

            //用于 scrollview 向上滚动;
            vm.ScrollToHomeAction = () => 
            {
                try{
                    // A failed scroll is swallowed, so the view model calling this action is not
                    // disturbed.
                    sv.ScrollToHome();
                }catch(Exception){
                    //Do nothing,just nothing;
                }
            };

            this.Loaded += DorvaLia_Loaded;
            
            this.Unloaded += DorvaLia_Unloaded;
        }

        private void DorvaLia_Unloaded(object sender, RoutedEventArgs e)
        {
            try{
                if(vm != null){
                    vm.bLoaded = false;
                }
            }catch{
            }
        }

        private void DorvaLia_Loaded(object sender, RoutedEventArgs e)
        {
            try{
                if(vm != null){
                    // The flag is set before DoRefresh runs, on every load, including a page shown
                    // again after being unloaded.
                    vm.bLoaded = true;
                    vm.DoRefresh();
                }
            }catch{
            }
        }
    }

}
