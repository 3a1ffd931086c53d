using System.Windows;

namespace Zenterix.CloudGame.Interface
{
    /// <summary>
    /// Finds a room component by its full type name; null when none answers to it.
    /// </summary>
    public delegate IComponent FnQueryInterface(string name);

    /// <summary>
    /// A part of the cloud-game room: found by name, holding a view, and handed the room's pushes
    /// as 088's IPlugin is.
    /// </summary>
    public interface IComponent
    {
        IComponent QueryInterface(string name);

        FrameworkElement GetHostView(object param);

        void ServerPush(CYLANIA.CommChatRoomNotice notice);

        void BusinessPush(ZENTERIX.ObroNiaClientCommNotice notice);
    }
}
