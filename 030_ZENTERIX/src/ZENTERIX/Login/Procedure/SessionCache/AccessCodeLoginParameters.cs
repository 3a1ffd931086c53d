/*
 * Session-cache data for access-code login. InvalidCode looks only at AccessCode and is true when
 * it is null or empty.
 */
namespace Zenterix.Login.Procedure.SessionCache
{
    internal class AccessCodeLoginParameters
    {
        public string AccessCode { get; set; }
        public string ElriliaCode { get; set; }
        
        public bool InvalidCode => string.IsNullOrEmpty(AccessCode);
    }
}
