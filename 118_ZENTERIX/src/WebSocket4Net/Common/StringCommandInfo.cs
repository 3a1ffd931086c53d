using System;
namespace WebSocket4Net.Common
{
    /// <summary>
    /// string command base class which used to parse buffer to command
    /// </summary>
    public class StringCommandInfo : CommandInfo<string>
    {
        public StringCommandInfo(string key, string data, string[] parameters)
			: base(key, data)
		{
			// Parameters is stored as given; a null array makes GetFirstParam and the indexer
			// throw NullReferenceException.
			Parameters = parameters;
		}
        /// <summary>
        /// Gets the parameters of the command.
        /// </summary>
        public string[] Parameters { get; private set; }
        /// <summary>
        /// Gets the first param.
        /// </summary>
        public string GetFirstParam()
        {
            // With no parameters the result is string.Empty, never null.
            if (Parameters.Length > 0)
                return Parameters[0];
            else
                return string.Empty;
        }
        /// <summary>
        /// Gets the <see cref="System.String"/> with the specified index.
        /// </summary>
        public string this[int index]
        {
            // There is no bounds check, so an index outside Parameters throws
            // IndexOutOfRangeException.
            get { return Parameters[index]; }
        }
    }
}
