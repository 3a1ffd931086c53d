namespace SynoTec.Gift.Model
{
/// <summary>
/// 礼物动效类型
/// </summary>
public enum GiftType :int 
{
    /// <summary>
    ///  Vap动画
    /// </summary>
	VAP = 0,
    /// <summary>
    ///  unity动效
    /// </summary>
	UNITY = 1,
}


}
