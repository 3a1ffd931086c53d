/*
 * Carries one settable boolean, bLiving, as event data; nothing else is stored.
 */
namespace Zenterix.AnchorFrame.Func {
    using System.Windows;

    internal class LivingStateEventArgs : System.EventArgs {
        public bool bLiving { get; set; }

        public LivingStateEventArgs() : base() { }
    }
}
