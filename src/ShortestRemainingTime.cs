using System.Collections.Generic;

namespace Tool
{
	/// <summary>
	/// Adds no scheduling of its own; this is where a startTime of -1 makes response time 0.
	/// </summary>
	public class ShortestRemainingTime : Algorithms
	{
		/// <summary>
		/// The list is held by reference, so any later change to these Process objects shows in
		/// every metric.
		/// </summary>
		public ShortestRemainingTime(List<Process> myProcesses) : base(myProcesses) { }
	}
}
