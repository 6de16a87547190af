/*
 * Simulates CPU scheduling on a list of processes and derives per-process timing from the result.
 * Each scheduler subclass does all its work in its constructor: it copies the input list, orders
 * it by arrival and advances a clock, writing startTime and finishTime onto the shared Process
 * objects. The base class turns those fields into turnaround, response and waiting lists, and
 * total sums any such list. Schedulers that count time down restore it from backUpForTime at the
 * end, so the metrics are read after construction and see the original burst.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
namespace Tool
{
    public class Process
    {
        /// <summary>
        /// Burst length; the preemptive schedulers count it down as remaining work and reset it
        /// afterwards.
        /// </summary>
        public float time { get; set; }
        public float arrivalTime { get; set; }
        /// <summary>
        /// Copy of the original burst, used to restore time once a preemptive run has finished.
        /// </summary>
        public float backUpForTime { get; set; }
        public float finishTime { get; set; }
        /// <summary>
        /// -1 marks a process that has not run yet, so only its first slice sets the start.
        /// </summary>
        public float startTime { get; set; } = -1;
        public Process(float _time, float _arrivalTime)
        {
            this.time = _time;
            this.arrivalTime = _arrivalTime;
            this.backUpForTime = this.time;
        }
    }
    public abstract class Algorithms
    {
        public List<Process> myProcesses = new List<Process>();
        public Algorithms(List<Process> _myProcess)
        {
            // A new list, but of the caller's Process objects, so start and finish times written
            // by a scheduler show up through the caller's references too.
            myProcesses = _myProcess.ToList();
        }
        public float totalTime()
        {
            float ans = 0;
            foreach (Process process in myProcesses)
            {
                ans += process.time;
            }
            return ans;
        }
        public float throughput()
        {
            // Processes per unit of summed time; after a constructor has restored the bursts this
            // is count over total burst, e.g. 4 processes with bursts summing to 20 give 0.2.
            return myProcesses.Count / totalTime();
        }
        public float total(ArrayList timeList)
        {
            float ans = 0;
            // Each item is unboxed as float, so the list must hold floats, as the three metric
            // lists below do.
            foreach (float item in timeList)
            {
                ans += item;
            }
            return ans;
        }
        public ArrayList turnAroundTime()
        {
            ArrayList turnAroundTimeList = new ArrayList();
            foreach (Process process in myProcesses)
            {
                // Turnaround is finish minus arrival, e.g. arriving at 2 and finishing at 9 gives
                // 7.
                turnAroundTimeList.Add(process.finishTime - process.arrivalTime);
            }
            return turnAroundTimeList;
        }
        public ArrayList responseTime()
        {
            ArrayList responseTimeList = new ArrayList();
            foreach (Process process in myProcesses)
            {
                responseTimeList.Add(process.startTime - process.arrivalTime);
            }
            return responseTimeList;
        }
        public ArrayList waitingTime()
        {
            ArrayList waitingTimeList = new ArrayList();
            foreach (Process process in myProcesses)
            {
                // Waiting is turnaround minus burst, so it relies on time holding the original
                // burst again: arrival 2, burst 3, finish 9 gives 4.
                waitingTimeList.Add(process.finishTime - process.arrivalTime - process.time);
            }
            return waitingTimeList;
        }
        /// <summary>
        /// Picks the shortest time among the ready processes, then returns the object in cloneList
        /// with that same time and arrival. Enumerating readyProcesses runs its Where query here,
        /// against cloneList as it is now. Returns null if no process in cloneList matches.
        /// </summary>
        public Process minBurstTime(ref IEnumerable<Process> readyProcesses,ref List<Process>cloneList)
        {
            float min = -1;
            float arrivalTime = -1;
            foreach (Process process in readyProcesses)
            {
                    // -1 is the not-yet-set sentinel; the strict comparison keeps the earlier
                    // entry on equal times, and ready order follows the arrival-sorted cloneList,
                    // so the earliest arrival wins a tie.
                    if (min > process.time || min == -1)
                    {
                    min = process.time;
                    arrivalTime = process.arrivalTime;
                }
            }
            foreach (Process process in cloneList)
            {
                if (min == process.time && arrivalTime == process.arrivalTime)
                {
                    return process;
                }
            }
            return null;
        }
    }
    /// <summary>
    /// Non-preemptive, in arrival order: each process runs to completion from the later of the
    /// clock and its arrival. Example: A arrives at 0 with burst 3, B at 5 with burst 2; A runs 0
    /// to 3, the clock jumps to 5 and B runs 5 to 7.
    /// </summary>
    public class FirstComeFirstServed : Algorithms
    {
        public FirstComeFirstServed(List<Process> _myProcess) : base(_myProcess)
        {
            // OrderBy is stable, so processes with equal arrival keep their input order.
            List<Process> cloneList = new List<Process>(myProcesses.OrderBy(process => process.arrivalTime));
            float beginTime = cloneList[0].arrivalTime;
            while (cloneList.Count()!= 0)
            {
                var minarrivalTimeProcess = minarrivalTime(ref cloneList);
                // After an idle gap the clock jumps forward to the next arrival.
                beginTime = Math.Max(beginTime, minarrivalTimeProcess.arrivalTime);
                minarrivalTimeProcess.startTime = beginTime;
                minarrivalTimeProcess.finishTime = beginTime + minarrivalTimeProcess.time;
                beginTime = minarrivalTimeProcess.finishTime;
                cloneList.Remove(minarrivalTimeProcess);
            }
        }
        /// <summary>
        /// Finds the earliest arrival, the first one on a tie, then returns the first process with
        /// that arrival and burst; on the arrival-sorted list this is its head.
        /// </summary>
        private Process minarrivalTime(ref List<Process> cloneList)
        {
            float min = -1;
            float burstTime = -1;

            foreach (Process process in cloneList)
            {
                if (min > process.arrivalTime || min == -1)
                {
                    min = process.arrivalTime;
                    burstTime = process.time;
                }
            } 
            foreach (Process process in cloneList)
            {
                if (min == process.arrivalTime && burstTime== process.time)
                {
                    return process;
                }
            }
            return null;
        }
    }

    /// <summary>
    /// Non-preemptive: each time the clock advances, the shortest burst among arrived processes
    /// runs to completion. Example with arrival and burst A(0,5), B(1,2), C(2,1): A runs 0 to 5,
    /// then C 5 to 6 and B 6 to 8.
    /// </summary>
    public class ShortestJobNext : Algorithms
    {
        public ShortestJobNext(List<Process> _myProcesses) : base(_myProcesses)
        {
            List<Process> cloneList = new List<Process>(myProcesses.OrderBy(process => process.arrivalTime));
            float beginTime = cloneList[0].arrivalTime;
            while (cloneList.Count() > 0)
            {
                // cloneList stays sorted by arrival; when nothing is ready the clock jumps to the
                // next arrival.
                beginTime = Math.Max(beginTime, cloneList[0].arrivalTime);
                // Where is lazy; minBurstTime enumerates it with the current clock before anything
                // is removed.
                var readyProcesses = cloneList.Where(process => process.arrivalTime <= beginTime);
                var nextProcess = minBurstTime(ref readyProcesses,ref cloneList);
                nextProcess.startTime = beginTime;
                nextProcess.finishTime = beginTime + nextProcess.time;
                beginTime = nextProcess.finishTime;
                cloneList.Remove(nextProcess);   
            }
        }
    }

    /// <summary>
    /// Preemptive form of the same choice: the chosen process runs only up to the next arrival,
    /// then the shortest remaining time is chosen again. Example A(0,7), B(2,3): A runs 0 to 2 with
    /// 5 left, B runs 2 to 5, A finishes at 10.
    /// </summary>
    public class ShortestRemainingTime : Algorithms
    {
        public ShortestRemainingTime(List<Process> _myProcesses) : base(_myProcesses)
        {
            List<Process> cloneList = new List<Process>(myProcesses.OrderBy(process => process.arrivalTime));
            float beginTime = cloneList[0].arrivalTime;
            // Next arrival strictly after the clock; when none remains the value equals the clock,
            // which the loop reads as no more arrivals.
            float arrivalTimeofNextProcess = cloneList.FirstOrDefault(process => process.arrivalTime > beginTime)?.arrivalTime ?? beginTime;
            while (cloneList.Count() > 0)
            {
                // When nothing is ready the clock jumps to the next arrival and looks for the one
                // after it.
                if (cloneList[0].arrivalTime > beginTime)
                {
                    beginTime = cloneList[0].arrivalTime;
                    arrivalTimeofNextProcess = cloneList.FirstOrDefault(process => process.arrivalTime > beginTime)?.arrivalTime ?? beginTime;
                }
                var readyProcesses = cloneList.Where(process => process.arrivalTime <= beginTime);
                var nextProcess =minBurstTime(ref readyProcesses,ref cloneList);
                // Response time relies on this being set only on the first slice.
                if (nextProcess.startTime == -1)
                {
                    nextProcess.startTime = beginTime;
                }
                // No later arrival: run the process to completion and keep the sentinel equal to
                // the new clock so the next pass does the same.
                if (arrivalTimeofNextProcess== beginTime)
                {
                    beginTime += nextProcess.time;
                    arrivalTimeofNextProcess = beginTime;
                    nextProcess.time = 0;
                    nextProcess.finishTime = beginTime;
                    cloneList.Remove(nextProcess);
                }
                else if (arrivalTimeofNextProcess - beginTime <= nextProcess.time)
                {
                    nextProcess.time -= arrivalTimeofNextProcess - beginTime;
                    beginTime = arrivalTimeofNextProcess;
                    arrivalTimeofNextProcess = cloneList.FirstOrDefault(process => process.arrivalTime > beginTime)?.arrivalTime ?? beginTime;

                }
                else if (arrivalTimeofNextProcess - beginTime > nextProcess.time)
                {
                    beginTime += nextProcess.time;
                    nextProcess.time = 0;
                    nextProcess.finishTime = beginTime;
                    cloneList.Remove(nextProcess);
                }
            }
            // Restores the bursts counted down above so waitingTime and throughput use the
            // original values.
            foreach (Process process in myProcesses)
            {
                process.time = process.backUpForTime;
            }
        }
    }

    /// <summary>
    /// Cycles over processes in arrival order, giving each arrived unfinished one a quantum or its
    /// remainder, until the summed remaining time is 0. The order is fixed, not a queue, and the
    /// clock moves during a pass, so a process arriving mid-pass is served in that pass. Example,
    /// quantum 2, A(0,3), B(1,4): A runs 0 to 2, B 2 to 4, A 4 to 5 and ends, B 5 to 7 and ends.
    /// </summary>
    public class RoundRobin : Algorithms
    {
        public RoundRobin(float quantum, List<Process> _myProcess) : base(_myProcess)
        {
            List<Process> cloneList = new List<Process>(myProcesses.OrderBy(process => process.arrivalTime));
            float beginTime = cloneList[0].arrivalTime;
            // totalTime sums the remaining time of the same objects cloneList holds.
            while (totalTime() > 0)
            {
                // When no unfinished process has arrived, the clock jumps to the next arrival.
                beginTime = Math.Max(beginTime, cloneList.Where(process => process.time > 0).Min(process => process.arrivalTime));
                foreach (Process process in cloneList)
                {
                    // Only processes that have arrived get a slice.
                    if (process.arrivalTime <= beginTime)
                    {
                        if (process.time > 0)
                        {
                            if (process.startTime == -1)
                            {
                                process.startTime = beginTime;
                            }
                                if (process.time >= quantum)
                            {
                                process.time -= quantum;
                                beginTime += quantum;
                                // A burst that is an exact multiple of the quantum ends here.
                                if (process.time == 0)
                                {
                                    process.finishTime = beginTime;
                                }
                            }
                            else
                            {
                                // Less than a quantum left, so only the remainder is used.
                                beginTime += process.time;
                                process.time = 0;
                                process.finishTime = beginTime;
                            }
                        }
                    }
                }
            }
            foreach (Process process in myProcesses)
            {
                process.time = process.backUpForTime;
            }
        }
    }
}
