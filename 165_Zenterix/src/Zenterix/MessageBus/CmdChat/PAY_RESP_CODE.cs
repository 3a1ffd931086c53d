namespace Zenterix.MessageBus.CmdChat
{
    /// <summary>
    /// Pay answer codes the panes treat apart. The code gives no value: 17 follows the codes 0 to 16
    /// that the panes' own GetPropRetCode names.
    /// </summary>
    public enum PAY_RESP_CODE
    {
        ENM_RESP_CHUWEI_NO_TIME_LIMIT = 17
    }
}
