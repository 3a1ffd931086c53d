/*
 * Adds an empty public parameterless constructor to the partial PageImpl class.
 */
using System.Windows;
using Zenterix.ViewFrame.HomePageEx.ViewModel;

namespace Zenterix.ViewFrame.HomePageEx
{
    public partial class PageImpl
    {
       public PageImpl()
        {
        }
    }
}
