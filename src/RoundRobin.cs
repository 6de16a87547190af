/*
 * Hands the process list to Algorithms, which computes the reported metrics.
 */
using System.Collections.Generic;

namespace Tool
{
	public class RoundRobin : Algorithms
	{
		public RoundRobin(float quantum, List<Process> myProcesses) : base(myProcesses) { }
	}
}
