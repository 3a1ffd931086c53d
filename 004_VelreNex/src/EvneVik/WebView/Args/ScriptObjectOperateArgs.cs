/*
 * Carries a request to create or delete a named script object and a success flag for the outcome,
 * as Jce tags 0 to 2, all required on read. The two factory methods set only the operation kind
 * and name, so OperateSuccess starts false until the handler sets it.
 */
using Wup.Jce;

namespace EvneVik.WebView.Args
{
    public class ScriptObjectOperateArgs : JceStruct
    {
        /// <summary>
        /// 是否为创建脚本对象的操作
        /// </summary>
        public bool IsCreateObject { get; set; }

        /// <summary>
        /// 对象名
        /// </summary>
        public string ObjectName { get; set; }

        public bool OperateSuccess { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(IsCreateObject, 0);
            _os.Write(ObjectName, 1, true);
            _os.Write(OperateSuccess, 2);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            IsCreateObject = _is.Read(IsCreateObject, 0, true);
            ObjectName = _is.Read(ObjectName, 1, true);
            OperateSuccess = _is.Read(OperateSuccess, 2, true);
        }

        /// <summary>
        /// Builds a create request with OperateSuccess left false.
        /// </summary>
        public static ScriptObjectOperateArgs CreateObject(string objectName)
        {
            return new ScriptObjectOperateArgs
            {
                IsCreateObject = true,
                ObjectName = objectName,
            };
        }

        /// <summary>
        /// Builds a delete request, with IsCreateObject false and OperateSuccess false.
        /// </summary>
        public static ScriptObjectOperateArgs DeleteObject(string objectName)
        {
            return new ScriptObjectOperateArgs
            {
                IsCreateObject = false,
                ObjectName = objectName,
            };
        }
    }
}
