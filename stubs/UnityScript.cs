// Stand-in for Unity's UnityScript runtime (UnityScript.Lang): the script Array that the
// level lists are kept in.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array : List<object>
	{
		/// <summary>
		/// Read-only here; UnityScript's Array also lets length be set to resize it.
		/// </summary>
		public int length
		{
			get { return Count; }
		}
	}
}
