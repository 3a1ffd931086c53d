/*
 * Sub-tags for SDK service messages, paired as request and response, followed by feature version
 * numbers starting at 1000 that mark supported functions.
 */
namespace ModuleInterface
{
    // SDK服务
    public enum SDKServiceTag
    {
        GET_ACTIONS_REQ = 0,            // SDK能力请求
        GET_ACTIONS_RSP = 1,            // SDK能力回应
        ACTION_REQ = 2,                 // 操作类请求
        ACTION_RSP = 3,                 // 操作类回应
        CHANGE_TEMPLATE_RSP = 4,        // 切换模板通知
    }

    // 支持的功能版本
    public enum SUPPORTFUNCTION_VERSION
    {
        ENABLE_JIAOYOU_VIDEO = 1000, // 交友组件
        ENABLE_REG_GLOBAL_GROUP = 1001,         //全局系统消息
    }
}
