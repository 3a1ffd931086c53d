using Wup.Jce;

namespace SharedLiveRoomPopupMsg
{
    /// <summary>
    /// The live room's order to hide its popup of type eType, which SeldaNoProxyService passes to the
    /// ad helper. Its tags are not in the code; eType is taken as tag 0.
    /// </summary>
    public class PopupHide : JceStruct
    {
        public PopupType eType { get; set; } = PopupType.kNone;

        public override void ReadFrom(JceInputStream _is)
        {
            eType = (PopupType)_is.Read((int)eType, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((int)eType, 0);
        }
    }

    /// <summary>The popup an ad view model shows; none of its fields is read here.</summary>
    public class PopupInfo : JceStruct
    {
        public override void ReadFrom(JceInputStream _is)
        {
        }

        public override void WriteTo(JceOutputStream _os)
        {
        }
    }
}
