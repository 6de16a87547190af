/*
 * Runs the banker's safety check over processes that each carry per-resource allocation, maximum
 * and need vectors. result repeatedly scans for the first unfinished process whose need fits
 * within the work vector, releases its allocation into work and starts the scan again; the order
 * found becomes the safe sequence. When a full scan finds no candidate, the state is safe only if
 * every process finished, otherwise the unfinished indices are reported.
 */
using System.Collections.Generic;
using System.Linq;
namespace Tool
{
    /// <summary>
    /// Vectors are indexed by resource type and must be at least as long as the available vector
    /// given to result.
    /// </summary>
    public class ProcessChapter4
    {
        public int[] allocation { get; set; }
        public int[] maximum { get; set; }
        public int[] need { get; set; }
    }
    /// <summary>
    /// What the safety check found: whether the state is safe, and the text shown for it.
    /// </summary>
    public struct Result
    {
        public bool isSafe;
        public string status;
    }
    public class BankerAlgorithm
    {
        public List<ProcessChapter4> myProcesses = new List<ProcessChapter4>();
        public BankerAlgorithm(List<ProcessChapter4> _myProcesses)
        {
            myProcesses = _myProcesses.ToList();
        }
        /// <summary>
        /// Replaces the list like the constructor, so one instance can be checked against new data.
        /// </summary>
        public void input(List<ProcessChapter4> _myProcesses)
        {
            myProcesses = _myProcesses.ToList();
        }
        /// <summary>
        /// Example: available [3,3]; P0 need [1,1], allocation [1,0]; P1 need [4,3], allocation
        /// [2,2]. P0 fits and work becomes [4,3], then P1 fits and work becomes [6,5]; the next
        /// scan finds both done and reports "-&gt; 0-&gt; 1" as safe.
        /// </summary>
        public Result result(int[] _available)
        {
            int[] work = new int[_available.Length];
            // Works on a copy so the caller's available array is left unchanged.
            System.Array.Copy(_available, work, work.Length);
            Result result = new Result();
            string seq = "";
            string text = "";
            bool[] finish = new bool[myProcesses.Count];
            while (true)
            {
                for (int i = 0; i < myProcesses.Count; i++)
                {
                    if (finish[i].Equals(false) && lessEqual(myProcesses[i].need, work).Equals(true))
                    {
                        work = plus(work, myProcesses[i].allocation);
                        finish[i] = true;
                        seq = seq + "-> " + i.ToString();
                        // Restart from index 0, since the freed resources may now let an earlier
                        // process fit.
                        break;
                    }
                    else if (i == myProcesses.Count - 1)
                    {
                        // Reached only when a scan reaches the last index without choosing any
                        // process.
                        if (checkFinish(finish))
                        {
                            result.isSafe = true;
                            result.status = "Everything is OK - safe seq: \n" + seq;
                            return result;
                        }
                        for(int index = 0; index < finish.Length; index++)
                        {
                            if (finish[index].Equals(false))
                            {
                                text = text + index.ToString() + ", ";
                            }
                        }
                        result.isSafe = false;
                        result.status = "Unsafe (deadlock detected)\nProcess " + text + " in deadlock";
                        return result;
                    }
                }
            }
        }
        private static bool checkFinish(bool[] finish)
        {
            foreach (var item in finish)
            {
                if (!item)
                {
                    return false;
                }
            }
            return true;
        }
        private static int[] plus(int[] work, int[] allocation)
        {
            int[] ans = new int[work.Length];
            for(int index=0;index<work.Length;index++)
            {
                ans[index] = work[index] + allocation[index];
            }
            return ans;
        }
        /// <summary>
        /// True when need exceeds work in no resource; only the first work.Length entries are
        /// compared.
        /// </summary>
        private static bool lessEqual(int[] need, int[] work)
        {
            for (int index = 0; index < work.Length; index++)
            {
                if (need[index] > work[index])
                {
                    return false;
                }
            }
            return true;
        }
    }
}
