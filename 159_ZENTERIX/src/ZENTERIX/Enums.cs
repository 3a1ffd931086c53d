namespace ZENTERIX
{
    public enum ActivityType 
    { 
        AT_ACTIVITY,
        AT_CHANNEL,
        AT_PRESENTER
    }

    /// <summary>
    /// Values start at 1, so the default of 0 is not a named member.
    /// </summary>
    public enum EAuditorUserType
    {
        EAR_SUPER_MANAGER = 1,
        EAR_NORMAL_MANAGER = 2,
        EAR_MUTED_USER = 3,
        EAR_NORMAL_USER = 4,
        EAR_BLACK_USER = 5,
        EAR_OWVP_USER = 6,
        // The order module's names for the three roles that may dispatch orders (the room's
        // WatchVM lists the same three: room manager, make-friends guest, customer service).
        HomeOwner = EAR_NORMAL_MANAGER,
        Producer = EAR_OWVP_USER,
        Auditor = EAR_SUPER_MANAGER,
        // The Module generation's WatchVM names the same three: room manager, assistant anchor,
        // the anchor himself.
        enumRoomManager = EAR_NORMAL_MANAGER,
        enumAssAnchor = EAR_SUPER_MANAGER,
        enumAnchorSelf = EAR_OWVP_USER,
        // JiaoYouRoom's WatchVM names the same three: site, channel and sub-channel auditor.
        E_SITE_AUDITOR = EAR_SUPER_MANAGER,
        E_CHANNEL_AUDITOR = EAR_NORMAL_MANAGER,
        E_SUB_CHANNEL_AUDITOR = EAR_OWVP_USER,
    };
    
    /// <summary>
    /// Numbers are explicit and not in name order, so reordering members keeps each value.
    /// </summary>
    public enum ECodecType
    {
        H264 = 0,
        NV_H265 = 1,
        NV_H264 = 2,
        MY_H264 = 3,
        INTEL_H265 = 4,
        INTEL_H264 = 5,
        X265 = 6,
        AMD_H264 = 7,
        AMD_H265 = 8,  
    }; 
     
    /// <summary>
    /// Values are implicit, counting from 0 in declaration order; inserting or moving a member
    /// renumbers every member after it.
    /// </summary>
    public enum ELiveSourceType
    {             
            ELiveSourceType_GameLive,
            ELiveSourceType_MMS ,
            ELiveSourceType_ShangJing ,
            ELiveSourceType_IxraNia  ,
            ELiveSourceType_ShangJingRecord,
            ELiveSourceType_YYLive,
            ELiveSourceType_MobileLive,
            ELiveSourceType_MobileDirector,
            ELiveSourceType_WSRtmp,
            ELiveSourceType_ZENTERIXOwnClient,
            ELiveSourceType_MutilAudio,
            ELiveSourceType_MobileStarShow,
            ELiveSourceType_MatchLive
    }
    
    /// <summary>
    /// Each code is a single distinct bit, so codes can be combined with bitwise OR.
    /// </summary>
    public enum ERelationOpCode
    {
            ERO_SUBSCRIBE = 1 << 0,
            ERO_UNSUBSCRIBE = 1 << 1,
            ERO_SET_BLACK = 1 << 2,
            ERO_CANCEL_BLACK = 1 << 3,
            ERO_BEGINLIVE_PUSH = 1 << 4,
            ERO_BEGINLIVE_UNPUSH = 1 << 5,
    }; 	
    
    /// <summary>
    /// Only 0 and 66 are named.
    /// </summary>
    public enum NobleLevelAttrType
    {
        NO_EXTRA_ATTR = 0,
        SUPER_GOD = 66,
    };
}
