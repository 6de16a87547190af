/*
 * Passes the process list unchanged to the Algorithms metric calculations.
 */
using System.Collections.Generic;

namespace Tool
{
	public class FirstComeFirstServed : Algorithms
	{
		public FirstComeFirstServed(List<Process> myProcesses) : base(myProcesses) { }
	}
}
