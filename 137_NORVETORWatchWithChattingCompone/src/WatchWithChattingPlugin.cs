using PeldaVo.Base;
using System;
using System.Windows;
using System.Windows.Controls;

namespace NORVETOR.WatchWithChattingComponent
{
    /// <summary>
    /// 具体功能模块都继承自 Plugin ,定义模块初始化及模块退出的方法，在 PluginsManager 中登记并对其 UI 及功能进行管理
    /// 注意 Plugin 不只是显示 UI 的控件，也可以代表没有界面只有后台数据及功能服务的模块。
    /// 离开系统： leaveRoomSystem_task  PlluginsManager ClosePlugins --> Stop
    /// </summary>
    public class WatchWithChattingPlugin : IPlugin
    {
        public static WatchWithChattingPlugin Instance => _lazyInstance.Value;

        /// <summary>
        /// Lazy in its default mode builds the instance once even when first read from several
        /// threads; the private constructor keeps it the only one.
        /// </summary>
        private static Lazy<WatchWithChattingPlugin> _lazyInstance = new Lazy<WatchWithChattingPlugin>(() => { return new WatchWithChattingPlugin(); });

        private WatchWithChattingLayout watchWithChattingLayout_;
        private bool isPluginRunning_ = false;
        private WatchWithChattingPlugin()
        {
        }

        /// <summary>
        /// 获取本模块名称，用作调用入口
        /// </summary>
        /// <returns></returns>
        public override string GetModuleName()
        {
            // Callers reach this module by this name, so changing it breaks lookup.
            return "WatchWithChattingComponent";
        }

        /// <summary>
        /// 返回本模块的 UI 控件，会在 UI Factory 中被调用并加入到合适的位置
        /// 参考 UIFactory.cs--ShowLayout()-->_PlgResInfo.plg.GetUIControl()
        /// </summary>
        /// <returns></returns>
        public override UserControl GetUIControl()
        {
            // The layout and its view model are created on first request and reused afterwards;
            // Stop does not release them, so a restarted plugin shows the same view.
            if (watchWithChattingLayout_ == null)
                watchWithChattingLayout_ = new WatchWithChattingLayout();
            return watchWithChattingLayout_;
        }

        /// <summary>
        /// 提供给外部调用的启动方法。
        /// 在 PluginsManager.LoadPlugins() 中在模块被生成时被调用，保证模块被启动
        /// IPlugin 接口中，Start() 和 Stop() 是必须有的。
        /// 一般情况，用来做服务的启动操作
        /// </summary>
        public override void Start()
        {
            isPluginRunning_ = true;
        }

        public override void Stop()
        {
            isPluginRunning_ = false;
        }

        /// <summary>
        /// 对应组件在PluginsManager.cs--GetPluginByServerPush方法中调用组件的ServerPush的方法
        /// 由服务器直接推送
        /// </summary>
        public override void ServerPush(CYLANIA.CommChatRoomNotice jce)
        {
        }

        /// <summary>
        /// 对应组件在PluginsManager.cs--GetPluginByBusinessPush方法中调用组件的BusinessPush的方法
        /// 由游戏推送server转发
        /// </summary>
        /// <param name="jce">数据帧</param>
        public override void BusinessPush(ZENTERIX.ObroNiaClientCommNotice jce)
        {
        }

    }
}
