/*
 * Data holders for invitation requests and for the category-to-game lists used when inviting; they
 * carry values only and contain no logic.
 */
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;

namespace Zenterix.Association.Model
{
    #region 邀请房管 子播
    [SuppressMessage("Minor Code Smell", "S101:Types should be named in camel case",
      Justification = "remove")]
    internal class InvitateModel
    {
        /// <summary>
        /// 受邀请用户UID
        /// </summary>
        public long InvitatedUid { get; set; }

        /// <summary>
        /// 邀请方式
        /// </summary>
        public InvitetionMode InvitateMode { get; set; }
    }
    #endregion

    #region 邀请子播 分类 分类子项
    [SuppressMessage("Minor Code Smell", "S101:Types should be named in camel case",
    Justification = "remove")]
    internal class InvitationGameModel
    {
        public int GameId { get; set; }
        public string DisplayName { get; set; } = "";
    }


    [SuppressMessage("Minor Code Smell", "S101:Types should be named in camel case",
    Justification = "remove")]
    internal class InvitationCategoryModel
    {
        public int CateId { get; set; }
        public string DisplayName { get; set; } = "";
        /// <summary>
        /// A public field with no initializer, so it stays null until assigned; as an
        /// ObservableCollection it raises change notifications when items are added or removed.
        /// </summary>
        public ObservableCollection<InvitationGameModel> vGame;
    }
    #endregion
}
