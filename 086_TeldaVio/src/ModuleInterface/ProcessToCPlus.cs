/*
 * Packs a protocol id and a byte list into a Jce struct: WriteTo encodes them under tags 0 and 1,
 * ReadFrom decodes the same tags back into the properties, and Display prints both by name.
 */
using System.Collections.Generic;
using System.Text;
using ModuleInterface;
using Wup.Jce;
namespace ModuleInterface
{
    public sealed partial class ProcessToCPlus : JceStruct
    {
        private int _iProtocolId;

        public int iProtocolId
        {
            get => _iProtocolId;
            set => _iProtocolId = value;
        }


        /// <summary>
        /// Has no initializer, so it is null on a new instance until it is assigned or filled by
        /// ReadFrom.
        /// </summary>
        public List<byte> vData { get; set; }


        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(iProtocolId, 0);
            _os.Write(vData, 1);
        }


        public override void ReadFrom(JceInputStream _is)
        {
            // Each read passes the property's current value and a false flag, so the field is
            // treated as optional.
            iProtocolId = _is.Read(iProtocolId, 0, false);
            vData = (List<byte>)_is.Read<List<byte>>(vData, 1, false);
        }


        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
            jceDisplayer.Display(iProtocolId, "iProtocolId");
            jceDisplayer.Display<byte>(vData, "vData");
        }
    }
}
