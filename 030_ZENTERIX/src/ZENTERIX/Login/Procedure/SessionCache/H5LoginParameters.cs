/*
 * Session-cache holder for an H5 login code, with a null-or-empty check.
 */
namespace Zenterix.Login.Procedure.SessionCache
{
    internal class H5LoginParameters
    {
        public string H5LoginCode { get; set; }

        public bool IsEmptyCode => string.IsNullOrEmpty(H5LoginCode);
    }
}
