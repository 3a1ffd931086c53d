/*
 * View-model for one entry in a carousel video list. It carries display strings (title, cover,
 * start, end, index, duration), playback numbers and flags. Every property except sVid writes
 * through the base class's Set with its own name, so those fields share one update path. The
 * backing fields at the end supply the values a fresh item shows before any data is loaded.
 */
using BelvaTra.UI;

using Zenterix.VideoManagerWindow.ViewModel;
namespace Zenterix.VideoManagerWindow.ViewModel
{
  public class CarouselVideoListItem : ViewModelBase
  { 
    public string sVideoTitle
    {
      get
      {
        return _sVideoTitle;
      }
      set
      {
        base.Set<string>("sVideoTitle", ref _sVideoTitle, value); ;
      }
    }

    public string sVideoCover
    {
      get
      {
        return _sVideoCover;
      }
      set
      {
        base.Set<string>("sVideoCover", ref _sVideoCover, value); ;
      }
    }

    public double dPercent
    {
      get
      {
        return _dPercent;
      }
      set
      {
        base.Set<double>("dPercent", ref _dPercent, value); ;
      }
    }

    public string sVideoEnd
    {
      get
      {
        return _sVideoEnd;
      }
      set
      {
        base.Set<string>("sVideoEnd", ref _sVideoEnd, value); ;
      }
    }

    /// <summary>
    /// Plain auto-property, unlike the rest: writes skip the base Set and only store the value.
    /// </summary>
    public string sVid
    {
      get;set;
    } = "";

    public bool bIsPlaying
    {
      get
      {
        return _bIsPlaying;
      }
      set
      {
        base.Set<bool>("bIsPlaying", ref _bIsPlaying, value);
      }
    }

    public string sVideoStart
    {
      get
      {
        return _sVideoStart;
      }
      set
      {
        base.Set<string>("sVideoStart", ref _sVideoStart, value); ;
      }
    }

    public string sIndex
    {
      get
      {
        return _sIndex;
      }
      set
      {
        base.Set<string>("sIndex", ref _sIndex, value); ;
      }
    }

    public bool bIsChecked
    {
      get
      {
        return _bIsChecked;
      }
      set
      {
        base.Set<bool>("bIsChecked", ref _bIsChecked, value);
      }
    }
    
    public string sVideoDuration
    {
      get
      {
        return _sVideoDuration;
      }
      set
      {
        base.Set<string>("sVideoDuration", ref _sVideoDuration, value); ;
      }
    }

    public int iTotalSecend
    {
      get
      {
        return _iTotalSecend;
      }
      set
      {
        base.Set<int>("iTotalSecend", ref _iTotalSecend, value);
      }
    }
    
    public int iCurPlaySecond
    {
      get
      {
        return _iCurPlaySecond;
      }
      set
      {
        base.Set<int>("iCurPlaySecond", ref _iCurPlaySecond, value);
      }
    }
    
    public bool bIsInputIndex
    {
      get
      {
        return _bIsInputIndex;
      }
      set
      {
        base.Set<bool>("bIsInputIndex", ref _bIsInputIndex, value);
      }
    }
    public string sRoomId
    {
      get
      {
        return _sRoomId;
      }
      set
      {
        base.Set<string>("sRoomId", ref _sRoomId, value);
      }
    }
    private string _sVideoTitle = "";
    /// <summary>
    /// Pack URI of an image bundled in the assembly's resources, shown as the cover until a real
    /// one is assigned.
    /// </summary>
    private string _sVideoCover = "pack://application:,,,/Zenterix.VideoManagerWindow;Component/Resources/default_video_icon.png";
    private string _sVideoEnd = "";
    private string _sVideoStart = "";
    /// <summary>
    /// Index and duration are kept as strings that default to "0" rather than empty, while the
    /// numeric second counters below start at 0.
    /// </summary>
    private string _sIndex = "0";
    private string _sVideoDuration = "0";
    private string _sRoomId = "";
    /// <summary>
    /// Percent starts at 0.0, and the flags below start false, so a new item is neither playing,
    /// checked nor taking index input.
    /// </summary>
    private double _dPercent = 0.0;
    private bool _bIsPlaying = false;
    private bool _bIsChecked = false;
    private int _iTotalSecend = 0;
    private int _iCurPlaySecond = 0;
    private bool _bIsInputIndex = false;
  }
}
