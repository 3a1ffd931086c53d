namespace DaldeVio.Module.History.Model
{
	/// <summary>
	/// Watch is 0, so a default-initialised field selects this tab.
	/// </summary>
	public enum HistoryPageTabType
	{
		Watch,
		Video,
		// HistoryVm's name for the watch tab.
		Live = Watch
	}
}
