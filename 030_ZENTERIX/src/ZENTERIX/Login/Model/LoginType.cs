/*
 * Lists the login modes, with Unknown as zero, the enum's default value.
 */
namespace Zenterix.Login.Model
{
    public enum LoginType
    {
        Unknown = 0,
        Account = 1,  // 手机或账号密码登录
        Mobile = 2,  // 手机登录
        Register = 3, // 手机或邮箱注册登录
        History = 4, // 历史账户登录
    }
}
