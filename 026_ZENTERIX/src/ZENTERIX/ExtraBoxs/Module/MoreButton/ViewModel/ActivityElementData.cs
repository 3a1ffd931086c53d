/*
 * Holds a button weight, NONE by default, and a show-mode flag.
 */
namespace Zenterix.ExtraBoxs.Module.MoreButton.ViewModel
{ 
    public class ActivityElementData
    {
        public ExtraBtnsWeight  _weight= ExtraBtnsWeight.NONE;
        public bool bHasShowMode = false;
    }
}
