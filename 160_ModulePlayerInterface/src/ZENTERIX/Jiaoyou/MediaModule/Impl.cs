/*
 * Lazily creates one shared MediaModuleMgr under a lock on the first call, then returns a cached
 * Impl, creating it when none exists yet.
 */
namespace Zenterix.Jiaoyou.MediaModule
{
    public class Impl
    {
        static Impl _impl = null;
        static object obj = new object();
        static MediaModuleMgr _module = null;

        public static Impl CreateInstance()
        {
            lock (obj)
            {
                if (_module == null)
                {
                    _module = new MediaModuleMgr();
                }
            }
            return _impl ?? (_impl = new Impl());
        }
    }
}
