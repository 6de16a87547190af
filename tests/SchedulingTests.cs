/*
 * Runs four schedulers on a busy workload and one with an idle stretch, checking per-process
 * turnaround, waiting and response times and throughput.
 */
using System.Collections.Generic;
using System.Linq;
using Tool;
using Xunit;

public class SchedulingTests
{
    // Rows are (arrival, burst) pairs, made into processes as MainWindow.inputChapter1and2 does.
    static List<Process> Rows(float[] rows) =>
        Enumerable.Range(0, rows.Length / 2).Select(i => new Process(rows[2 * i + 1], rows[2 * i])).ToList();

    /// <summary>
    /// Any name but the first three, including RR, builds RoundRobin.
    /// </summary>
    static Algorithms Run(string name, float[] rows) => name switch
    {
        "FCFS" => new FirstComeFirstServed(Rows(rows)),
        "SJN" => new ShortestJobNext(Rows(rows)),
        "SRT" => new ShortestRemainingTime(Rows(rows)),
        _ => new RoundRobin(2, Rows(rows)),
    };

    static readonly float[] Busy = { 0, 8, 1, 4, 2, 9, 3, 5 };
    // Nothing is ready from time 2 to time 5.
    static readonly float[] Gap = { 0, 2, 5, 3, 6, 1 };

    /// <summary>
    /// FCFS on Busy finishes at 8, 12, 21 and 26, so turnaround is 8, 11, 19, 23; on Gap the idle
    /// time from 2 to 5 adds nothing to process 1's turnaround of 3.
    /// </summary>
    public static IEnumerable<object[]> Cases() => new[]
    {
        new object[] { "FCFS", Busy, new float[] { 8, 11, 19, 23 } },
        new object[] { "SJN", Busy, new float[] { 8, 11, 24, 14 } },
        new object[] { "SRT", Busy, new float[] { 17, 4, 24, 7 } },
        new object[] { "RR", Busy, new float[] { 23, 11, 24, 18 } },
        new object[] { "FCFS", Gap, new float[] { 2, 3, 3 } },
        new object[] { "SJN", Gap, new float[] { 2, 3, 3 } },
        new object[] { "SRT", Gap, new float[] { 2, 4, 1 } },
        new object[] { "RR", Gap, new float[] { 2, 4, 2 } },
    };

    [Theory]
    [MemberData(nameof(Cases))]
    public void TurnaroundTimes(string name, float[] rows, float[] expected)
    {
        Assert.Equal(expected, Run(name, rows).turnAroundTime().Cast<float>());
    }

    [Fact]
    public void PreemptiveSchedulerRestoresBurstsForWaitingAndResponseTimes()
    {
        var srt = Run("SRT", Busy);
        // Waiting is turnaround minus the input burst, e.g. 17 - 8 = 9; response is first run
        // minus arrival, so process 2, first run at 17, gets 15.
        Assert.Equal(new float[] { 9, 0, 15, 2 }, srt.waitingTime().Cast<float>());
        Assert.Equal(new float[] { 0, 0, 15, 2 }, srt.responseTime().Cast<float>());
        // Four processes finish in 26 time units.
        Assert.Equal(4f / 26, srt.throughput());
    }
}
