namespace Zenterix.TitleLayout.SearchCtrl.Model
{
    // 096's suggestion row and hot word under the names this part's code gives them.
    public class ColorTextModel : DaldeVio.Module.Search.Model.ColorTextModel
    {
    }

    public class HotKeyWithIndex : DaldeVio.Module.Search.Model.HotKeyWithIndex
    {
    }
}
