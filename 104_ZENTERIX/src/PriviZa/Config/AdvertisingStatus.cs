/*
 * Defines three Jce structs. AdvertiseBWLists maps an int key to lists of AdvBWList entries, each
 * entry holding two ints and a list of id strings. AdvBannerStateNotice carries a top-show flag
 * and a height. Each type reads and writes its fields at tags counting up from 0.
 */
using System;
using Wup.Jce;

namespace PriviZa.Config
{
    public class AdvertiseBWLists : JceStruct
    {
        /// <summary>
        /// Starts null, and ReadFrom keeps that null when tag 0 is absent.
        /// </summary>
        public System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<AdvBWList>> BwLists { get; set; }


 
        #region Serializable
        public override void ReadFrom(JceInputStream ins)
        {
            BwLists =(System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<AdvBWList>>) ins.Read<System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<AdvBWList>>>(BwLists, 0, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            // The IDictionary cast selects the map overload of Write.
            ous.Write((System.Collections.IDictionary)BwLists, 0);
        }

        #endregion
    }

    public class AdvBWList : JceStruct
    {
        public int iDemision { get; set; }
        public int iType { get; set; }
        public System.Collections.Generic.List<string> vIds { get; set; }


 
        #region Serializable
        public override void ReadFrom(JceInputStream ins)
        {
            iDemision = ins.Read(iDemision, 0, false);
            iType = ins.Read(iType, 1, false);
            vIds = (System.Collections.Generic.List<string>) ins.Read<System.Collections.Generic.List<string>>(vIds, 2, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(iDemision, 0);
            ous.Write(iType, 1);
            // The object cast selects the general overload for the id list, which starts null.
            ous.Write((object)vIds, 2);
        }

        #endregion
    }

    public class AdvBannerStateNotice : JceStruct
    {
        /// <summary>
        /// These are public fields rather than properties; iTopShowHeight starts at 64 and keeps
        /// that value when tag 1 is missing on read.
        /// </summary>
        public bool IsTopShow;
        public int iTopShowHeight = 64;

        #region Serializable
        public override void ReadFrom(JceInputStream ins)
        {
            IsTopShow = ins.Read(IsTopShow, 0, false);
            iTopShowHeight = ins.Read(iTopShowHeight, 1, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(IsTopShow, 0);
            ous.Write(iTopShowHeight, 1);
        }

        #endregion
    }
}
