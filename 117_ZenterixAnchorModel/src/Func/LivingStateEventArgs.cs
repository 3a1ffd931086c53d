/*
 * Event arguments that carry one boolean flag, bLiving, which the sender sets.
 */
using System;

namespace Zenterix.AnchorModel.Func
{
    internal class LivingStateEventArgs : EventArgs
    {
        public bool bLiving
        {
            get;
            set;
        }
    }
}
