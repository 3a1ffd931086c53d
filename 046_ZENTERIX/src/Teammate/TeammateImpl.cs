/*
 * Component entry that builds this module's UI on request. One overload adds a single reused entry
 * control to a given collection. The other adds the team panel once, and only for the key
 * "teampannel".
 */
using Zenterix.Teammate;
using System.Windows.Controls;

namespace Zenterix.Teammate
{
    public class TeammateImpl : Component.IZenterixComponent
    {
        public static Component.IZenterixComponent CreateInstance()
        {
            return new TeammateImpl();
        }

        public override void Start()
        {
        }

        public override void Stop()
        {
        }

        public override void CreateUIElement(UIElementCollection parent)
        {
            if (parent == null)
            {
                return;
            }
            if (_entryCtrl == null)
            {
                _entryCtrl = new Teammate.EntryConctrol();
            }

            parent.Add(_entryCtrl);
        }

        /// <summary>
        /// Any other key adds nothing, and after the first creation the panel is not added again.
        /// Exceptions, such as one from a null parent, are swallowed.
        /// </summary>
        public override void CreateUIElement(UIElementCollection parent, string sKey)
        {
            try
            {
                if (sKey == "teampannel")
                {
                    if (_teamLayout == null)
                    {
                        _teamLayout = new TeamPanelLayout();
                        parent.Add(_teamLayout);
                    }
                }
            }
            catch { }
        }

        private EntryConctrol _entryCtrl;
        private TeamPanelLayout _teamLayout;
    }
}
