/*
 * Defines the show settings stored per integer key and the data for one face ad. FaceAdvItem and
 * FaceAdvConfig are Jce structs. Each field is read and written under the same numbered tag, and
 * read with required set to false, so a missing tag keeps the field's current value. FaceAdvConfig
 * nests FaceAdvItem values in a dictionary under tag 0.
 */
using System.Collections.Generic;
using Zenterix.Advertise.FaceAdvertise;
using Wup.Jce;
using PriviZa;
using static PriviZa.EFaceAdType;
using BelvaTra.UI;

namespace Zenterix.Advertise.Model
{
    /// <summary>
    /// Holds one key's open flag, expiry time and date string. Tags 0, 1 and 2 must stay in step
    /// between ReadFrom and WriteTo.
    /// </summary>
    public class FaceAdvItem : JceStruct
    {
        public bool IsOpen { get; set; } = true;
        public long ExpireTime { get; set; }
        public string CurDate = "";

        public override void ReadFrom(JceInputStream ins)
        {
            IsOpen = ins.Read(IsOpen, 0, false);
            ExpireTime = ins.Read(ExpireTime, 1, false);
            CurDate = ins.Read(CurDate, 2, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(IsOpen, 0);
            ous.Write(ExpireTime, 1);
            ous.Write(CurDate, 2, true);
        }
    }
    public class FaceAdvConfig : JceStruct
    {
        /// <summary>
        /// Starts as an empty dictionary, so a stream without tag 0 leaves it empty rather than
        /// null.
        /// </summary>
        public Dictionary<int, FaceAdvItem> FaceAdvShowConfig { get; set; } = new Dictionary<int, FaceAdvItem>();

        public override void ReadFrom(JceInputStream ins)
        {
            FaceAdvShowConfig = (Dictionary<int, FaceAdvItem>)ins.Read<Dictionary<int, FaceAdvItem>>(FaceAdvShowConfig, 0, false);
        }

        public override void WriteTo(JceOutputStream ous)
        {
            ous.Write(FaceAdvShowConfig, 0);
        }
    }

    /// <summary>
    /// Holds one ad's animation URL, fallback image URL, position and game id, plus a loop flag.
    /// Its properties are plain auto-properties.
    /// </summary>
    public class FaceAdvertiseInfo : ViewModelBase
    {
        public bool IsLoop { get; set; } = false;
        public string FaceAdvUrl { get; set; } = "";
        public string FaceAdvDefaultImgUrl { get; set; } = "";
        public EFaceAdType FaceAdType { get; set; } = EFace_Ad_Type_None;
        public int GameId { get; set; }
    }
}
