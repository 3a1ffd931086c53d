/*
 * Holds a StreamInfo and an update flag, initialised to true with an empty StreamInfo.
 */
using RalsaVel;

namespace Zenterix.AudioModule
{
    public class UserStreamInfoState
    {
        public bool bUpdate;
        public StreamInfo streamInfo;
        public UserStreamInfoState()
        {
            bUpdate = true;
            streamInfo = new StreamInfo();
        }
    }
}
