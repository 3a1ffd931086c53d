/*
 * Scenes where a face ad can show, from game-event rooms to the game hall, with 0 meaning no
 * scene.
 */
namespace PriviZa
{
    public enum EFaceAdSceneType {
        EFace_Ad_Scene_None = 0,
        EFace_Ad_Scene_GamePage = 1,     //赛事直播间，用于关注直播间绑定赛事，用于开播的场景
        EFace_Ad_Scene_Event = 2,       //收录节点
        EFace_Ad_Scene_AllLive = 3,      //全部直播界面，用于未登录用户/未开播用户
        EFace_Ad_Scene_HomePage = 4,     //推荐直播间，用于小于设定的添加进入次数
        EFace_Ad_Scene_GameHall = 5,      //游戏大厅进入
    };
}
