/*
 * Abstract base that implements ICommand for WebSocket sessions, leaving ExecuteCommand and Name
 * for each command subclass to supply.
 */
using WebSocket4Net.Common;
namespace WebSocket4Net.Command
{
    public abstract class WebSocketCommandBase : ICommand<WebSocket, WebSocketCommandInfo>
    {
        #region ICommand<WebSocket,WebSocketCommandInfo> Members

        public abstract void ExecuteCommand(WebSocket session, WebSocketCommandInfo commandInfo);

        public abstract string Name
        {
            get;
        }

        #endregion
    }
}
