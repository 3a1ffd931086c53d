/*
 * A fieldless message whose type alone asks for a page refresh.
 */
namespace Zenterix.MessageBus.CmdPage
{
    public class Refresh
    {
        /// <summary>
        /// 刷新当前页面
        /// </summary>
        public Refresh()
        {

        }
    }
}
