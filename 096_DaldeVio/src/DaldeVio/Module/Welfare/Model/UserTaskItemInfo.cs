/*
 * View-model for one task card. Display state (images, title, button text, prizes, received and
 * finished flags, and hour-box data) raises change notifications, while identifiers, the jump URL
 * and the ad fields are plain properties. WelfareReport reads TaskType, Title, TaskId and
 * ButtonText from it.
 */
using System.Collections.ObjectModel;
using BelvaTra.UI;
using System.Windows.Media.Imaging;

namespace DaldeVio.Module.Welfare.Model;

public class UserTaskItemInfo : ViewModelBase
{
    private int _indexPos;
    private bool _isShowBgImage;
    private BitmapImage _bgImage;
    private bool _isShowIcon;
    private BitmapImage _icon;
    private string _title = "";
    private BitmapImage _tagIcon;

    private string _btnText = "";

    /// <summary>
    /// Starts as an empty collection, so the card has no prizes until items are added or a new
    /// collection is assigned.
    /// </summary>
    private ObservableCollection<TaskPrize> _awardInfo = new();

    public int TaskId { get; set; }
    public int TaskType { get; set; }
    public int IndexPos { get => _indexPos; set => SetProperty(ref _indexPos, value); }

    public bool IsShowBgImage { get => _isShowBgImage; set => SetProperty(ref _isShowBgImage, value); }
    public BitmapImage BgImage { get => _bgImage; set => SetProperty(ref _bgImage, value); }
    public bool IsShowIcon { get => _isShowIcon; set => SetProperty(ref _isShowIcon, value); }
    public BitmapImage Icon { get => _icon; set => SetProperty(ref _icon, value); }

    // 任务名称
    public string Title { get => _title; set => SetProperty(ref _title, value); }

    // 任务角标
    public BitmapImage TagIcon { get => _tagIcon; set => SetProperty(ref _tagIcon, value); }

    // 按钮文案
    public string ButtonText { get => _btnText; set => SetProperty(ref _btnText, value); }
    // 卡片奖励
    public ObservableCollection<TaskPrize> AwardInfo { get => _awardInfo; set => SetProperty(ref _awardInfo, value); }

    public string JumpUrl { get; set; } = "";

    /// <summary>
    /// The split line and the card itself start shown, and every other flag starts false.
    /// </summary>
    private bool _isShowSplit = true;

    public bool IsReceived { get => _isReceived; set => SetProperty(ref _isReceived, value); }
    public bool IsFinished { get => _isFinished; set => SetProperty(ref _isFinished, value); }

    public bool GenerateQrCode { get; set; }

    public string TaskTemplate { get; set; } = "";

    public string AdenvReqUniqId { get; set; } = "";
    public string BizId { get; set; } = "";
    public string Wildcard { get; set; } = "";
    public string sUniqId { get; set; } = "";
    /// <summary>
    /// These backing fields are declared after the properties that use them, which C# allows
    /// because member order in a class does not matter.
    /// </summary>
    private bool _isReceived;
    private bool _isFinished;
    private bool _isHourBoxTask;
    private BoxCommonInfo _hourBoxInfo;

    public bool IsHourBoxTask { get => _isHourBoxTask; set => SetProperty(ref _isHourBoxTask, value); }

    /// <summary>
    /// Holds the box countdown. Replacing the whole BoxCommonInfo notifies, and its minute and
    /// second strings also notify on their own.
    /// </summary>
    public BoxCommonInfo HourBoxInfo { get => _hourBoxInfo; set => SetProperty(ref _hourBoxInfo, value); }
    public bool IsShowSplit { get => _isShowSplit; set => SetProperty(ref _isShowSplit, value); }
    public bool IsShowCard
    {
        get => _IsShowCard;
        set => SetProperty(ref _IsShowCard, value);
    }

    private bool _IsShowCard = true;
}
