using WebSocket4Net.Protocol;
namespace WebSocket4Net.Command
{
	/// <summary>
	/// Handles Text message from the server
	/// </summary>
	public class Text : WebSocketCommandBase
	{
		/// <summary>
		/// Executes the command.
		/// </summary>
		/// <param name="session">The session.</param>
		/// <param name="commandInfo">The command info.</param>
		public override void ExecuteCommand(WebSocket session, WebSocketCommandInfo commandInfo)
		{
            // Handlers receive the frame's text as a string.
            session.FireMessageReceived(commandInfo.Text);
		}
		/// <summary>
		/// Gets the name.
		/// </summary>
		public override string Name
		{
			// 1 is the WebSocket text-frame opcode.
			get { return 1.ToString(); }
		}
	}
}
