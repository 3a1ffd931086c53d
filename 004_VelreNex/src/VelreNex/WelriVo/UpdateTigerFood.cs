/*
 * Carries one integer change amount as JCE tag 0. The property is declared after the methods,
 * which does not affect the order on the wire.
 */
using Wup.Jce;

namespace VelreNex.WelriVo
{
    /// <summary>
    /// 更新老虎粮数量
    /// 变化量
    /// MM.AppletOnModuleBack.UpdateTigerFood
    /// </summary>
    public class UpdateTigerFood : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
            ChangeCount = _is.Read(ChangeCount, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(ChangeCount, 0);
        }

        public int ChangeCount { get; set; }
    }
}
