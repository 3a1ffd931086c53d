/*
 * Pairs a long lCurPid with a bool bIsRegister, which default to 0 and false.
 */
namespace DaldeVio.Web2.Models
{
    class RegisterOnlineRankJsonReq
    {
        public long lCurPid { get; set; }
        public bool bIsRegister { get; set; }
    }
}
