using ZENTERIX;

namespace BelvaTra.Net
{
    public partial class NetService
    {
        /// <summary>
        /// Verifies the user's token on the signal socket (the room process (130) calls it on each
        /// socket open and on the host's login).
        /// </summary>
        public void VerifyToken(UserId tId)
        {
            SendWsReq(new WSVerifyZenterixTokenReq { tId = tId }, null);
        }
    }
}
