/*
 * Associate word kinds, numbered 0 to 3, with EAWT_NONE as the default zero value.
 */
namespace DaldeVio.Module.Search.Model
{
	internal enum EAssociateWordType
	{
		EAWT_NONE,
		EAWT_PRESENTER,
		EAWT_GAME,
		EAWT_CHANNEL
	}
}
