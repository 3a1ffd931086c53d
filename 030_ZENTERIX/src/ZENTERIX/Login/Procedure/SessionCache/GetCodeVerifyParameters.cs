/*
 * Session-cache holder for the address of a get-code verification page.
 */
namespace Zenterix.Login.Procedure.SessionCache
{
    internal class GetCodeVerifyParameters
    {
        public string Url { get; set; }
    }
}
