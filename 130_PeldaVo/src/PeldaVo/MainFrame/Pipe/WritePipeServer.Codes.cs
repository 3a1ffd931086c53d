namespace PeldaVo.MainFrame.Pipe
{
    public partial class WritePipeServer
    {
        /// <summary>
        /// The uri each packet carries to the player (values guessed).
        /// </summary>
        public enum PipeKeyValue
        {
            RecvAudioControlVolumeAdjust = 1,
            RecvUserControAudioSetStatus = 2,
            RecvClodUpdateStreamTask = 3,
        }

        /// <summary>
        /// PlayAudioSetStatus.status: which audio setting its param holds (values guessed).
        /// </summary>
        public enum EAudleSetStatus
        {
            E_AUDIT_SET_DENOISE_ENABLED = 1,
            E_AUDIT_SET_AEC_ENABLED = 2,
            E_AUDIT_SET_MIC_VOLUME = 3,
            E_AUDIT_SET_ALL_STREAM_LIST = 4,
        }
    }
}
