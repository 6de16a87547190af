using System.Collections;
using System.Collections.Generic;

namespace Tool
{
	// This class is special base class for First Come First Serve, Shortest Job Next,
	// Shortest Remaining Time and Round Robin
	public abstract class Algorithms
	{
		/// <summary>
		/// The list is shared with the caller; it is not copied.
		/// </summary>
		public List<Process> myProcesses;
		
		public Algorithms(List<Process> myProcesses)
		{
			this.myProcesses = myProcesses;
		}
		
		// Turn Around Time (TAT)
		// TAT = finishTime - arrivalTime
		public ArrayList turnAroundTime() 
		{
			ArrayList turnAroundTimeList = new ArrayList();
			for (int index = 0; index < myProcesses.Count; index++) 
			{
				Process myProcess = myProcesses[index];
				float myResult = myProcess.finishTime - myProcess.arrivalTime;
				turnAroundTimeList.Add(myResult);
			}
			return turnAroundTimeList;		
		}
		
		// Waiting Time (WT)
		// WT = TAT - time
		public ArrayList waitingTime() 
		{
			ArrayList waitingTimeList = new ArrayList();
			for (int index = 0; index < myProcesses.Count; index++) 
			{
				Process myProcess = myProcesses[index];
				// The full TAT list is rebuilt for every process, so one call does n squared work;
				// that is harmless for at most ten jobs.
				float myResult = (float) this.turnAroundTime()[index] - myProcess.time;
				waitingTimeList.Add(myResult);
			}
			return waitingTimeList;		
		}
		
		// Response Time (RT)
		// RT = startTime - arrivalTime
		// if no startTime => RT = 0 (for shortest remaining Time)
		public ArrayList responseTime() 
		{
			ArrayList responseTimeList = new ArrayList();
			for (int index = 0; index < myProcesses.Count; index++) 
			{
				Process myProcess = myProcesses[index];
				// For shortest remaining Time
				if (myProcess.startTime == -1) 
				{
					responseTimeList.Add(0f);
				}
				else
				{
					float myResult = myProcess.startTime - myProcess.arrivalTime;
					responseTimeList.Add(myResult);
				}
			}
			return responseTimeList;
		}

		// Total System Time 
		// Total Time = finishTime of the last Process
		// (myProcess.count-1) = last Process 
		public float totalTime()
		{
			Process myProcess = myProcesses[myProcesses.Count-1];
			return myProcess.finishTime;		
		}
		
		// THroughput = number processes/ total time
		public float throughput()
		{
			return myProcesses.Count/this.totalTime();
		}
	}
}
