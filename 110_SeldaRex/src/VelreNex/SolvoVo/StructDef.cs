/*
 * Defines three Jce structs for entering a category, a class and a watch. Each one reads and
 * writes its properties at fixed tags counted from 0, and every field is optional on read.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.SolvoVo
{
    public class EnterCategory : JceStruct
    {
        public int CategoryId { get; set; }
        public string CategoryName { get; set; } = "";


        public override void ReadFrom(JceInputStream _is)
        {
            // Tags here must match those in WriteTo, or a round trip would put values into the
            // wrong fields.
            CategoryId = _is.Read(CategoryId, 0, false);
            CategoryName = _is.Read(CategoryName, 1, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(CategoryId, 0);
            _os.Write(CategoryName, 1, false);
        }
    }
}

namespace VelreNex.SolvoVo
{
    public class EnterClass : JceStruct
    {
        public string sClassName { get; set; } = "";


        public override void ReadFrom(JceInputStream _is)
        {
            sClassName = _is.Read(sClassName, 0, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sClassName, 0, false);
        }
    }
}

namespace VelreNex.SolvoVo
{
    public class EnterWatchEx : JceStruct
    {
        public bool bEnter { get; set; }
        public List<byte> vData { get; set; }
        public long lPid { get; set; }



        public override void ReadFrom(JceInputStream _is)
        {
            bEnter = _is.Read(bEnter, 0, false);
            // The reader's result is cast back to List<byte>, which assumes tag 1 holds a byte
            // list.
            vData = (List<byte>)_is.Read(vData, 1, false);
            lPid = _is.Read(lPid, 2, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bEnter, 0);
            _os.Write(vData, 1);
            // lPid goes last at tag 2, matching its read position.
            _os.Write(lPid, 2);
        }
    }
}
