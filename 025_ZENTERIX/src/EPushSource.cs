/*
 * 1 marks subscription live alerts and 2 gamble results, by implicit increment.
 */
namespace ZENTERIX
{
    /**
     * 推送的原因
     */
    public enum EPushSource {
        kSubscribeNotify = 1, //用户订阅谁开播推送
        kGambleNotify, //竞猜结果推送
        
    };
}
