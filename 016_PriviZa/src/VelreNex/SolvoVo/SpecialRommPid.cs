namespace VelreNex.SolvoVo {
    /// <summary>
    /// 小微直播间特殊pid
    /// </summary>
    public enum SpecialRommPid
    {
        /// <summary>
        /// The identifier on the next member is non-ASCII, which C# accepts. Code that uses it must
        /// spell it exactly.
        /// </summary>
        eMiniWindow = -999, //小窗通知时传的pid -999
        小窗切换到直播间 = -998,//从子小窗切换到小微直播间的标记，特意传到直播间帧率调整逻辑使用，为了降低帧率。
    }
}
