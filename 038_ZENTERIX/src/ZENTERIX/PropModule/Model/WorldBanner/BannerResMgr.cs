using System;
using System.Collections.Generic;
using BelvaTra.UI;

namespace Zenterix.PropModule.Model.WorldBanner
{
    public class BannerResMgr
    {
        static Lazy<BannerResMgr> lazyInstance = new Lazy<BannerResMgr>(() => new BannerResMgr());
        public static BannerResMgr Instance => lazyInstance.Value;
    }
}
