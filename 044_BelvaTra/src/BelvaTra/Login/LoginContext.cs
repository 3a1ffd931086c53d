namespace BelvaTra.Login
{
    /// <summary>What LoginStateChanged reports.</summary>
    public class LoginContext
    {
        public enum LogoutReasonType
        {
            User,
        }

        public bool bLogined { get; set; }
        public long lUid { get; set; }
        public string Description { get; set; } = "";
        public string sPassport { get; set; } = "";
    }
}
