using PeldaVo.Base;
using System;
using System.Windows.Controls;

namespace NORVETOR.KaiheiComponent
{
    /// <summary>
    /// The play-together pane as the audio room (130) hosts it: added to PluginServer on entering a
    /// play-together room, with KaiheiLayout placed in the room. Its view model takes the room from the bus
    /// (LoadTypeRoomContent), so the pushes and Start/Stop have nothing to do here.
    /// </summary>
    public class KaiheiPlugin : IPlugin
    {
        public static KaiheiPlugin Instance => _lazyInstance.Value;

        private static Lazy<KaiheiPlugin> _lazyInstance = new Lazy<KaiheiPlugin>(() => new KaiheiPlugin());

        private KaiheiLayout kaiheiLayout_;

        private KaiheiPlugin()
        {
        }

        public override string GetModuleName()
        {
            return "KaiheiComponent";
        }

        public override UserControl GetUIControl()
        {
            if (kaiheiLayout_ == null)
                kaiheiLayout_ = new KaiheiLayout();
            return kaiheiLayout_;
        }

        public override void Start()
        {
        }

        public override void Stop()
        {
        }

        public override void ServerPush(CYLANIA.CommChatRoomNotice jce)
        {
        }

        public override void BusinessPush(ZENTERIX.ObroNiaClientCommNotice jce)
        {
        }
    }
}
