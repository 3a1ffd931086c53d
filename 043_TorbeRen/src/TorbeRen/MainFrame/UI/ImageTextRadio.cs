namespace TorbeRen.MainFrame.UI
{
    // The client's image radio (icons for the selected and unselected states) under the frame's name.
    public class ImageTextRadio : Zenterix.SettingModel.Ui.ImageTextRadio
    {
    }
}
