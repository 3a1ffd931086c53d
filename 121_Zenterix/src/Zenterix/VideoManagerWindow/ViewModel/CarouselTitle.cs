/*
 * Carousel title view-model: a text and an integer type, each written through the base class's Set
 * along with its property name.
 */
using BelvaTra.UI;
namespace Zenterix.VideoManagerWindow.ViewModel
{
  public class CarouselTitle : ViewModelBase
  {
    public int iTitleType
    {
      get
      {
        return _iTitleType;
      }
      set
      {
        base.Set<int>("iTitleType", ref _iTitleType, value);
      }
    }

    public string sTitle
    {
      get
      {
        return _sTitle;
      }
      set
      {
        base.Set<string>("sTitle", ref _sTitle, value); ;
      }
    }
    /// <summary>
    /// Starts non-empty, so a new instance shows a default title before one is assigned.
    /// </summary>
    private string _sTitle = "欢迎来到我的直播间";
    private int _iTitleType;
  }
}
