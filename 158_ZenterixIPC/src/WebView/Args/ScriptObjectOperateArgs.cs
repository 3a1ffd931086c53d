/*
 * Jce-serializable request to create or delete a named script object, with a flag reporting
 * whether the operation succeeded. Tags 0 to 2 hold the create flag, the name and the success
 * flag, and all three are required when read.
 */
using Wup.Jce;

namespace Zenterix.IPC.WebView.Args
{
    public class ScriptObjectOperateArgs : JceStruct
    {
        public bool IsCreateObject { get; set; }
        public string ObjectName { get; set; }
        public bool OperateSuccess { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(IsCreateObject, 0);
            _os.Write(ObjectName, 1, false);
            _os.Write(OperateSuccess, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            IsCreateObject = _is.Read(IsCreateObject, 0, true);
            ObjectName = _is.Read(ObjectName, 1, true);
            OperateSuccess = _is.Read(OperateSuccess, 2, true);
        }

        /// <summary>
        /// The factories leave OperateSuccess false; it is still written at tag 2, so every request
        /// carries it.
        /// </summary>
        public static ScriptObjectOperateArgs CreateObject(string objectName)
        {
            return new ScriptObjectOperateArgs
            {
                IsCreateObject = true,
                ObjectName = objectName
            };
        }

        public static ScriptObjectOperateArgs DeleteObject(string objectName)
        {
            return new ScriptObjectOperateArgs
            {
                IsCreateObject = false,
                ObjectName = objectName
            };
        }
    }
}
