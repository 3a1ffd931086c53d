/*
 * A fieldless event; its type alone marks the exit.
 */
namespace Zenterix.MessageBus.CmdPresenter
{
    //主播端正常退出到该事件
    public class PresenterProcessExitEvent
    {
        public PresenterProcessExitEvent()
        {
        }
    }
}
