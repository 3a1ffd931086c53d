/*
 * View model for the top window; its one command does nothing, and each read of the property
 * builds a new command.
 */
using BelvaTra;
using BelvaTra.UI;
using BelvaTra.Tools;
using Wup;

namespace DaldeVio
{
    public class TopVm : ViewModelBase
    {
        public DelegateCommand AltDoNothingCommand
        {
            get
            {
                // 临时用来捕获不会触发的按键信息alt查看技能详情
                return new DelegateCommand((obj) =>
                {
                });
            }
        }
    }
}
