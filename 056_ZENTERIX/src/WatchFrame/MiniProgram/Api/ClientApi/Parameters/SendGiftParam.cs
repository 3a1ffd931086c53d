/*
 * Gift id and count passed as parameters for sending a gift.
 */
namespace Zenterix.WatchFrame.MiniProgram.Api.ClientApi.Parameters
{
  internal class SendGiftParam
  {
    public int giftId { get; set; }

    public int giftCount { get; set; }
  }
}
