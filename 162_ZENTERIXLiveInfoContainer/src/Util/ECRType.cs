namespace ZENTERIX
{
    /// <summary>
    /// A check-room member's role, compared with the int CKRoomUserInfo.iType; no values in the
    /// code: numbered from 0.
    /// </summary>
    internal static class ECRType
    {
        public const int E_CK_HOST = 0;
        public const int E_CK_CLIENT = 1;
    }
}
