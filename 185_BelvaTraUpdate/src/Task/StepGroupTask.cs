/*
 * Runs a list of steps in order by handing each one a continuation that starts the next, so the
 * call stack nests: code a step places after next() runs only once every later step has returned.
 * All steps share one TaskContext, which already holds the task itself, and a step stops the chain
 * simply by not calling next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Logging = BelvaTra.Log.Logging;
using BelvaTra.Update.Task.Step;

namespace BelvaTra.Update.Task
{
    public abstract class StepGroupTask : ITask
    {
        private readonly IList<ITaskStep> _taskSteps = new List<ITaskStep>();
        private readonly TaskContext _taskContext = new TaskContext();

        protected StepGroupTask()
        {
            _taskContext.PutContent(this);
        }

        public void ChainTaskStep(ITaskStep updateTask)
        {
            _taskSteps.Add(updateTask);
        }

        public void PutContent(object content)
        {
            _taskContext.PutContent(content);
        }

        public virtual void StartExecuteTask()
        {
            ExecuteNextStep(_taskContext, null);
        }

        private void ExecuteNextStep(TaskContext taskContext, ITaskStep currentTaskStep)
        {
            try
            {
                // An empty step list is reported as InvalidStep. After the last step, nextStep is
                // null and the chain ends without an error.
                if (!GetNextStep(currentTaskStep, out ITaskStep nextStep))
                {
                    var error = "Invalid Task Step!";
                    Logging.Impl.Error(error);
                    taskContext.RaiseError(ErrorType.InvalidStep, error);
                }
                else if (nextStep != null)
                {
                    nextStep.ExecuteStep(taskContext, () =>
                    {
                        ExecuteNextStep(taskContext, nextStep);
                    });

                    // Checked after this step and every step it chained to have returned, so the
                    // error seen here may come from any later step.
                    if(taskContext != null && taskContext.Error != null && !taskContext.Error.NoError)
                    {
                        Logging.Impl.Error($"Task Execute Result in Error! error=>{ taskContext.Error}");
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception thrown by any nested step is caught by the innermost of these
                // catches and becomes an InvalidStep error.
                var error = $"Execute Step Error! exception=>{ex}";
                Logging.Impl.Exception(error);
                taskContext.RaiseError(ErrorType.InvalidStep, error);
            }
        }

        /// <summary>
        /// Finds the successor by tracking the previous item. For steps A, B, C and current B, the
        /// loop returns C. For current C, the loop ends with prevStep equal to C, so it returns
        /// true with a null step. A step not in the list returns false.
        /// </summary>
        private bool GetNextStep(ITaskStep taskStep, out ITaskStep nextStep)
        {
            if (_taskSteps.Count == 0)
            {
                nextStep = null;
                return false;
            }

            if (taskStep == null)
            {
                nextStep = _taskSteps.First();
                return true;
            }

            ITaskStep prevStep = null;

            foreach (var currentStep in _taskSteps)
            {
                if (taskStep == prevStep)
                {
                    nextStep = currentStep;
                    return true;
                }

                prevStep = currentStep;
            }

            nextStep = null;
            return taskStep == prevStep;
        }

        /// <summary>
        /// 获取Task执行状态
        /// </summary>
        /// <returns></returns>
        public TaskError GetError()
        {
            return _taskContext.Error;
        } 
    }
}
