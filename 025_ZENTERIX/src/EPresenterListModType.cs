/*
 * Presenter list edit: add is 1, remove implicitly 2.
 */
namespace ZENTERIX
{
    public enum EPresenterListModType {
        EPresenterListMode_Add = 1,
        EPresenterListMode_Remove,
    };
}
