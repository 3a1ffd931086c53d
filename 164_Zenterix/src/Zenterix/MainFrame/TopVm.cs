/*
 * Data context for TopWindow: a command that does nothing, newly built on every read.
 */
using BelvaTra.UI;

namespace Zenterix.MainFrame
{
    public class TopVm : ViewModelBase
    {
        public DelegateCommand AltDoNothingCommand
        {
            get
            {
                return new DelegateCommand((obj) =>
                {

                });
            }
        }
    }
}
