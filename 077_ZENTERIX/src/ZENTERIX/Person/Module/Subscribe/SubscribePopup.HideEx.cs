using System;

namespace Zenterix.Person.Module.Subscribe
{
    public partial class SubscribePopup
    {
        /// <summary>
        /// Hides the pop-up; the exposure countdown that ShowEx starts is stopped with it.
        /// </summary>
        public void HideEx()
        {
            try
            {
                reportTimer?.Stop();
                this.Hide();
            }
            catch (Exception ex)
            {
                LogHelper.LogError(ex.Message);
            }
        }
    }
}
