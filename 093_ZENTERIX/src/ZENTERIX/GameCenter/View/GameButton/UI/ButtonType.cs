/*
 * Members are lowercase; normal is 0, so an unset value is normal.
 */
namespace Zenterix.GameCenter.View.GameButton.UI
{
    public enum ButtonType
    {
        //普通
        normal = 0,
        //下载
        download = 1,
        hoverDownload = 2
    }
}
