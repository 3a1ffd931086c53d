/*
 * One prize of a task. The name, the icon, a whole-number count and a separate double money amount
 * notify bindings on change, while PrizeType and PrizeId are plain properties.
 */
using BelvaTra.UI;
using System.Windows.Media.Imaging;

namespace DaldeVio.Module.Welfare.Model;

public class TaskPrize : ViewModelBase
{
    private long _prizeNum;
    private double _moneyPrizeNum;
    private string _prizeName = "";
    private BitmapImage _prizeIcon;

    public int PrizeType { get; set; }

    public long PrizeNum
    {
        get => _prizeNum;
        set => SetProperty(ref _prizeNum, value);
    }

    public double MoneyPrizeNum
    {
        get => _moneyPrizeNum;
        set => SetProperty(ref _moneyPrizeNum, value);
    }

    public string PrizeId { get; set; } = "";

    public string PrizeName
    {
        get => _prizeName;
        set => SetProperty(ref _prizeName, value);
    }

    public BitmapImage PrizeIcon
    {
        get => _prizeIcon;
        set => SetProperty(ref _prizeIcon, value);
    }
}
