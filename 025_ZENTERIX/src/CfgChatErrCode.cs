namespace ZENTERIX
{
    public enum CfgChatErrCode
    {
        /// <summary>
        /// -1 is failure, 0 success; positive codes name a specific invalid input.
        /// </summary>
        RC_FAIL = -1,
        RC_OK = 0,
        RC_InvalidUseFlag = 1, //非法use flag
        RC_StopTimeError = 2, //停言时间为负数
        RC_InvalidStopTime = 3, //非法停言时间
        RC_ChannelIDListIsEmpty = 4, //channel id list是空
    }
}
