namespace PriviZa.WXGame
{
/// <summary>
/// AwardType
/// </summary>
public enum AwardType :int 
{
    /// <summary>
    /// none = 0
    /// </summary>
	none = 0,
    /// <summary>
    /// huliang = 4
    /// </summary>
	huliang = 4,
    /// <summary>
    /// sliver = 8
    /// </summary>
	sliver = 8,
    /// <summary>
    /// point = 2001001
    /// </summary>
	point = 2001001,
    /// <summary>
    /// exp = 2001002
    /// </summary>
	exp = 2001002,
    /// <summary>
    /// hycoin = 2001007
    /// </summary>
	hycoin = 2001007,
};


}
