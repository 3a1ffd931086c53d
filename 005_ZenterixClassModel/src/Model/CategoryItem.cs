using System;

namespace Zenterix.ClassModel.Model
{
    /// <summary>
    /// 分类
    /// </summary>
    public class CategoryItem
    {
        /// <summary>
        /// 分类Id
        /// </summary>
        public Int32 iCategoryId { get; set; }


        /// <summary>
        /// 分类名称
        /// </summary>
        public String sCategoryName { get; set; } = "";
    }
}
