/*
 * Pairs a game id with its name, and the name defaults to empty.
 */
namespace MsgBus.LocalComm
{
    public class CommLives
    {
        public int iGameId { get; set; }
        public string GameName { get; set; } = "";
    }
}
