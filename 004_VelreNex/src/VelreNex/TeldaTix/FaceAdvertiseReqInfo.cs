/*
 * Jce request naming a game by id and name, plus an ad scene. SceneType is written as an int at
 * tag 1 and cast back on read, and missing tags keep the current values.
 */
using Wup.Jce;

namespace VelreNex.TeldaTix
{
    public class FaceAdvertiseReqInfo : JceStruct
    {
        public int GameId { get; set; }

        public EFaceAdSceneType SceneType { get; set; }

        public string GameName { get; set; } = "";

        public override void ReadFrom(JceInputStream ins)
        {
            GameId = ins.Read(GameId, 0, false);
            SceneType = (EFaceAdSceneType)ins.Read((int)SceneType, 1, false);
            GameName = ins.Read(GameName, 2, false);
        }
        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(GameId, 0);
            ous.Write((int)SceneType, 1);
            ous.Write(GameName, 2);
        }
    }
}
