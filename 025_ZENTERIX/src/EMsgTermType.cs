namespace ZENTERIX
{
    public enum EMsgTermType
    {
        MSGTERM_UNKNOW = 0, //UNKNOW
        MSGTERM_PC_YY = 1, //YY终端
        MSGTERM_PC_UWP = 2, //UWP终端
        MSGTERM_WEB_FLASH = 3,
        MSGTERM_WEB_EXTERNAL = 4,
        MSGTERM_WEB_H5 = 5,
        MSGTERM_MOB_IPHONE = 6, //Iphone终端
        MSGTERM_MOB_IPAD = 7, //Ipad终端
        MSGTERM_MOB_ADR = 8, //Android终端
        MSGTERM_MOB_ADRPAD = 9, //Android pad终端
        /// <summary>
        /// No explicit value, so it becomes 10, one after the Android pad at 9.
        /// </summary>
        MSGTERM_MOB_ADRTV, //Android tv终端
    }
}
