/*
 * Defines three JCE message structs: a category with an id and a name, a class name, and a
 * watch-entry message with a flag, a byte list and a long id. Each ReadFrom reads the same tag
 * numbers that its WriteTo writes, starting at 0. Every tag is read as optional, with the current
 * property value passed as the fallback.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.SolvoVo
{
    /// <summary>
    /// UPWork模块
    /// </summary>
    public partial class EnterCategory : JceStruct
    {
        /// <summary>
        /// 分类ID
        /// </summary>
        public int CategoryId { get; set; }

        /// <summary>
        /// 分类名称
        /// </summary>
        public string CategoryName { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            CategoryId = _is.Read(CategoryId, 0, false);
            // CategoryName keeps its initial empty string if tag 1 is absent from the stream.
            CategoryName = _is.Read(CategoryName, 1, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(CategoryId, 0);
            _os.Write(CategoryName, 1, true);
        }
    }
    public partial class EnterClass : JceStruct
    {
        /// <summary>
        /// 班级名称
        /// </summary>
        public string sClassName { get; set; } = "";

        public override void ReadFrom(JceInputStream _is)
        {
            sClassName = _is.Read(sClassName, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(sClassName, 0, true);
        }
    }

    public partial class EnterWatchEx : JceStruct
    {
        public bool bEnter { get; set; }
        public List<byte> vData { get; set; }
        public long lPid { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            bEnter = _is.Read(bEnter, 0, false);
            vData = (List<byte>)(object)_is.Read<List<byte>>(vData, 1, false);
            lPid = _is.Read(lPid, 2, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // Tags 0 to 2 here must match the numbers read in ReadFrom above; renumbering only one
            // side breaks round trips.
            _os.Write(bEnter, 0);
            _os.Write(vData, 1);
            _os.Write(lPid, 2);
        }
    }
}
