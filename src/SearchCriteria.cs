/*
 * A search switch, initially off, with an empty list of terms.
 */
using System.Collections.Generic;

namespace Kakeibo
{
	public class SearchCriteria
	{
		public bool IsEnabled;

		public List<string> Terms;

		public SearchCriteria()
		{
			IsEnabled = false;
			Terms = new List<string>();
		}
	}
}
