using System;
using WordOut;
using Xunit;

public class WpsExpTests
{
    [Fact]
    public void ToPdfRejectsNullFile()
    {
        Assert.Throws<ArgumentNullException>(() => WpsExp.ToPdf(null));
    }
}
