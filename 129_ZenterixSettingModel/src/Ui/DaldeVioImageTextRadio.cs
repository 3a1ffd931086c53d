extern alias daldevio;

namespace Zenterix.SettingModel.Ui
{
    // The XAML here names ImageTextRadio in this assembly; its file is built in 096 (whose own XAML needs it
    // there, and which 041 and 171 reference), so this part takes it by deriving, as 168 does.
    public class ImageTextRadio : daldevio::Zenterix.SettingModel.Ui.ImageTextRadio
    {
    }
}
