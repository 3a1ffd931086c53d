/*
 * Tags are numbered implicitly from 0, so GET_ACTIONS_RSP is 1 and CHANGE_TEMPLATE_RSP is 4.
 */
namespace ModuleInterface
{
    public enum SDKServiceTag
    {
        GET_ACTIONS_REQ = 0, //获取活动
        GET_ACTIONS_RSP,
        ACTION_REQ, //上报活动数据
        ACTION_RSP,
        CHANGE_TEMPLATE_RSP, //切换主播端模板类型
    }
}
