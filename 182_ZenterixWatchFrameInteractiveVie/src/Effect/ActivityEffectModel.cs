/*
 * Holds the effect id that selects which cached frame folder is played.
 */
namespace Zenterix.WatchFrame.InteractiveView.Effect
{
    public class ActivityEffectModel
    {
        public ActivityEffectModel() 
        { 

        }

        public int iEffectId { get; set; }
    }
}
