/*
 * Carries the uid and third-party login details from UpdateUserInfo through the profile request to
 * its reply handler.
 */
namespace Zenterix.Login.Model
{
    public class GetUserInfoParam
    {
        public long Uid;
        public string LoginType = "";
        public string ThirdNick = "";
        public string ThirdGender = "";
        public string ThirdLogo = "";
    }
}
