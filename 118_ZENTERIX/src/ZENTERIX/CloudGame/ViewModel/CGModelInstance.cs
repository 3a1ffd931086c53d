using System.Collections.Generic;
using Zenterix.CloudGame.Interface;

namespace Zenterix.CloudGame.ViewModel
{
    /// <summary>
    /// The room's components: each view model registers here, and one finds another by its full
    /// type name through QueryInterface.
    /// </summary>
    internal class CGModelInstance
    {
        private static readonly CGModelInstance _instance = new CGModelInstance();
        private readonly List<IComponent> _components = new List<IComponent>();

        internal static CGModelInstance Instance
        {
            get { return _instance; }
        }

        internal IReadOnlyList<IComponent> Components
        {
            get { lock (_components) return _components.ToArray(); }
        }

        internal void Register(IComponent component)
        {
            lock (_components)
            {
                if (component != null && !_components.Contains(component))
                    _components.Add(component);
            }
        }

        internal IComponent QueryInterface(string name)
        {
            foreach (var component in Components)
            {
                var found = component.QueryInterface(name);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>A room push, handed to each component.</summary>
        internal void ServerPush(CYLANIA.CommChatRoomNotice notice)
        {
            foreach (var component in Components)
            {
                component.ServerPush(notice);
            }
        }

        internal void BusinessPush(ZENTERIX.ObroNiaClientCommNotice notice)
        {
            foreach (var component in Components)
            {
                component.BusinessPush(notice);
            }
        }
    }
}
