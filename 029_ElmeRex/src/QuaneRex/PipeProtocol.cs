/*
 * Numeric codes for pipe messages. kPipeProtocol gives the outer package direction, while
 * kProcessToClient and kProcessToServer give the inner package type carried in vData.
 */
using System.Reflection.Emit;
using Wup;
using Wup.Jce;

namespace QuaneRex
{
  public enum kPipeProtocol
  {
    kPackTypeProcessToClient = 0,
    kPackTypeProcessToServer = 1,
  }

  public enum kProcessToClient
  {
    kSecPackTypeWindowNotice = 1,
    kSecPackTypeStreamInfo = 2,
    kSecPackTypeStopNotice = 3,
    kSecPackTypePauseNotice = 4,
    kSecPackTypeVolumeNotice = 5,
    kSecPackDecodeNotice = 6
  }

  public enum kProcessToServer
  {
    kSecPackTypeStreamInfoReq = 1,
    kSecPackTypeCreateDirectXReq = 2,
    kSecPackTypeIntelVPPReq = 3,
    kSecPackTypeVideoBufferReq = 4,
    kSecPackTypeStopStreamBack = 15,
  }
}
