/*
 * Holds one selectable match entry, with a title, a URL and a selection flag, for data binding.
 * Each setter stores the new value and raises PropertyChanged with that property's name, so bound
 * UI refreshes.
 */
using System.ComponentModel;

namespace ElmeRex.Model
{
  public class MatchModel : INotifyPropertyChanged
  {
    //是否选中了
    private bool _isSelected;
    public bool IsSelected
    {
      get { return _isSelected; }
      set
      {
        _isSelected = value;
        RaisePropertyChanged("IsSelected");
      }
    }
    private string _matchTitle;
    public string MatchTitle
    {
      get { return _matchTitle; }
      set
      {
        _matchTitle = value;
        RaisePropertyChanged("MatchTitle");
      }
    }
    private string _matchUrl;
    public string MatchUrl
    {
      get { return _matchUrl; }
      set
      {
        _matchUrl = value;
        RaisePropertyChanged("MatchUrl");
      }
    }
    public event PropertyChangedEventHandler PropertyChanged;
    private void RaisePropertyChanged(string propertyName)
    {
      // The null check skips raising when no handler is subscribed. Setters notify even when the
      // value has not changed.
      if (PropertyChanged != null)
      {
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
      }
    }
  }
}
