using System;
namespace WebSocket4Net.Command
{
	/// <summary>
	/// Handles Ping message from the server
	/// </summary>
	public class Ping : WebSocketCommandBase
	{
		/// <summary>
		/// Executes the command.
		/// </summary>
		/// <param name="session">The session.</param>
		/// <param name="commandInfo">The command info.</param>
		public override void ExecuteCommand(WebSocket session, WebSocketCommandInfo commandInfo)
		{
			// This is local time, not UTC, so compare LastActiveTime only with DateTime.Now.
			session.LastActiveTime = DateTime.Now;
            // The pong echoes the ping's payload text back.
            session.ProtocolProcessor.SendPong(session, commandInfo.Text);
		}
		/// <summary>
		/// Gets the name.
		/// </summary>
		public override string Name
		{
			// 9 is the WebSocket ping opcode.
			get { return 9.ToString(); }
		}
	}
}
