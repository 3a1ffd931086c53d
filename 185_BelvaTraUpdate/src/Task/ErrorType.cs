/*
 * Error codes for update tasks: NoError is zero and the rest count upward in declaration order,
 * starting at 1 for InvalidStep.
 */
namespace BelvaTra.Update.Task
{
    public enum ErrorType
    {
        NoError = 0,
        //当某个步骤未实现时出现该错误
        InvalidStep,

        /// <summary>
        /// Raised by VersionMetadataStep when the context holds no VersionMetadata.
        /// </summary>
        InvalidArgs,

        ConditionFailed,
        
        //目录创建失败
        CreateFailed,
        
        //无法确保该进程为单例，包含多次尝试失败后
        SingletonEventError,
        
        //写独占锁等待超时
        UpdateWaitTimeout
        
    }
}
