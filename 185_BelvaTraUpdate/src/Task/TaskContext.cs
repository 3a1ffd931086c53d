/*
 * Stores step inputs and outputs in an untyped list looked up by type, together with the latest
 * raised error.
 */
using BelvaTra.Update.Task;

namespace BelvaTra.Update.Task
{
    public class ContentContainer
    {
        private readonly System.Collections.ArrayList _contents = new System.Collections.ArrayList();

        public void PutContent(object content)
        {
            _contents.Add(content);
        }

        /// <summary>
        /// Returns the first stored object assignable to T, so an earlier entry shadows a later one
        /// of the same type. A missing type yields default(T).
        /// </summary>
        public T GetContent<T>()
        {
            foreach (var element in _contents)
            {
                if (element is T a)
                { 
                    return a;
                }
            }
            return default(T);
        }
    }


    public class TaskContext : ContentContainer
    {
        public TaskError Error
        {
            get;
            private set;
        }

        /// <summary>
        /// Each call replaces any earlier error, so only the last one raised is kept.
        /// </summary>
        public void RaiseError(ErrorType errorType, string message = "", object extraDetail = null)
        {
            Error = TaskError.NewError(errorType, message, extraDetail);
        }
    }
}
