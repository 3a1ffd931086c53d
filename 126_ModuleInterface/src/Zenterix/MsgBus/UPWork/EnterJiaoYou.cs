/*
 * Carries one boolean and one untyped object, both public auto-properties with no logic.
 */
namespace Zenterix.MsgBus.UPWork
{
    public class EnterJiaoYou
    {
        public bool bEnter
        {
            set;
            get;
        }
        public object objLivingInfo
        {
            set;
            get;
        }
    }
}
