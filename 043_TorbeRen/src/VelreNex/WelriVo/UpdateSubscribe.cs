#pragma warning disable 1591

namespace VelreNex.WelriVo
{
/// <summary>
/// 设置是否订阅某个预约的状态
/// </summary>
public class UpdateSubscribe : Wup.Jce.JceStruct
{
/// <summary>
/// 预约(视频/直播回放)的 Id
/// </summary>
public long lPid { get; set; }  = 0L; // 预约(视频/直播回放)的 Id
/// <summary>
/// 是否订阅(true 订阅, false 取消订阅(删除))
/// </summary>
public bool bSubscribed { get; set; }  = false; // 是否订阅(true 订阅, false 取消订阅(删除))
public override void ReadFrom(Wup.Jce.JceInputStream _is)
{
	// Tags 0 and 1 must match WriteTo. Both reads are optional, so absent fields keep their
	// defaults of 0 and false.
	lPid = (long)_is.Read(lPid, 0, false);
	bSubscribed = (bool)_is.Read(bSubscribed, 1, false);
}

public override void WriteTo(Wup.Jce.JceOutputStream _os)
{
    // Field order and tags must stay paired with ReadFrom, or the peer misreads values.
    _os.Write(lPid, 0);
    _os.Write(bSubscribed, 1);
}

}
}
#pragma warning restore 1591
