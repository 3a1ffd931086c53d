namespace ZENROLIX.LocalUI
{
    // The client's image radio (icons for the selected and unselected states) under the IM's name.
    public class ImageTextRadio : Zenterix.SettingModel.Ui.ImageTextRadio
    {
    }
}
