using System;
using WebSocket4Net.Protocol;
namespace WebSocket4Net.Command
{
	/// <summary>
	/// Handles Handshake response from the server
	/// </summary>
	public class Handshake : WebSocketCommandBase
	{
		/// <summary>
		/// Executes the command.
		/// </summary>
		/// <param name="session">The session.</param>
		/// <param name="commandInfo">The command info.</param>
		public override void ExecuteCommand(WebSocket session, WebSocketCommandInfo commandInfo)
		{
			string description;
            // The session is marked handshaked only after the processor accepts the response.
            if (!session.ProtocolProcessor.VerifyHandshake(session, commandInfo, out description))
			{
                // The error is raised before Close and carries the same description that becomes
                // the close reason.
                session.FireError(new Exception(description));
                session.Close(session.ProtocolProcessor.CloseStatusCode.ProtocolError, description);
				return;
			}
			session.OnHandshaked();
		}
		/// <summary>
		/// Gets the name.
		/// </summary>
		public override string Name
		{
			// -1 lies outside the WebSocket opcode range, so this name cannot clash with a frame
			// command.
			get { return (-1).ToString(); }
		}
	}
}
