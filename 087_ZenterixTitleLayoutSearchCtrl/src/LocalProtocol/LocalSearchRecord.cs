using System.Collections.Generic;
using Wup.Jce;

namespace Zenterix.TitleLayout.SearchCtrl.LocalProtocol
{
    /// <summary>
    /// The search history that XmlFunc keeps as Base64 Jce in LocalSearchRecord.xml, newest first.
    /// </summary>
    public class LocalSearchRecord : JceStruct
    {
        public List<string> vSearch { get; set; } = new List<string>();

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(vSearch, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            vSearch = (List<string>)_is.Read(vSearch, 0, false);
        }
    }
}
