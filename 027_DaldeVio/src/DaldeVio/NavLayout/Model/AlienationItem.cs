/*
 * JCE-serialisable settings made of a per-key map of items, where each item holds an open flag and
 * a date string. Fields are read as optional tags (0 and 1 for an item, 0 for the map), so absent
 * tags leave the defaults in place: open true, date empty and an empty map.
 */
using System.Collections.Generic;
using Wup.Jce;


namespace DaldeVio.NavLayout.Model
{
    public class AlienationItem : JceStruct
    {
        public bool IsOpen { get; set; } = true;
        public string CurDate = "";

        public override void ReadFrom(JceInputStream ins)
        {
            // The current value is passed as the fallback, so it is kept when tag 0 is missing.
            IsOpen = ins.Read(IsOpen, 0, false);
            CurDate = ins.Read(CurDate, 1, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(IsOpen, 0);
            ous.Write(CurDate, 1, true);
        }
    }


    public class AlienationConfig : JceStruct
    {
        public Dictionary<int, AlienationItem> TagAlienationMap { get; set; } = new Dictionary<int, AlienationItem>();

        public override void ReadFrom(JceInputStream ins)
        {
            TagAlienationMap = ins.Read(TagAlienationMap, 0, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(TagAlienationMap, 0);
        }
    }
}
