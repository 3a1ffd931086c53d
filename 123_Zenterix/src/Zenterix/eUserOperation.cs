namespace ZENTERIX
{
    /// <summary>
    /// Numbering starts at 1, so a default zero value matches no defined operation.
    /// </summary>
    public enum eUserOperation
    {
        USER_IN = 1, //进入
        USER_OUT = 2, //退出
        USER_MOVE = 3, //移动
    };
}
