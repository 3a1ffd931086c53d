/*
 * Numeric packet-type codes, 0 to 4, for messages on the pipe.
 */
namespace OblaRa
{
    public enum kPipeProtocol
    {
        kPackTypeTafReq = 0,
        kPackTypeTafRsp = 1,
        kPackTypeTafPush = 2,
        kPackTypeBusiness = 3,
        kPackTypeHeartBeat = 4
    }
}
