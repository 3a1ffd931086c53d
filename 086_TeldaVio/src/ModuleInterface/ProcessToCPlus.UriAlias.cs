namespace ModuleInterface
{
    /// <summary>
    /// The anchor page (117) and the jiaoyou anchor view name the protocol id at tag 0 iUri.
    /// </summary>
    public sealed partial class ProcessToCPlus
    {
        public int iUri
        {
            get => iProtocolId;
            set => iProtocolId = value;
        }
    }
}
