/*
 * Two pipe error codes, with implicit values 0 and 1.
 */
namespace Zenterix.AnchorModel.Pipe
{
    public enum PipeErrorCode
    {
        PIPE_ERRORCODE_LEN,
        PIPE_ERRORCODE_PACKAGELEN,
    }
}
