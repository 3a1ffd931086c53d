/*
 * Report display sections indexed 0 to 6, from Game at 0 to Video at 6.
 */
namespace DaldeVio.Module.Search.ViewModel
{
	public enum ReportShowIndex
	{
		Game,
		SummaryPresenter,
		SummaryLive,
		SummaryVideo,
		Presenter,
		Live,
		Video
	}
}
