/*
 * A RadioButton for one association entry that exposes a name, an id and a user count as string
 * dependency properties for its template. The static constructor registers them and sets the
 * default style key to this type, so the control's look comes from a style keyed by AssoItemCtrl.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.Association.Ui
{
    public class AssoItemCtrl : RadioButton
    {
        public static readonly DependencyProperty AssoNameProperty;
        public static readonly DependencyProperty AssoIdProperty;
        public static readonly DependencyProperty UserCountProperty;

        static AssoItemCtrl()
        {
            // All three are strings with null defaults, so an id or count is held as text and is
            // never validated or converted here.
            AssoItemCtrl.AssoNameProperty = DependencyProperty.Register("AssoName", typeof(string), typeof(AssoItemCtrl));
            AssoItemCtrl.AssoIdProperty = DependencyProperty.Register("AssoId", typeof(string), typeof(AssoItemCtrl));
            AssoItemCtrl.UserCountProperty = DependencyProperty.Register("UserCount", typeof(string), typeof(AssoItemCtrl));

            // Without this line the control would fall back to RadioButton's own template and
            // ignore these properties.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(AssoItemCtrl), new FrameworkPropertyMetadata(typeof(AssoItemCtrl)));
        }

        public string AssoName
        {
            get
            {
                return (string)GetValue(AssoItemCtrl.AssoNameProperty);
            }
            set
            {
                SetValue(AssoItemCtrl.AssoNameProperty, value);
            }
        }

        public string AssoId
        {
            get
            {
                return (string)GetValue(AssoItemCtrl.AssoIdProperty);
            }
            set
            {
                SetValue(AssoItemCtrl.AssoIdProperty, value);
            }
        }

        public string UserCount
        {
            get
            {
                return (string)GetValue(AssoItemCtrl.UserCountProperty);
            }
            set
            {
                SetValue(AssoItemCtrl.UserCountProperty, value);
            }
        }
    }
}
