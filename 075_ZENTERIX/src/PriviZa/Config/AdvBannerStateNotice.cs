/*
 * Holds whether a top banner is shown and its height, serialized with JCE under tags 0 and 1.
 * ReadFrom passes the current values, so fields absent from the input keep their defaults of false
 * and 64.
 */
using Wup.Jce;

namespace PriviZa.Config
{
    public class AdvBannerStateNotice : JceStruct
    {
        public bool IsTopShow = false;                // 是否在顶部展示
        public int iTopShowHeight = 64;               // 顶部Banner展示高度，
        /**
     * 读取类中的元素
     *
     * @param ins JceInputStream
     */
        public override void ReadFrom(JceInputStream ins)
        {
            IsTopShow = ins.Read(IsTopShow, 0, false);
            iTopShowHeight = ins.Read(iTopShowHeight, 1, false);
        }


        /**
         * 将类中的元素序列化，并传入相应的序列化类中
         *
         * @param ous JceOutputStream
         */
        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(IsTopShow, 0);
            ous.Write(iTopShowHeight, 1);
        }
    }
}
