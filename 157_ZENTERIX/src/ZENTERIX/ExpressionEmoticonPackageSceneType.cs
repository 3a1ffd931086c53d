/*
 * Scene codes 0 to 3, with Unknown at 0 as the default.
 */
namespace ZENTERIX {
    public enum ExpressionEmoticonPackageSceneType {
        ExpEmoticonSceneType_Unknown = 0,
        ExpEmoticonSceneType_LiveRoom = 1,
        ExpEmoticonSceneType_PrivateMsg = 2,
        ExpEmoticonSceneType_Community = 3
    }
}
