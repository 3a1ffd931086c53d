using System;
using System.Collections.Generic;
using BelvaTra.UI;

namespace Zenterix.ExtraBoxs.Module.TVView.ViewModel
{
    public partial class TVViewModel : ViewModelBase
    {
        private static TVViewModel _instance;
        public static TVViewModel Instance()
        {
            if (_instance == null)
            {
                _instance = new TVViewModel();
            }
            return _instance;
        }

        internal void SetBusData(Dictionary<string, object> cfg)
        {
        }
    }
}
