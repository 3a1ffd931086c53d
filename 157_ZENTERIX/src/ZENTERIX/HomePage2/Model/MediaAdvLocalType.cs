/*
 * Enumerates three kinds numbered from 1, so a default zero matches none.
 */
namespace Zenterix.HomePage2.Model
{
    public enum MediaAdvLocalType
    {

        Normal =1,

        QR_Scan = 2,

        //点击触发二维码加载图片
        QR_ClickScan = 3

      
    }
}
