/*
 * Offers one lazily created shared instance whose chat, module load and unload methods accept
 * their arguments but do nothing.
 */
using System;
using System.Windows.Controls;

namespace Zenterix.IMEx.JiaoyouOrder
{
    class IMJiaoYouOrderVM
    {
        public static IMJiaoYouOrderVM Instance { get { return lazy.Value; } }

        /// <summary>
        /// Lazy&lt;T&gt; built this way is thread-safe by default, so concurrent first reads of
        /// Instance get the same object.
        /// </summary>
        private static readonly Lazy<IMJiaoYouOrderVM> lazy = new Lazy<IMJiaoYouOrderVM>(() => new IMJiaoYouOrderVM());

        public void toChatSomeBody(long lToChatUid, string sOrderId, int iOrderState)
        {
            //无需处理此逻辑
        }

        public void loadJioaYouModule(Grid grid)
        {
            //无需处理此逻辑
        }
        public void unLoadJiaoYouModule()
        {
            //无需处理此逻辑
        }
    }
}
