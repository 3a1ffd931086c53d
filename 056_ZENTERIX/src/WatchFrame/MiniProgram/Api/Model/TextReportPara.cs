/*
 * Data holder for one text string, which is null until set.
 */
namespace Zenterix.WatchFrame.MiniProgram.Api.Model
{
    public class TextReportPara
    {
        public string text { get; set; }
    }
}
