/*
 * Tells anonymous, automatic and manual login sessions apart; AnonymousLogin is zero, the default.
 */
namespace Zenterix.Login.Session
{
    enum SessionType
    {
        AnonymousLogin = 0, // 匿名登录
        AutoLogin = 1,  // 自动登录
        ManualLogin = 2,  // 手动登陆
    }
}
