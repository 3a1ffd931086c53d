/*
 * One exchange item. The icon, name, currency icon and display price notify bindings, while the
 * id, attribute, position and integer price fields are plain. WelfareReport sends IndexPos,
 * UnitPrice, OriginalPrice and Discount as indexpos, cost, price and discount.
 */
using System.Windows.Media.Imaging;
using BelvaTra.UI;

namespace DaldeVio.Module.Welfare.Model;

public class UserPointExchangeInfo : ViewModelBase
{
    private BitmapImage _itemIcon;
    private string _itemName = "";
    private BitmapImage _itemCurrencyIcon;
    private double _itemPrice;
    public long ItemId { get; set; }
    public string ItemAttr { get; set; } = "";
    public int IndexPos { get; set; }

    public BitmapImage ItemIcon
    {
        get => _itemIcon;
        set => SetProperty(ref _itemIcon, value);
    }

    public string ItemName
    {
        get => _itemName;
        set => SetProperty(ref _itemName, value);
    }

    public BitmapImage ItemCurrencyIcon
    {
        get => _itemCurrencyIcon;
        set => SetProperty(ref _itemCurrencyIcon, value);
    }

    public double ItemPrice
    {
        get => _itemPrice;
        set => SetProperty(ref _itemPrice, value);
    }

    public long UnitPrice { get; set; }
    public long OriginalPrice { get; set; }
    public int Discount { get; set; }
}
