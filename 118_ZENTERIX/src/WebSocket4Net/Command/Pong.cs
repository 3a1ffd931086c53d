using System;
namespace WebSocket4Net.Command
{
	/// <summary>
	/// Handles Pong message from the server
	/// </summary>
	public class Pong : WebSocketCommandBase
	{
		/// <summary>
		/// Executes the command.
		/// </summary>
		/// <param name="session">The session.</param>
		/// <param name="commandInfo">The command info.</param>
		public override void ExecuteCommand(WebSocket session, WebSocketCommandInfo commandInfo)
		{
			// Any pong counts as activity, whatever its payload.
			session.LastActiveTime = DateTime.Now;
            // Only the latest payload is kept; each pong overwrites the one before.
            session.LastPongResponse = commandInfo.Text;
		}
		/// <summary>
		/// Gets the name.
		/// </summary>
		public override string Name
		{
			// 10 is the WebSocket pong opcode.
			get { return 10.ToString(); }
		}
	}
}
