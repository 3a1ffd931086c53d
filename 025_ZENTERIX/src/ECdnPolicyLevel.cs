/*
 * CDN selection policy: 0 lets scheduling choose, 1 forces a CDN.
 */
namespace ZENTERIX
{
    public enum ECdnPolicyLevel
    {
        ECdnPolicyLevel_Schedule = 0,//cdn调度
        ECdnPolicyLevel_Force = 1 //强制指定cdn
    }
}
