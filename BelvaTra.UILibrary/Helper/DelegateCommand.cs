using System;

namespace BelvaTra.UILibrary.Helper
{
    /// <summary>
    /// The command of BelvaTra.UI under the name this library's callers use.
    /// </summary>
    public class DelegateCommand : BelvaTra.UI.DelegateCommand
    {
        public DelegateCommand(Action<object> execute) : base(execute)
        {
        }
    }
}
