/*
 * One JCE struct of four optional fields under tags 0–3, with the scene type carried on the wire
 * as an int.
 */
using Wup.Jce;

namespace PriviZa.Face
{
    public class FaceAdvertiseReqInfo : JceStruct
    {
        /// <summary>
        /// 频道游戏ID
        /// </summary>
        public int GameId { get; set; }

        /// <summary>
        /// 拉取表情广告场景类型
        /// </summary>
        public EFaceAdSceneType SceneType { get; set; }

        /// <summary>
        /// 频道游戏名称
        /// </summary>
        public string GameName { get; set; } = "";

        /// <summary>
        /// 是否需要展示表情广告
        /// </summary>
        public bool IsNeedShowFace { get; set; } = true;

        public override void ReadFrom(JceInputStream ins)
        {
            GameId = ins.Read(GameId, 0, false);
            // The enum is cast to int for the read default and cast back afterwards. C# accepts
            // any int in that cast, so values outside EFaceAdSceneType's named members come
            // through unchanged.
            SceneType = (EFaceAdSceneType)ins.Read((int)SceneType, 1, false);
            GameName = ins.Read(GameName, 2, false);
            IsNeedShowFace = ins.Read(IsNeedShowFace, 3, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(GameId, 0);
            ous.Write((int)SceneType, 1);
            ous.Write(GameName, 2, true);
            ous.Write(IsNeedShowFace, 3);
        }
    }
}
