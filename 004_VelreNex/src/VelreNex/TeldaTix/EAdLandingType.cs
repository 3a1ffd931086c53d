namespace VelreNex.TeldaTix
{
    /// <summary>
    /// Values run implicitly from 0, so reordering members changes their numbers.
    /// </summary>
    public enum EAdLandingType
    {
        EAD_LANDING_TYPE_EXTERNAL,

        EAD_LANDING_TYPE_YYBVT,

        EAD_LANDING_TYPE_VXAPPLETS,

        EAD_LANDING_TYPE_GAMEDETAIL,

        // AdvertiseTrackNotice's default before a landing type is set; the code gives no number.
        Unknown = -1,
    }
}
