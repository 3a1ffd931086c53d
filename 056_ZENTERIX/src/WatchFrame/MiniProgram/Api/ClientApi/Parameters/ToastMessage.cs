/*
 * Parameter object carrying the single text of a toast.
 */
namespace Zenterix.WatchFrame.MiniProgram.Api.ClientApi.Parameters
{
  internal class ToastMessage
  {
    public string msg { get; set; }
  }
}
