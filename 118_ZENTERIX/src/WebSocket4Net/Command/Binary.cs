using WebSocket4Net.Protocol;
namespace WebSocket4Net.Command
{
	/// <summary>
	/// Handles Binary message from the server
	/// </summary>
	public class Binary : WebSocketCommandBase
	{
		/// <summary>
		/// Executes the command.
		/// </summary>
		/// <param name="session">The session.</param>
		/// <param name="commandInfo">The command info.</param>
		public override void ExecuteCommand(WebSocket session, WebSocketCommandInfo commandInfo)
		{			
            // The raw payload bytes go unchanged to the data-received handlers.
            session.FireDataReceived(commandInfo.Data);
		}
		/// <summary>
		/// Gets the name.
		/// </summary>
		public override string Name
		{
			// 2 is the WebSocket opcode for a binary frame, kept here as a decimal string.
			get { return 2.ToString(); }
		}
	}
}
