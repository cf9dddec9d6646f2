using Xunit;

public class InterTests {
    [Fact]
    public void FlatIsHalfwayAtHalfTime() {
        cInter inter = new cInter();
        // 0 to 10 over 2 seconds, so 1 second in gives 5.
        inter.Set(cInter.eInter.eFlat, 0f, 10f, 2f);
        inter.UpDate(1f);
        Assert.Equal(5f, inter.Get(), 4);
    }

    [Fact]
    public void AddSubIsSlowNearItsEndsAndExactAtItsEnd() {
        cInter inter = new cInter();
        inter.Set(cInter.eInter.eAddSub, 0f, 1f, 1f);
        float[] v = new float[11];
        for (int i = 1; i <= 10; i++) {
            inter.UpDate(0.1f);
            v[i] = inter.Get();
        }
        // With equal 0.1-second steps, the first and last steps must be smaller than the middle
        // one, and the last must land exactly on 1.
        Assert.True(v[1] - v[0] < v[6] - v[5]);
        Assert.True(v[10] - v[9] < v[6] - v[5]);
        Assert.Equal(1f, v[10]);
        Assert.True(inter.IsStop());
    }

    [Fact]
    public void StopsAtItsEnd() {
        cInter inter = new cInter();
        inter.Set(cInter.eInter.eFlat, 1f, 0f, 0.5f);
        Assert.False(inter.IsStop());
        inter.UpDate(0.6f);
        Assert.True(inter.IsStop());
        Assert.Equal(0f, inter.Get());
        // FadeEntity.Init: a time of 0 leaves the end value at once.
        inter.Set(cInter.eInter.eFlat, 1f, 1f, 0f);
        Assert.True(inter.IsStop());
        Assert.Equal(1f, inter.Get());
        // With no start value the run begins from the value held: 1 down to 0 over 3, so 1.5
        // seconds in gives 0.5.
        inter.Set(cInter.eInter.eFlat, 0f, 3f);
        inter.UpDate(1.5f);
        Assert.Equal(0.5f, inter.Get(), 4);
    }

    [Fact]
    public void ListPassesIntoItsNextEntryAndLoops() {
        cListInter list = new cListInter();
        list.Create(2);
        list.Set(0, cInter.eInter.eFlat, 0f, 720f, 15f);
        // Entry 1 starts where entry 0 ended, 720 down to 0 over 15. After 20 seconds it is 5 into
        // entry 1, giving 480. After 15 more it has looped 5 into entry 0, giving 240.
        list.Set(1, cInter.eInter.eFlat, 0f, 15f);
        list.SetLoop(true);
        list.UpDate(20f);
        Assert.Equal(480f, list.Get(), 2);
        list.UpDate(15f);
        Assert.Equal(240f, list.Get(), 2);
    }
}
