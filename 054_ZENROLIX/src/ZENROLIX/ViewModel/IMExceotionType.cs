/*
 * IM exception kinds: none, database open failure, or database read failure.
 */
using ZENROLIX.MsgBox;
using ZENROLIX.ViewModel;

namespace ZENROLIX.ViewModel
{
    public enum IMExceotionType
    {
        /// <summary>
        /// First member, so it is the default value 0.
        /// </summary>
        IMET_NOEXCP,                    //没有异常
        IMET_DBOPENFAILED,              //数据库打开失败      
        IMET_DBREADFAILED               //数据库读取失败
    }
}
