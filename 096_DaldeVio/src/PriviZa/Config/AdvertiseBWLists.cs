using Wup.Jce;

namespace PriviZa.Config
{
    /// <summary>
    /// Allow/deny lists grouped under an int key. BwLists has no initializer, so on a fresh
    /// instance it stays null when tag 0 is absent.
    /// </summary>
    public class AdvertiseBWLists : JceStruct
    {
        public System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<AdvBWList>> BwLists { get; set; }



        #region Serializable
        public override void ReadFrom(JceInputStream ins)
        {
            BwLists =(System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<AdvBWList>>) ins.Read<System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<AdvBWList>>>(BwLists, 0, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            // The cast selects the map overload of Write rather than the object one.
            ous.Write((System.Collections.IDictionary)BwLists, 0);
        }

        #endregion
    }
}
