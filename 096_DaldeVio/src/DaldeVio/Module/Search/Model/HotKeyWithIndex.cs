/*
 * Plain data for one hot keyword: its text, its position in the list, and the word type and ids
 * passed in with it.
 */
namespace DaldeVio.Module.Search.Model
{
    public class HotKeyWithIndex
    {
        public string HotKey { get; set; } = "";
        public int Index { get; set; } = 0;
        public int iWordType { get; set; } = 0;             //  用于判断该关键词需要走的点击选项
        public long lId { get; set; } = 0;                        //  各种id和PId
        public long lPid { get; set; } = 0;

    }
}
