/*
 * Numbers side-bar entries 1 to 5, and zero, the default value, has no name.
 */
namespace VelreNex.SolvoVo
{
    public enum EPCSideBarType : int
    {
        EPC_SideBar_HomePage = 1,
        EPC_SideBar_Match = 2,
        EPC_SideBar_Hot = 3,
        EPC_SideBar_Video = 4,
        EPC_SideBar_GameCenter = 5,
    }
}
