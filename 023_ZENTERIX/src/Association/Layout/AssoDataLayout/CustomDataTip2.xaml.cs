/*
 * A second LiveCharts tooltip control, built the same way, binding its markup to itself. Assigning
 * Data stores the TooltipData and raises PropertyChanged for "Data" so bindings update.
 * SelectionMode is stored without notification.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using Zenterix.Association.Model;

using LiveCharts;
using LiveCharts.Wpf;

namespace Zenterix.Association.Layout.AssoDataLayout
{
    /// <summary>
    /// CustomDataTip2.xaml 的交互逻辑
    /// </summary>
    public partial class CustomDataTip2 : UserControl, LiveCharts.Wpf.IChartTooltip, INotifyPropertyChanged
    {
        private TooltipData _data;

        public TooltipData Data { get => _data; set { _data = value; OnPropertyChanged("Data"); } }

        public TooltipSelectionMode? SelectionMode { get; set; }
        public event PropertyChangedEventHandler PropertyChanged;

        public CustomDataTip2()
        {
            InitializeComponent();
            // Self as DataContext lets bindings in the markup resolve Data on this control rather
            // than on an inherited context.
            this.DataContext = this;
        }

        protected virtual void OnPropertyChanged(string propertyName = null)
        {
            if (PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
