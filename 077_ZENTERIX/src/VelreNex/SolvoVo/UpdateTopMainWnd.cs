/*
 * Carries one integer, iFrom, through a Jce stream at tag 0, and reading treats the tag as
 * optional.
 */
namespace VelreNex.SolvoVo

{

    public class UpdateTopMainWnd : Wup.Jce.JceStruct

    {

        public int iFrom { get; set; }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)

        {

            this.iFrom = _is.Read(this.iFrom, 0, false);

        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)

        {

            _os.Write(this.iFrom, 0);

        }

    }

}
