/*
 * Data holder for a url string, which is null until set.
 */
namespace Zenterix.WatchFrame.MiniProgram.Api.Model
{
    internal class UploadImageResult
    {
        public string url { get; set; }
    }
}
