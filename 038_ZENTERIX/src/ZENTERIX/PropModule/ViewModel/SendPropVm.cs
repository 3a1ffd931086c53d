using System;
using System.Collections.Generic;
using BelvaTra.UI;

namespace Zenterix.PropModule.ViewModel
{
    public class SendPropVm : ViewModelBase
    {
        static Lazy<SendPropVm> lazyInstance = new Lazy<SendPropVm>(() => new SendPropVm());
        public static SendPropVm Instance => lazyInstance.Value;
    }
}
