/*
 * User control holding the player area, kept as a lazily created singleton that SetContainer moves
 * between Grid hosts.
 */
namespace NORVETOR.WatchWithChattingComponent.Module.Player
{
    using System;
    using System.Windows.Controls;

    using BelvaTra.Log;
    using BelvaTra.Plugin;
    using BelvaTra.Plugin.Interface;
    using BelvaTra.UI;

    /// <summary>
    /// Interaction logic for PlayerView.xaml
    /// </summary>
    public partial class PlayerView : UserControl
    {
        private static Lazy<PlayerView> lazyInstance =
            new Lazy<PlayerView>(() => { return new PlayerView(); });
        public static PlayerView Instance { get { return lazyInstance.Value; } }

        private IModulePlugin m_playerPlugin = null;
        private System.Windows.FrameworkElement m_playerElement = null;
        private object m_pluginLock = new object();

        public PlayerView()
        {
            InitializeComponent();
        }

        public void SetContainer(Grid gr)
        {
            try
            {
                // A WPF element can have only one parent, so the previous Grid's children are
                // cleared before this view is added to gr; that removes every child of the old
                // Grid, not just this view. Calling again with the same Grid does nothing.
                if (Parent != gr) // 和上次存储的不一样
                {
                    (Parent as Grid)?.Children.Clear();
                    gr.Children.Add(this);
                }
            }
            catch
            {
            }
        }
    }
}
