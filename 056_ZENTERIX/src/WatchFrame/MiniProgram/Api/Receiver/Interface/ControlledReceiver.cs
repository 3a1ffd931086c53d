/*
 * Base receiver that lets an optional IReceiverController gate and track handling. The manager
 * asks CanHandleReceived first and then calls HandleReceived, which reports back to the controller
 * only when the subclass says it handled the object.
 */
using Zenterix.WatchFrame.MiniProgram.Api.Receiver.Interface;

namespace Zenterix.WatchFrame.MiniProgram.Api.Receiver.Interface
{
    abstract class ControlledReceiver: IReceiver
    {
        public abstract bool OnHandleReceived(object received);

        private IReceiverController _controller;

        public void SetController(IReceiverController controller)
        {
            _controller = controller;
        }

        public bool CanHandleReceived(object received)
        {
            return (_controller == null || !_controller.IsControlled(this, received)); 
        }

        public void HandleReceived(object received)
        {
            if (OnHandleReceived(received))
            {
                _controller?.UpdateState();
            }
        }
    }
}
