namespace WebSocket4Net.Command
{
	/// <summary>
	/// Handles Close message from the server
	/// </summary>
	public class Close : WebSocketCommandBase
	{
		/// <summary>
		/// Executes the command.
		/// </summary>
		/// <param name="session">The session.</param>
		/// <param name="commandInfo">The command info.</param>
		public override void ExecuteCommand(WebSocket session, WebSocketCommandInfo commandInfo)
		{
			// already closing, close without handshake
            if (session.StateCode == 2)
            {
                session.CloseWithoutHandshake();
                return;
            }
            var closeStatusCode = commandInfo.CloseStatusCode;
			// Zero or negative codes are swapped for the processor's no-status value, so Close is
			// never called with them.
			if (closeStatusCode <= 0)
			{
                closeStatusCode = session.ProtocolProcessor.CloseStatusCode.NoStatusCode;
			}
            // The received reason text is passed back along with the code.
            session.Close(closeStatusCode, commandInfo.Text);
		}
		/// <summary>
		/// Gets the name.
		/// </summary>
		public override string Name
		{
			// 8 is the WebSocket close-frame opcode.
			get { return 8.ToString(); }
		}
	}
}
