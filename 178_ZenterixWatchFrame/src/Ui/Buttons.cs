using System.Windows;
using System.Windows.Controls;

namespace Zenterix.WatchFrame.Ui
{
    // The frame's XAML names these controls in its own Ui namespace; their looks come from default
    // styles keyed on each type, as the part's other Ui controls do. Other parts hold controls of the
    // same names (168, 121), but referencing them would bring their clashing player structs.
    public class ImageTextRadio : RadioButton
    {
        static ImageTextRadio()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ImageTextRadio), new FrameworkPropertyMetadata(typeof(ImageTextRadio)));
        }
    }

    public class IconCheck : CheckBox
    {
        static IconCheck()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(IconCheck), new FrameworkPropertyMetadata(typeof(IconCheck)));
        }
    }

    public class StreamButton : Button
    {
        static StreamButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(StreamButton), new FrameworkPropertyMetadata(typeof(StreamButton)));
        }
    }

    public class UiButton : Button
    {
        static UiButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(UiButton), new FrameworkPropertyMetadata(typeof(UiButton)));
        }
    }

    public class MoreButton : Button
    {
        static MoreButton()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(MoreButton), new FrameworkPropertyMetadata(typeof(MoreButton)));
        }
    }

    // The co-host thumbnail whose click ToolWindow handles; its Tag holds the co-host's LMPresenterInfo.
    public class LinkMaiPhotoCtrl : Button
    {
        static LinkMaiPhotoCtrl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(LinkMaiPhotoCtrl), new FrameworkPropertyMetadata(typeof(LinkMaiPhotoCtrl)));
        }
    }
}
