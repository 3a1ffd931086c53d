/*
 * Defines a chainable login step. Procedures can be appended to run in sequence, or started as
 * sub-procedures that pause the current one. Each step holds a LoginSession and reports its end
 * through FinishExecute with a ProcedureResult.
 */
using Zenterix.Login.Procedure.EventHandler;
using Zenterix.Login.Procedure.Result;
using Zenterix.Login.Session;

namespace Zenterix.Login.Procedure
{
    interface ILoginProcedure
    {
        LoginSession LoginSession { get; set; }

        /// <summary>
        /// 初始化Procedure
        /// </summary>
        /// <param name="parentProcedure">从外界通过调用获取AuthCode时，job的父流程，第一个job为null，后面为前面的Job，最后的父流程就是AuthCodeHelper发起的Procedure</param>
        bool Initialize(ILoginProcedure parentProcedure = null);

        /// <summary>
        /// 拼接需要执行的Procedure
        /// </summary>
        void AppendProcedure(ILoginProcedure loginProcedure);

        /// <summary>
        /// 开始一个子流程，当前流程Pause
        /// </summary>
        void StartSubProcedure(ILoginProcedure loginProcedure, ProcedureFinishAction actProcedureFinishAction = null);

        /// <summary>
        /// 执行下一个流程
        /// </summary>
        void ExecuteNext();

        /// <summary>
        /// 启动该流程
        /// </summary>
        void StartProcedure();

        /// <summary>
        /// 流程执行完成
        /// </summary>
        void FinishExecute(ProcedureResult result);

        /// <summary>
        /// StartSubProcedure receives this callback with the finished procedure and its result; the
        /// parameter defaults to null, so a sub-procedure can be started without one.
        /// </summary>
        delegate void ProcedureFinishAction(ILoginProcedure loginProcedure, ProcedureResult procedureResult);
    }
}
