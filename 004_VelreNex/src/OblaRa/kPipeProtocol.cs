namespace OblaRa
{
/// <summary>
/// kPipeProtocol
/// </summary>
public enum kPipeProtocol :int 
{
    /// <summary>
    /// kPackTypeTafReq = 0
    /// </summary>
    kPackTypeTafReq = 0, 
    /// <summary>
    /// kPackTypeTafRsp = 1
    /// </summary>
    kPackTypeTafRsp = 1, 
    /// <summary>
    /// kPackTypeTafPush = 2
    /// </summary>
    kPackTypeTafPush = 2, 
    /// <summary>
    /// kPackTypeBusiness = 3
    /// </summary>
    kPackTypeBusiness = 3, 
    /// <summary>
    /// kPackTypeHeartBeat = 4
    /// </summary>
    kPackTypeHeartBeat = 4, 
}


}
