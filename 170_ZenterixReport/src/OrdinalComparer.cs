using System.Collections.Generic;

namespace Zenterix.Report
{
	/// <summary>
	/// Compares by character code, independent of culture, so the order is the same on every
	/// machine.
	/// </summary>
	public class OrdinalComparer : IComparer<string>
	{
		public int Compare(string x, string y)
		{
			return string.CompareOrdinal(x, y);
		}
	}
}
