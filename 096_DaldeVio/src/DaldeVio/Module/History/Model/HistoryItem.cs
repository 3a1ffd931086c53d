/*
 * A bindable view model for one history entry, holding its id, live flag, nickname, game, avatar
 * URL, loaded avatar image and live description. Most setters go through the base class's Set
 * helper, but iRoomId is a plain auto-property and sLiveDesc writes its field directly.
 */
using BelvaTra.UI;
using System.Windows.Media.Imaging;

namespace DaldeVio.Module.History.Model;

public class HistoryItem : ViewModelBase
{
    private string _sNickName = "";
    public long lPid
    {
        get => _lPid;
        set => Set(value);
    }
    private long _lPid;

    public int iRoomId { get; set; }

    public bool bLiveStatus
    {
        get => _bLiveStatus;
        set => Set(value);

    }
    private bool _bLiveStatus;
    public string sNickName
    {
        get => _sNickName;
        set => Set(value);
    }
    public int iGameId
    {
        get => _iGameId;
        set => Set(value);
    }
    private int _iGameId;
    private string _sGameName = "";
    public string sGameName
    {
        get => _sGameName;
        set => Set(value);
    }
    private string _sAvatar = "";
    public string sAvatar
    {
        get => _sAvatar;
        set => Set(value);
    }
    private BitmapImage _avatarImage = null!;
    public BitmapImage AvatarImage
    {
        get => _avatarImage;
        set => Set(value);
    }
    private string _sLiveDesc = "";
    public string sLiveDesc
    {
        get => _sLiveDesc;

        // Removes every carriage return and line feed so the text stays on one line, e.g. "a\r\nb"
        // becomes "ab"; a null value throws at Replace.
        set
        {
            string newStr = value.Replace("\r", "");
            newStr = newStr.Replace("\n", "");
            _sLiveDesc = newStr;
        }
    }
}
