/*
 * Each of the two pool types adds one native object to LiveObjects, and their Get ids differ. A
 * second Dispose leaves the count alone, so the total returns to where it began.
 */
using Xunit;

public class SoundBankTests
{
    [Fact]
    public void EachPoolHasItsIdAndDisposeFreesItsNativeObjectOnce()
    {
        int before = AkSoundEnginePINVOKE.LiveObjects;
        _ArrayPoolDefault pool = new _ArrayPoolDefault();
        _ArrayPoolLEngineDefault engine = new _ArrayPoolLEngineDefault();
        Assert.Equal(before + 2, AkSoundEnginePINVOKE.LiveObjects);
        Assert.NotEqual(_ArrayPoolDefault.Get(), _ArrayPoolLEngineDefault.Get());

        pool.Dispose();
        pool.Dispose();
        engine.Dispose();
        engine.Dispose();
        Assert.Equal(before, AkSoundEnginePINVOKE.LiveObjects);
    }
}
