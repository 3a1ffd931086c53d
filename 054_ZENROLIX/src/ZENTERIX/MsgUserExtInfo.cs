/*
 * Carries six blobs of bytes, each kept as a List<byte>, that travel as Jce fields under tags 0 to
 * 5. The class does not interpret their contents. WriteTo and ReadFrom pass each list through
 * under its own tag in the same order, and Display prints each byte list by its property name.
 * None of the properties has an initializer, so all six start out null.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class MsgUserExtInfo : JceStruct
    {
        public List<byte> tNobleData { get; set; }

        public List<byte> tBadgeData { get; set; }

        public List<byte> tAccompanyData { get; set; }

        public List<byte> tWelfareData { get; set; }

        public List<byte> tNewAccompanyData { get; set; }

        public List<byte> tGroupData { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(tNobleData, 0);
            _os.Write(tBadgeData, 1);
            _os.Write(tAccompanyData, 2);
            _os.Write(tWelfareData, 3);
            _os.Write(tNewAccompanyData, 4);
            _os.Write(tGroupData, 5);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // The generic Read returns object, which is why the result is cast. The current list,
            // which may be null, is passed in as the value kept when the tag is absent.
            tNobleData = (List<byte>)_is.Read<List<byte>>(tNobleData, 0, false);
            tBadgeData = (List<byte>)_is.Read<List<byte>>(tBadgeData, 1, false);
            tAccompanyData = (List<byte>)_is.Read<List<byte>>(tAccompanyData, 2, false);
            tWelfareData = (List<byte>)_is.Read<List<byte>>(tWelfareData, 3, false);
            tNewAccompanyData = (List<byte>)_is.Read<List<byte>>(tNewAccompanyData, 4, false);
            tGroupData = (List<byte>)_is.Read<List<byte>>(tGroupData, 5, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer displayer = new JceDisplayer(_os, _level);
            displayer.Display<byte>(tNobleData, "tNobleData");
            displayer.Display<byte>(tBadgeData, "tBadgeData");
            displayer.Display<byte>(tAccompanyData, "tAccompanyData");
            displayer.Display<byte>(tWelfareData, "tWelfareData");
            displayer.Display<byte>(tNewAccompanyData, "tNewAccompanyData");
            displayer.Display<byte>(tGroupData, "tGroupData");
        }
    }
}
