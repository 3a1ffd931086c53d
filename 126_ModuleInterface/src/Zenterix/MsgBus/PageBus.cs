namespace Zenterix.MsgBus
{
    /// <summary>
    /// The "model" pages' jumps: each posts the message its page registers for on the UI dispatcher.
    /// </summary>
    public static partial class DispatcherProxy
    {
        public static void GoToLives(int iGameId, string sGameName)
        {
            BelvaTra.Dispatcher.UIDispatcher.Instance.PostMessage(new UPWork.EnterLives { iGameId = iGameId, sGameName = sGameName });
        }

        public static void GoToClass(string sClassName)
        {
            BelvaTra.Dispatcher.UIDispatcher.Instance.PostMessage(new UPWork.EnterClass { sClassName = sClassName });
        }

        public static void GoToMatch()
        {
            BelvaTra.Dispatcher.UIDispatcher.Instance.PostMessage(new UPWork.EnterMatch());
        }
    }
}

namespace Zenterix.MsgBus.UPWork
{
    public class EnterLives
    {
        public int iGameId { get; set; }
        public string sGameName { get; set; }
    }

    public class EnterClass
    {
        public string sClassName { get; set; }
    }

    /// <summary>
    /// -1 leaves the match page as it is; any other value reloads it.
    /// </summary>
    public class EnterMatch
    {
        public int iLastGameId { get; set; }
    }

    public class EnterSearch
    {
        public string sSearchKey { get; set; }
    }
}
