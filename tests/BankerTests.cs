/*
 * Checks the banker's safety test on a five-process, three-resource state: a safe start, a stuck
 * state, and two requests granted in turn, each followed by a new safety check on the edited rows.
 */
using System.Collections.Generic;
using System.Linq;
using Tool;
using Xunit;

public class BankerTests
{
    // Rows as MainWindow.inputChapter3and4 builds them; the needs below are max - allocation.
    static List<ProcessChapter4> State(int[][] allocation, int[][] need) =>
        allocation.Select((a, i) => new ProcessChapter4 { allocation = a, need = need[i] }).ToList();

    static List<ProcessChapter4> Example() => State(
        new[] { new[] { 0, 1, 0 }, new[] { 2, 0, 0 }, new[] { 3, 0, 2 }, new[] { 2, 1, 1 }, new[] { 0, 0, 2 } },
        new[] { new[] { 7, 4, 3 }, new[] { 1, 2, 2 }, new[] { 6, 0, 0 }, new[] { 0, 1, 1 }, new[] { 4, 3, 1 } });

    [Fact]
    public void SafeStateGivesSafeSequence()
    {
        Result result = new BankerAlgorithm(Example()).result(new[] { 3, 3, 2 });
        Assert.True(result.isSafe);
        // The expected order takes, at each step, the lowest-numbered unfinished process whose
        // need fits available: P1 fits 3,3,2, giving 5,3,2; P3 then gives 7,4,3, which P0's need
        // exactly fits.
        Assert.EndsWith("-> 1-> 3-> 0-> 2-> 4", result.status);
    }

    [Fact]
    public void DeadlockNamesTheProcessesLeft()
    {
        var state = State(
            new[] { new[] { 0, 1, 0 }, new[] { 2, 0, 0 }, new[] { 3, 0, 3 }, new[] { 2, 1, 1 }, new[] { 0, 0, 2 } },
            new[] { new[] { 0, 0, 0 }, new[] { 2, 0, 2 }, new[] { 0, 0, 1 }, new[] { 1, 0, 0 }, new[] { 0, 0, 2 } });
        Result result = new BankerAlgorithm(state).result(new[] { 0, 0, 0 });
        Assert.False(result.isSafe);
        // Only process 0 needs nothing; freeing its 0,1,0 leaves available 0,1,0, which no other
        // need fits.
        Assert.Contains("Process 1, 2, 3, 4, ", result.status);
    }

    [Fact]
    public void CheckRequestsSeesEachTentativeGrant()
    {
        var state = Example();
        var bank = new BankerAlgorithm(state);
        // Grant as MainWindow.button_Click does: take from available, add to allocation, remove from need.
        int[] available = Grant(state[1], new[] { 1, 0, 2 }, new[] { 3, 3, 2 });
        bank.input(state);
        Assert.True(bank.result(available).isSafe);

        // After the first grant available is 2,3,0; this one leaves 2,1,0 and makes P0's need
        // 7,2,3, so no row fits.
        available = Grant(state[0], new[] { 0, 2, 0 }, available);
        bank.input(state);
        Assert.False(bank.result(available).isSafe);
    }

    /// <summary>
    /// Replaces the row's arrays with new ones and returns a new available array; Zip stops at the
    /// shorter array.
    /// </summary>
    static int[] Grant(ProcessChapter4 p, int[] request, int[] available)
    {
        p.allocation = p.allocation.Zip(request, (a, r) => a + r).ToArray();
        p.need = p.need.Zip(request, (n, r) => n - r).ToArray();
        return available.Zip(request, (a, r) => a - r).ToArray();
    }
}
