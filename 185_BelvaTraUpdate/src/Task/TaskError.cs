/*
 * Describes a step failure with a type, a message and an arbitrary detail object. Instances are
 * created only through NewError, since the constructor is private.
 */
using System;

namespace BelvaTra.Update.Task
{
    public class TaskError
    {
        public ErrorType Type
        {
            get;
            set;
        }

        public string Message
        {
            get;
            set;
        }

        public object ExtraDetail
        {
            get;
            set;
        }

        /// <summary>
        /// True only for the NoError type; StepGroupTask logs any other type once the chain
        /// unwinds.
        /// </summary>
        public bool NoError => Type == ErrorType.NoError;

        private TaskError()
        {
        }

        public static TaskError NewError(ErrorType errorType, string message = "", object extraDetail = null)
        {
            return new TaskError
            {
                Type = errorType,
                Message = message,
                ExtraDetail = extraDetail
            };
        }

        public override string ToString()
        {
            return $"type=>{Type}, message=>{Message}, detail=>{ExtraDetail}";
        }
    }
}
