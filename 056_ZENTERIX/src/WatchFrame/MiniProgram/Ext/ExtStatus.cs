/*
 * Availability states of an extension, with ReadyToGo as the default zero.
 */
namespace Zenterix.WatchFrame.MiniProgram.Ext
{
  internal enum ExtStatus
  {
    ReadyToGo,
    DeletedByAuthor,
    OrderViolation,
  }
}
