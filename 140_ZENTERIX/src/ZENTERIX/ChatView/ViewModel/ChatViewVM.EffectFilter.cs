using VelreNex.WelriVo;

namespace Zenterix.ChatView.ViewModel
{
    public partial class ChatViewVM
    {
        /// <summary>
        /// The tool bar's effect filter, for the gift and effect players of the room page.
        /// </summary>
        public void SaveEffectFilterSetting(EffectFilterSetting setting)
        {
            m_bus.PostMsg(setting);
        }
    }
}
