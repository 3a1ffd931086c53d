/*
 * Plain data holder pairing a category's display name with its numeric id.
 */
using System;

namespace Zenterix.ClassPage.Model
{
    public class CategoryItem
    {
        public String sCategoryName { get; set; } = "";

        public int iCategoryId { get; set; }
    }
}
