/*
 * Defines Jce structs for window and page signals, each holding a single field under tag 0. Every
 * ReadFrom reads that tag as optional with the current value as fallback, and the matching WriteTo
 * writes it back under the same tag.
 */
using VelreNex;
using Wup.Jce;
using Newtonsoft.Json;
using System.IO.MemoryMappedFiles;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;

namespace VelreNex.SolvoVo
{
    public class RefreshPage : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
            iCode = _is.Read(iCode, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iCode, 0);
        }

        public int iCode { get; set; }
    }

    public class ShowMainWindow : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
            bShow = _is.Read(bShow, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bShow, 0);
        }

        /// <summary>
        /// bShow starts true, so a ShowMainWindow read from a stream without tag 0 still asks to
        /// show. ShowViewMgr's bShow defaults to false in the same case.
        /// </summary>
        public bool bShow { get; set; } = true;
    }

    public class ShowViewMgr : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
            bShow = _is.Read(bShow, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bShow, 0);
        }

        public bool bShow { get; set; }
    }

    public class UpdateMainBackgroup : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
            iCode = _is.Read(iCode, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iCode, 0);
        }

        public int iCode { get; set; }
    }

    public class SetMainWindowState : JceStruct
    {
        /// <summary>
        /// State is a plain int with no range check; any value read from tag 0 is kept as is.
        /// </summary>
        public int  State { get; set; }
        /// <summary>
        /// This struct declares WriteTo before ReadFrom. The order of declaration has no effect;
        /// what matters is that both use tag 0 for State.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(State, 0);         
        }
        public override void ReadFrom(JceInputStream _is)
        {
            State = _is.Read(State, 0, false);
        }
    }
}
