/*
 * Defaults to a resolution of 1920*1080, which is 2,073,600, and a frame limit of 30.
 */
namespace Zenterix.AppletLiveProxy.MiniProgram.Ui
{
    public class RpcResolutionFpsLimit
    {
        public double Resolution { get; set; } = 1920*1080;
        public int FpsLimit { get; set; } = 30;
    }
}
