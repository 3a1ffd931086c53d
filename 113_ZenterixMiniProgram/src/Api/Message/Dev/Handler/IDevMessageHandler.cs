using DEV;

namespace Zenterix.MiniProgram.Api.Message.Dev.Handler
{
    /// <summary>
    /// 新加一个处理器
    /// 1、新加代码
    /// 2、初始化处处添加这行代码——manager.AddHandler(new RemarkUserInfoChangedHandler());
    /// </summary>
    internal interface IDevMessageHandler
    {
        /// <summary>
        /// 类IDevMessageHandlerBase进行的基本处理函数
        /// </summary>
        /// <param name="manager"></param>
        /// <returns></returns>
        bool Initialize(MessageHandlerManager manager);

        /// <summary>
        /// 是否是目标消息
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        bool IsTargetMessage(DEV.Message message);

        /// <summary>
        /// 处理消息
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        bool HandleMessage(DEV.Message message);
    }
}
