/*
 * View-model for the point-exchange entry, holding a visibility flag, the exchange items and a
 * derived preview of their icons.
 */
using System.Collections.ObjectModel;
using System.Linq;
using BelvaTra.UI;

namespace DaldeVio.Module.Welfare.Model;

public class PointExchange : ViewModelBase
{
    private bool _isShowPointExchange = true;
    private ObservableCollection<UserPointExchangeInfo> _pointExchangeItemInfo = new();

    public bool IsShowPointExchange
    {
        get => _isShowPointExchange;
        set => SetProperty(ref _isShowPointExchange, value);
    }

    public ObservableCollection<UserPointExchangeInfo> PointExchangeItemInfo
    {
        get => _pointExchangeItemInfo;
        set
        {
            // Assigning a new collection also notifies PointExchangeIcons, but adding or removing
            // items in the current collection sends no notification for it.
            if (SetProperty(ref _pointExchangeItemInfo, value))
                RaisePropertyChanged(nameof(PointExchangeIcons));
        }
    }

    public ObservableCollection<System.Windows.Media.Imaging.BitmapImage> PointExchangeIcons
    {
        // Rebuilt on every read from at most the first three items, so five items give three icons
        // and two items give two.
        get { return new ObservableCollection<System.Windows.Media.Imaging.BitmapImage>(PointExchangeItemInfo.Take(3).Select(item => item.ItemIcon)); }
    }
}
