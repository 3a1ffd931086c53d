/*
 * Reads and writes one integer, iFrom, as Jce tag 0, and treats that tag as optional when reading.
 */
#pragma warning disable 108
#pragma warning restore 108

namespace VelreNex.SolvoVo
{
    /// <summary>
    /// 前段更新主窗体，目前别处不会用，临时处理任务
    /// </summary>
    public class UpdateTopMainWnd : Wup.Jce.JceStruct
    {
        public int iFrom { get; set; }
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // The false argument marks tag 0 as not required.
            this.iFrom = _is.Read(this.iFrom, 0, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iFrom, 0);
        }

        public UpdateTopMainWnd()
        {
        }

    }
}
