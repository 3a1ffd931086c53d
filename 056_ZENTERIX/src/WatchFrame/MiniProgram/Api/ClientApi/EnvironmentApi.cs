/*
 * Returns the extension's version type from its ExtMain version details to the calling script.
 */
using Zenterix.WatchFrame.MiniProgram.Api.Model;

namespace Zenterix.WatchFrame.MiniProgram.Api.ClientApi
{
    class EnvironmentApi : ClientBaseApi
    {
        public void getVersionType(ApiProperty apiProperty)
        {
            OnExecuteFinish(apiProperty, apiProperty.ExtMain.extVersionDetail.extVersionType);
        }
    }
}
