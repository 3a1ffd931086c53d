/*
 * Authorization states; Unknown is -1, distinct from the undetermined state 0.
 */
namespace Zenterix.WatchFrame.MiniProgram.Api.Authorize
{
  internal enum AuthStatus
  {
    Unknown = -1,
    Undetermined = 0,
    Authorized = 1,
    Unauthorized = 2,
  }
}
