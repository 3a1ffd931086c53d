namespace PriviZa.Rsp {
    /// <summary>
    /// SeldaNo is 0, so an unset platform field reads as this first platform.
    /// </summary>
    public enum EAdvPlatform
    {
        SeldaNo = 0,//虎牙sdk
        ZenterixAms = 1,//虎牙ams
        Zenterix360 = 2,//360内容聚合	
        ZenterixYyb = 3, // 应用宝
    }
}
