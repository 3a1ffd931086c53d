/*
 * Bindable group of game items: a class name, an observable item list that starts empty, and a
 * dividing-line flag that defaults to true.
 */
namespace Zenterix.NaviBar.ViewModel
{
    using Zenterix.NaviBar.LocalProtocal;
    using System.Collections.ObjectModel;
    using System.Diagnostics.CodeAnalysis;

    public class GameClass
    {
        public string sClassName{ get; set; }

        public ObservableCollection<GameItem> vGameItems{ get; set; } = new ObservableCollection<GameItem>();

        public bool bShowDivdingLine { get; set; } = true;
    }
}
