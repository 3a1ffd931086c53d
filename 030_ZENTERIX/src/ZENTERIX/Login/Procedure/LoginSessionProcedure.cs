/*
 * Runs login steps as a tree of procedures. Each procedure keeps a queue of appended children and
 * a stack of entries currently running. Execute or ExecuteNext takes the next child from the
 * queue, initializes it with this procedure as parent, which shares the LoginSession, and starts
 * it. A child reports back through FinishExecute, which calls the parent's OnExecuteFinish; once
 * the running stack is empty, a null or successful result moves on to the next child, and any
 * other result finishes the parent with that result. Subclasses hook in through OnInitialize,
 * OnExecuteProcedure and OnUnInitialize.
 */
using System.Collections.Generic;
using System.Windows;
using BelvaTra.Log;
using Zenterix.Login.Procedure.Result;
using Zenterix.Login.Session;

namespace Zenterix.Login.Procedure
{
    internal class LoginSessionProcedure : ILoginProcedure
    {
        private enum ProcedureState
        {
            Unknown,
            Initialized,
            Started,
            Finished
        }

        private readonly Queue<ILoginProcedure> _pendingProcedures = new Queue<ILoginProcedure>();

        /// <summary>
        /// Running entries, each paired with an optional finish callback. When a callback is
        /// present, it replaces the normal continue-or-finish step for that entry.
        /// </summary>
        private readonly Stack<KeyValuePair<ILoginProcedure, ILoginProcedure.ProcedureFinishAction>>
            _currentExecutingProcedures =
                new Stack<KeyValuePair<ILoginProcedure, ILoginProcedure.ProcedureFinishAction>>();

        private ProcedureState _procedureState;
        private ILoginProcedure _parentProcedure;
        public LoginSession LoginSession { get; set; }

        /// <summary>
        /// Logs an error when the object is finalized while still Initialized or Started, that is,
        /// initialized but never finished.
        /// </summary>
        ~LoginSessionProcedure()
        {
            if (_procedureState != ProcedureState.Unknown && _procedureState != ProcedureState.Finished)
            {
                Logging.Impl.Error(
                    $"Unexpected Procedure Execute State! state=>{_procedureState}, procedure=>{GetType().Name}");
            }
        }

        public bool Initialize(ILoginProcedure parentProcedure = null)
        {
            // The parent is stored before OnInitialize runs, so a procedure whose initialization
            // fails can still report that failure to this parent through FinishExecute.
            _parentProcedure = parentProcedure;
            if (parentProcedure != null)
            {
                LoginSession = parentProcedure.LoginSession;
            }

            if (OnInitialize())
            {
                _procedureState = ProcedureState.Initialized;
                return true;
            }
            return false;
        }

        protected virtual bool OnInitialize()
        {
            return true;
        }

        protected virtual void OnUnInitialize(ProcedureResult result)
        {
        }

        public void AppendProcedure(ILoginProcedure loginProcedure)
        {
            _pendingProcedures.Enqueue(loginProcedure);
        }

        public void StartSubProcedure(ILoginProcedure loginProcedure, ILoginProcedure.ProcedureFinishAction actProcedureFinish = null)
        {
            _currentExecutingProcedures.Push(new KeyValuePair<ILoginProcedure, ILoginProcedure.ProcedureFinishAction>(loginProcedure, actProcedureFinish));
            ExecuteProcedure(loginProcedure);
        }

        public void Execute()
        {
            ExecuteNext();
        }

        public void ExecuteNext()
        {
            InnerExecuteNext(null);
        }
        
        /// <summary>
        /// Pops the entry for whatever just ran before choosing the next child. With nothing
        /// pending, it finishes this procedure with the given result, or with a NoPendingProcedure
        /// error when there is none, so calling Execute on an empty queue ends as an error.
        /// </summary>
        private void InnerExecuteNext(ProcedureResult result)
        {
            if (_currentExecutingProcedures.Count > 0)
            {
                _currentExecutingProcedures.Pop();
            }

            if (_pendingProcedures.Count == 0)
            {
                var emptyProcedureResult = ProcedureResult.New(FinishReason.Error, InnerErrorParam.New(InnerErrorType.NoPendingProcedure, this));
                FinishExecute(result == null ? emptyProcedureResult : result); // Finish current procedure
                return;
            }

            var nextProcedure = _pendingProcedures.Dequeue();
            _currentExecutingProcedures.Push(new KeyValuePair<ILoginProcedure, ILoginProcedure.ProcedureFinishAction>(nextProcedure, null));
            ExecuteProcedure(nextProcedure);
        }

        public void StartProcedure()
        {
            // Pushes itself first, so the default OnExecuteProcedure, which reports itself
            // finished at once, pops that entry and falls through to the pending children.
            _procedureState = ProcedureState.Started;
            _currentExecutingProcedures.Push(new KeyValuePair<ILoginProcedure, ILoginProcedure.ProcedureFinishAction>(this, null));
            OnExecuteProcedure();
        }
        
        protected virtual void OnExecuteProcedure()
        {
            OnExecuteFinish(this, null);
        }
        
        public virtual void FinishExecute(ProcedureResult result)
        {
            _procedureState = ProcedureState.Finished;
            OnUnInitialize(result);
            var parentProcedure = _parentProcedure as LoginSessionProcedure;
            parentProcedure?.OnExecuteFinish(this, result);
        }

        /// <summary>
        /// Example: children A and B are pending. A finishes with success, its entry is popped and
        /// the stack is empty, so B is taken from the queue and started. Had A failed, this
        /// procedure would finish with A's result and B would never run.
        /// </summary>
        public void OnExecuteFinish(ILoginProcedure loginProcedure, ProcedureResult result)
        {
            if (loginProcedure == null ||
                _currentExecutingProcedures.Count == 0)
            {
                return;
            }

            var topProcedure = _currentExecutingProcedures.Pop();
            // A mismatch is only logged; the popped entry is still handled as the one that
            // finished.
            if (topProcedure.Key != loginProcedure)
            {
                Logging.Impl.Fatal(
                    $"Login Procedure Wrong Execution Order!!!!!!! finishing=>{loginProcedure}, current-executing=>{topProcedure}");
            }

            if (topProcedure.Value != null) // has customized finish process
            {
                topProcedure.Value.Invoke(topProcedure.Key, result);
                return;
            }

            if (_currentExecutingProcedures.Count > 0)
            {
                return;
            }
            
            if (CanContinueExecute(result))
            {
                InnerExecuteNext(result);
            }
            else
            {
                FinishExecute(result);
            }
        }
        
        private bool CanContinueExecute(ProcedureResult result)
        {
            return result == null || result.IsSuccessResult();
        }

        private void ExecuteProcedure(ILoginProcedure nextProcedure)
        {
            if (nextProcedure == null)
            {
                return;
            }

            if (!nextProcedure.Initialize(this))
            {
                nextProcedure.FinishExecute(ProcedureResult.New(FinishReason.Error, InnerErrorParam.New(InnerErrorType.InitializeFailed, nextProcedure)));
                return;
            }
            nextProcedure.StartProcedure();
        }
    }
}
