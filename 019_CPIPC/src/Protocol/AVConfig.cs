/*
 * Jce struct wrapping a list of ConfigPair at tag 0. The list is optional on read and starts null,
 * so a config read without tag 0 can leave configs null; Display prints the entries under the name
 * configs.
 */
using System.Collections.Generic;
using System.Text;

namespace CP.IPC.Protocol
{
    public sealed class AVConfig : Wup.Jce.JceStruct
    {
        public List<ConfigPair> configs { get; set; }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write((object)this.configs, 0);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.configs = _is.Read<List<ConfigPair>>(this.configs, 0, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            new Wup.Jce.JceDisplayer(_os, _level).Display<ConfigPair>(this.configs, "configs");
        }
    }
}
