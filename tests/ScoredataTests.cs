using System.Collections.Generic;
using _3DSTG;
using Xunit;

public class ScoredataTests
{
    [Fact]
    public void SortingPutsTheHighestScoreFirst()
    {
        List<Scoredata> list = new List<Scoredata>
        {
            new Scoredata(100, "a", "", "1", 1),
            new Scoredata(300, "b", "", "2", 1),
            new Scoredata(200, "c", "", "3", 1),
        };
        // The sort uses Scoredata's own ordering, which puts higher scores first.
        list.Sort();
        Assert.Equal(new[] { 300, 200, 100 }, list.ConvertAll(s => s.score));
    }
}
