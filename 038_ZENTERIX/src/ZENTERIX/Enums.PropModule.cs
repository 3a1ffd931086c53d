namespace ZENTERIX
{
    // The code names these values but gives no numbers; numbered from 0 (see README).
    public enum TerminalType
    {
        VIDEOPLAYER = 0,
        // 100's world banner requests name it; the next number.
        PCZenteRixMainAssitModule = 1,
    }

    public enum PresenterPrivilege
    {
        kPresenterPrivilegeNobleLvl = 0,
    }

    public enum NobleLevelIndex
    {
        ENoble_Game = 0,
    }

    public enum NobleAttrType
    {
        ENAT_RolePropsCover = 0,
    }
}
