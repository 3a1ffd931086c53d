namespace BelvaTra.Login
{
    /// <summary>The identity before a logout, which the companion room signs its leave-seat request with.</summary>
    public sealed partial class LoginStateChangeNotcie
    {
        public long lOldUid { get; set; }
        public string sOldToken { get; set; } = "";
        public int iOldTokenType { get; set; }
    }
}
