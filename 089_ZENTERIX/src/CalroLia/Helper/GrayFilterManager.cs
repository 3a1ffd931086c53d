using System;

namespace CalroLia.Helper
{
    /// <summary>
    /// Holds whether the welfare views are shown grey (set from the room's GrayFilterNotice) and tells
    /// the open views when it changes.
    /// </summary>
    public class GrayFilterManager
    {
        private static readonly Lazy<GrayFilterManager> Lazy = new(() => new GrayFilterManager());

        public static GrayFilterManager Instance => Lazy.Value;

        private bool _welfareCenterActGrayFilter;

        public event Action<bool> WelfareCenterActGrayFilter;

        public bool GetWelfareCenterActGrayFilter()
        {
            return _welfareCenterActGrayFilter;
        }

        public void SetWelfareCenterActGrayFilter(bool result)
        {
            _welfareCenterActGrayFilter = result;
            WelfareCenterActGrayFilter?.Invoke(result);
        }
    }
}
