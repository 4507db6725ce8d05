/*
 * Runs Executor's row operations on small delimited texts and checks each result along with the
 * row counts reported through its callbacks. Counts and error messages land in the test's fields,
 * so each test reads them after its call. The shared settings use comma, semicolon and bar as the
 * left, right and result column delimiters, with a line feed between rows.
 */
using System.Collections.Generic;
using Nimble;
using Nimble.Model;
using Xunit;

public class ExecutorTests
{
    private readonly List<string> errors = new List<string>();
    private int leftCount, rightCount, resultCount;

    private Executor CreateExecutor(Settings settings)
    {
        // The three count callbacks receive the left, right and result row counts in that order,
        // and error messages collect in the list as they arrive.
        return new Executor(settings, n => leftCount = n, n => rightCount = n, n => resultCount = n, errors.Add);
    }

    private static Settings CreateSettings()
    {
        Settings settings = DefaultSettingsFactory.CreateDefaultSettings();
        settings.LeftColumnDelimiter = ",";
        settings.RightColumnDelimiter = ";";
        settings.ResultColumnDelimiter = "|";
        settings.LeftRowDelimiter = "\n";
        settings.RightRowDelimiter = "\n";
        settings.ResultRowDelimiter = "\n";
        return settings;
    }

    private static LeftRight[] Pair(int left, int right)
    {
        return new[] { new LeftRight { LeftIndex = left, RightIndex = right } };
    }

    [Fact]
    public void MatchKeepsLeftRowsMissingOnTheRightAndCountsEachSide()
    {
        // Default comparison uses whole rows: b appears on both sides, so a and c remain, and the
        // counts come out as 3, 2 and 2.
        string result = CreateExecutor(CreateSettings()).MatchRows("a\nb\nc", "b\nd");
        Assert.Equal("a\nc", result);
        Assert.Equal(new[] { 3, 2, 2 }, new[] { leftCount, rightCount, resultCount });
    }

    [Fact]
    public void JoinKeepsMatchingLeftRowsForAbsoluteAndAppendsRightRowOtherwise()
    {
        Settings settings = CreateSettings();
        // The Absolute join keeps the matching left row b and appends nothing to it.
        Assert.Equal("b", CreateExecutor(settings).JoinRows("a\nb", "b\nc"));

        settings.ComparisonType = ComparisonType.Specific;
        settings.ComparisonLeftRight = Pair(0, 1);
        // Left column 0 of 1,x equals right column 1 of y;1, so the whole right row follows after
        // the bar; 2,z finds no partner and is dropped, leaving one row.
        Assert.Equal("1,x|y;1", CreateExecutor(settings).JoinRows("1,x\n2,z", "y;1\nq;3"));
        Assert.Equal(1, resultCount);
    }

    [Fact]
    public void NaturalJoinAppendsOnlyRightColumnsThatAreNotKeys()
    {
        Settings settings = CreateSettings();
        settings.ComparisonType = ComparisonType.Natural;
        settings.ComparisonLeftRight = Pair(0, 0);
        // Column 0 is the paired key, so only x and y are appended, each after the result
        // delimiter.
        Assert.Equal("1,a|x|y", CreateExecutor(settings).JoinRows("1,a", "1;x;y"));
    }

    [Fact]
    public void ReversedMatchKeepsRightRowsMissingOnTheLeft()
    {
        Assert.Equal("d", CreateExecutor(CreateSettings()).MatchRowsReversed("a\nb", "b\nd"));
    }

    [Fact]
    public void UnionKeepsEveryRowLeftFirst()
    {
        // Union keeps duplicates, so b appears twice, and the result count is 4.
        Assert.Equal("a\nb\nb\nd", CreateExecutor(CreateSettings()).UnionRows("a\nb", "b\nd"));
        Assert.Equal(4, resultCount);
    }

    [Fact]
    public void SymmetricDifferenceListsLeftOnlyThenRightOnlyRows()
    {
        Assert.Equal("a\nd", CreateExecutor(CreateSettings()).SymmetricDiffRows("a\nb", "b\nd"));
    }

    [Fact]
    public void SymmetricDifferenceComparesEachSideAsLeftAndRight()
    {
        Settings settings = CreateSettings();
        settings.ComparisonType = ComparisonType.Specific;
        settings.ComparisonLeftRight = Pair(0, 1);
        // Left-only rows keep the comma and right-only rows keep the semicolon, because each row
        // is compared using its own side's delimiter.
        Assert.Equal("2,z\nq;3", CreateExecutor(settings).SymmetricDiffRows("1,x\n2,z", "y;1\nq;3"));

        settings.ComparisonType = ComparisonType.Like;
        // Under Like, apple pie contains pie, so both drop out and only zzz remains.
        Assert.Equal("zzz", CreateExecutor(settings).SymmetricDiffRows("apple pie\nzzz", "pie"));
    }

    [Fact]
    public void LikeMatchDropsLeftRowsThatContainARightRow()
    {
        Settings settings = CreateSettings();
        settings.ComparisonType = ComparisonType.Like;
        Assert.Equal("zzz", CreateExecutor(settings).MatchRows("apple pie\nzzz", "pie"));
    }

    [Fact]
    public void LockedOperationsReturnTheirInputAndReportTheLock()
    {
        Settings settings = CreateSettings();
        // Default settings start locked, so sort, reverse and deduplicate each return their input
        // unchanged and report one error apiece.
        Assert.True(settings.IsLocked);
        Executor executor = CreateExecutor(settings);
        Assert.Equal("b\r\na", executor.SortRows("b\r\na"));
        Assert.Equal("b\r\na", executor.ReverseRows("b\r\na"));
        Assert.Equal("b\na\nb", executor.DeduplicateRows("b\na\nb", false, ",", "\n"));
        Assert.Equal(3, errors.Count);
    }

    [Fact]
    public void ShuffleKeepsEveryRow()
    {
        // Shuffled order varies from run to run, so the rows are sorted before comparing.
        string[] rows = CreateExecutor(CreateSettings()).ShuffleRows("1\r\n2\r\n3\r\n4\r\n5").Split(new[] { "\r\n" }, System.StringSplitOptions.None);
        System.Array.Sort(rows);
        Assert.Equal(new[] { "1", "2", "3", "4", "5" }, rows);
    }

    [Fact]
    public void SortByColumnOrdersRowsByThatColumn()
    {
        // The rows sort by the second column, 1, 2, 3.
        Assert.Equal("c,1\na,2\nb,3", CreateExecutor(CreateSettings()).SortByColumn("a,2\nb,3\nc,1", 1, "\n", ","));
        // The empty row after a closing delimiter has no second column and sorts first.
        Assert.Equal("\nc,1\na,2", CreateExecutor(CreateSettings()).SortByColumn("a,2\nc,1\n", 1, "\n", ","));
    }

    [Fact]
    public void ApplyOperationsRunsTheCommandLineOperationsInItsOrder()
    {
        Settings settings = CreateSettings();
        settings.Left = "a\nb";
        settings.Right = "b\nd";
        UpdateOptions options = new UpdateOptions();
        // These three options are set, and ApplyOperations runs them one after another in its own
        // fixed order.
        options.SetMatch(true);
        options.SetUnion(true);
        options.SetReverse(true);
        Executor executor = CreateExecutor(settings);
        executor.ApplyOperations(options);
        // Union runs after match and keeps its result; the reverse behind it is locked.
        Assert.Equal("a\nb\nb\nd", executor.GetResult());
        // The single error comes from the locked reverse.
        Assert.Single(errors);
    }
}
