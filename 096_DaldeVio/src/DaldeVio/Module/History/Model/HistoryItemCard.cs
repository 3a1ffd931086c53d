/*
 * A bindable view model that pairs a date string with the HistoryItem entries listed under it, and
 * sets both through the base class's Set helper.
 */
using BelvaTra.UI;
using System.Collections.ObjectModel;

namespace DaldeVio.Module.History.Model;


public class HistoryItemCard : ViewModelBase
{
    private string _sDate = "";
    /// <summary>
    /// 日期
    /// </summary>
    public string sDate
    {
        get => _sDate;
        set => Set(value);
    }

    private ObservableCollection<HistoryItem> _vHistoryItems = [];
    /// <summary>
    /// 当天记录
    /// </summary>
    public ObservableCollection<HistoryItem> vHistoryItems
    {
        get => _vHistoryItems;
        set => Set(value);
    }
}
