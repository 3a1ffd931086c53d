/*
 * Two-value action code; default(SubscribeType) is AddSubscribe because that member equals 0.
 */
namespace VelreNex.WelriVo {
    public enum SubscribeType {
        AddSubscribe = 0,   // 预约
        DelSubscribe = 1    // 取消预约
    }
}
