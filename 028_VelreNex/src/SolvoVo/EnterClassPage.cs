/*
 * Carries a category id at tag 0 that starts at -1, so a decode without that tag leaves -1 in
 * place.
 */
using Wup.Jce;

namespace VelreNex.SolvoVo
{
    public class EnterClassPage : JceStruct
    {
        public int CategoryId { get; set; } = -1;

        // 实现自己的ReadFrom方法，请勿修改
        public override void ReadFrom(JceInputStream ins)
        {
            CategoryId = ins.Read(CategoryId, 0, false);
        }

        // 实现自己的WriteTo方法，请勿修改
        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(CategoryId, 0);
        }
    }
}
