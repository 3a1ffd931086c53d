/*
 * Has the same two properties as RegisterOnlineRankJsonReq, also defaulting to 0 and false.
 */
namespace DaldeVio.Web2.Models
{
    class RegisterVipRankJsonReq
    {
        public long lCurPid { get; set; }
        public bool bIsRegister { get; set; }
    }
}
