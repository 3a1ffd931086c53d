/*
 * Groups several small enums: access method, audit operation and auditor role codes, decoration
 * view kinds, gender, in/out markers, storage flags, log upload targets, match state and increment
 * or decrement. Several members take implicit values, so inserting one shifts every later value.
 */
namespace ZENTERIX
{
    public enum EAccessType
    {
        Live_ACCESS_SERVICE = 0,
        Live_ACCESS_HTTP = 1
    }
    public enum EAuditOpType
    {
        CP_OPRECHARGE = 1,
        CP_OPUSE = 2,
        CP_OPINOFFICIAL = 3,
        CP_OPOUTOFFICIAL = 4,
        CP_OPEXPIRED = 5,
        CP_TRANSLATION = 6
    }
    public enum EAuditorUserType
    {
        EAR_SUPER_MANAGER = 1,
        EAR_NORMAL_MANAGER = 2,
        EAR_MUTED_USER = 3,
        EAR_NORMAL_USER = 4,
        EAR_BLACK_USER = 5,
        EAR_OWVP_USER = 6
    }
    public enum EDecorationViewType
    {
        /// <summary>
        /// Implicit numbering gives customized 0, text 1 and icon 2.
        /// </summary>
        kDecorationViewTypeCustomized,
        kDecorationViewTypeText,
        kDecorationViewTypeIcon
    }
    public enum EGender
    {
        MALE = 0,
        /// <summary>
        /// FEMALE follows MALE = 0 and so is 1.
        /// </summary>
        FEMALE
    };

    public enum EInOutOfficial
    {
        IOF_IN = 0,
        IOF_OUT = 1
    }
    public enum EInOutStorage
    {
        IOS_IN = 0,
        IOS_OUT = 1
    }
    public enum EIsStorage
    {
        IS_ALL = -1,
        /// <summary>
        /// IS_NOTSTORAGE follows -1 implicitly and becomes 0, while IS_ISSTORAGE skips 1 to be 2.
        /// </summary>
        IS_NOTSTORAGE,
        IS_ISSTORAGE = 2
    }
    public enum EMUploadLogDeliverType
    {
        EMULDT_NONE = 0,
        EMULDT_BYUIDS = 1,
        EMULDT_BYSID = 2
    }
    public enum EMatchState
    {
        SDEFAULT,
        SONLINE,
        SOFFLINE
    }
    public enum EOper
    {
        INCR = 1,
        /// <summary>
        /// DECR follows INCR = 1 and so is 2.
        /// </summary>
        DECR
    }
}
