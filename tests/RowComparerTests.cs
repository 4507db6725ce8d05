/*
 * Checks RowComparer's equality rules for each comparison type: whole rows honouring case and
 * trimming, paired columns, and containment under Like. Columns are split with a comma in the left
 * row and a semicolon in the right. The leftFirst flag says which argument is the left row, and
 * that decides both the delimiter used and the direction of containment.
 */
using Nimble;
using Nimble.Model;
using Xunit;

public class RowComparerTests
{
    private static RowComparer Create(ComparisonType type, bool ignoreCase = false, bool trim = false, bool leftFirst = true, params LeftRight[] pairs)
    {
        // The arguments are passed as pairs, ignoreCase, left delimiter, right delimiter, trim and
        // leftFirst.
        return new RowComparer(type, pairs, ignoreCase, ",", ";", trim, leftFirst);
    }

    [Fact]
    public void AbsoluteComparesWholeRowsHonouringCaseAndTrim()
    {
        Assert.True(Create(ComparisonType.Absolute).Equals("a,b", "a,b"));
        Assert.False(Create(ComparisonType.Absolute).Equals("a", "A"));
        Assert.True(Create(ComparisonType.Absolute, ignoreCase: true).Equals("a", "A"));
        Assert.False(Create(ComparisonType.Absolute).Equals(" a", "a"));
        Assert.True(Create(ComparisonType.Absolute, trim: true).Equals(" a ", "a"));
        RowComparer comparer = Create(ComparisonType.Absolute, ignoreCase: true, trim: true);
        // Rows that compare equal after trimming and ignoring case must also hash alike, as any
        // hash-based set or lookup requires.
        Assert.Equal(comparer.GetHashCode("abc "), comparer.GetHashCode("ABC"));
    }

    [Fact]
    public void ColumnsCompareEachPairWithEachSidesDelimiter()
    {
        LeftRight pair = new LeftRight { LeftIndex = 1, RightIndex = 0 };
        // The pair maps left column 1 to right column 0, so the k in x,k,y matches the k in k;z.
        Assert.True(Create(ComparisonType.Specific, pairs: pair).Equals("x,k,y", "k;z"));
        Assert.False(Create(ComparisonType.Specific, pairs: pair).Equals("x,K", "k;z"));
        // Natural comparison also uses the pairs and honours ignoreCase.
        Assert.True(Create(ComparisonType.Natural, ignoreCase: true, pairs: pair).Equals("x,K", "k;z"));
    }

    [Fact]
    public void ColumnsDoNotMatchWithoutPairsOrWhenARowIsTooShort()
    {
        // With no pairs there is nothing to compare, so even identical rows do not match.
        Assert.False(Create(ComparisonType.Natural).Equals("a", "a"));
        LeftRight pair = new LeftRight { LeftIndex = 2, RightIndex = 0 };
        // The left row has no column 2, which yields no match instead of an exception.
        Assert.False(Create(ComparisonType.Specific, pairs: pair).Equals("a,b", "a"));
    }

    [Fact]
    public void LikeMatchesWhenTheLeftRowContainsTheRightOne()
    {
        Assert.True(Create(ComparisonType.Like).Equals("apple pie", "pie"));
        Assert.False(Create(ComparisonType.Like).Equals("pie", "apple pie"));
    }

    [Fact]
    public void LeftFirstSaysWhichArgumentIsTheLeftRow()
    {
        LeftRight pair = new LeftRight { LeftIndex = 0, RightIndex = 1 };
        Assert.True(Create(ComparisonType.Specific, leftFirst: true, pairs: pair).Equals("k,a", "b;k"));
        Assert.True(Create(ComparisonType.Specific, leftFirst: false, pairs: pair).Equals("b;k", "k,a"));
        // With leftFirst false the second argument is the left row, so pie would have to contain
        // apple pie, and it does not.
        Assert.False(Create(ComparisonType.Like, leftFirst: false).Equals("apple pie", "pie"));
    }
}
