namespace ZENTERIX
{
    /// <summary>EditGuildPosReq's op: the position window adds with 1; delete follows.</summary>
    public enum EGuildPosOP
    {
        EGPO_Add = 1,
        EGPO_Delete = 2
    }
}
