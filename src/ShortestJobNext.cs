/*
 * Hands the process list to Algorithms, which computes the reported metrics.
 */
using System.Collections.Generic;

namespace Tool
{
	public class ShortestJobNext : Algorithms
	{
		public ShortestJobNext(List<Process> myProcesses) : base(myProcesses) { }
	}
}
