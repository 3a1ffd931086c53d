namespace VelreNex.Applet
{
    using Wup.Jce;

    /// <summary>
    /// Cursor shape the hosted content wants. iCursorType is a public field, not a property.
    /// </summary>
    public class CursorChangedArgs : JceStruct
    {
        public int iCursorType;
        public override void ReadFrom(JceInputStream _is)
        {
            iCursorType = _is.Read(this.iCursorType, 0, false);
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iCursorType, 0);
        }

    }
}
