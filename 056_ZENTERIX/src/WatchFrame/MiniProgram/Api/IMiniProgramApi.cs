/*
 * Lifecycle of a single mini program api: initialize with a manager, execute calls, then clean up.
 */
using Zenterix.WatchFrame.MiniProgram.Api.Manager;
using Zenterix.WatchFrame.MiniProgram.Api.Model;

namespace Zenterix.WatchFrame.MiniProgram.Api
{
  internal interface IMiniProgramApi
  {
    bool Initialize(IApiManager apiManager);

    void StartExecute(ApiProperty apiProperty);

    void CleanUp();
  }
}
