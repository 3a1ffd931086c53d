using System;

namespace ZENROLIX
{
    /// <summary>
    /// The command of BelvaTra.UI under the name the IM's view models use.
    /// </summary>
    public class DelegateCommand : BelvaTra.UI.DelegateCommand
    {
        public DelegateCommand(Action<object> execute, Func<object, bool> canExecute = null) : base(execute, canExecute)
        {
        }
    }
}
