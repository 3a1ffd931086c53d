namespace PriviZa.Rsp
{

    /// <summary>
    /// 广告投放类型
    /// </summary>
    public enum EAdvPlatform
    {
        /// <summary>
        /// Zero is the default, so an unset platform reads as SeldaNo.
        /// </summary>
        SeldaNo = 0,		//聚效直投
        ZenterixAms = 1,		//AMS
        Zenterix360 = 2,		//360
        ZenterixYyb = 3,		//应用宝
    }
}
