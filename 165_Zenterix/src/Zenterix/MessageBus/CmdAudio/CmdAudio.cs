/*
 * Defines audio message payloads: an EventArgs holding three long ids that all start at zero, and
 * a client type enum.
 */
using System;
namespace Zenterix.MessageBus.CmdAudio {
  public class GetDynamicConfig : EventArgs {
    public long lTid { get; set; } = 0;
    public long lSid { get; set; } = 0;
    public long lUid { get; set; } = 0;
  }
  public enum HyAudioClientType {
    TeamVoice=0,  //频道组队语音 joinroom 的方式传 
    SecondMaixu=1,  //小鱼时代 lid传双色麦的id 通知biz使用第二个频道的麦序
  }
}
