/*
 * Release variants of an extension, with UnknownVersion as the default zero.
 */
namespace Zenterix.WatchFrame.MiniProgram.Ext
{
  internal enum ExtTypeVersion
  {
    UnknownVersion,
    DevelopVersion,
    BlueGreenVersion,
    FormalVersion,
  }
}
