/*
 * Tests WpsExp.InsertMerge and ToPdf by running the merge on the text-file stub of
 * KWps.Application, where a form feed marks a page break. Each test writes its inputs to a fresh
 * temp folder and sets exp.wps before merging.
 */
using System;
using System.IO;
using WordOut;
using Xunit;

public class WpsExpTests
{
    private static int Merge(int para, string outDoc, params string[] files)
    {
        using (var exp = new WpsExp())
        {
            exp.wps = new KWps.Application();
            return exp.InsertMerge(files, outDoc, para);
        }
    }

    /// <summary>
    /// Expected results per para: 11 puts a form feed between files, 13 joins them unchanged, and
    /// 21 drops each file's trailing newline; the missing path, passed twice, is expected to be
    /// skipped with a result of 1.
    /// </summary>
    [Theory]
    [InlineData(11, "A\n\fB\n\fC")]
    [InlineData(13, "A\nB\nC")]
    [InlineData(21, "ABC")]
    public void InsertMergeJoinsFilesByPara(int para, string expected)
    {
        string dir = Directory.CreateTempSubdirectory().FullName;
        string a = Path.Combine(dir, "a.txt"), b = Path.Combine(dir, "b.txt"), c = Path.Combine(dir, "c.txt");
        File.WriteAllText(a, "A\n");
        File.WriteAllText(b, "B\n");
        File.WriteAllText(c, "C");
        string outDoc = Path.Combine(dir, "out.txt");

        string missing = Path.Combine(dir, "missing.txt");

        Assert.Equal(1, Merge(para, outDoc, missing, a, missing, b, c));
        Assert.Equal(expected, File.ReadAllText(outDoc));
    }

    [Fact]
    public void InsertMergeFailsWhenOutputCannotBeSaved()
    {
        string dir = Directory.CreateTempSubdirectory().FullName;
        string a = Path.Combine(dir, "a.txt");
        File.WriteAllText(a, "A");

        // The folder no does not exist, so the stub's SaveAs throws and 0 is expected.
        Assert.Equal(0, Merge(11, Path.Combine(dir, "no", "out.txt"), a));
    }

    [Fact]
    public void InsertMergeCalledAgainReturnsZero()
    {
        string dir = Directory.CreateTempSubdirectory().FullName;
        string a = Path.Combine(dir, "a.txt");
        File.WriteAllText(a, "A");

        using (var exp = new WpsExp())
        {
            exp.wps = new KWps.Application();
            Assert.Equal(1, exp.InsertMerge(new[] { a }, Path.Combine(dir, "1.txt"), 11));
            Assert.Equal(0, exp.InsertMerge(new[] { a }, Path.Combine(dir, "2.txt"), 11));
        }
    }

    [Fact]
    public void ToPdfRejectsNullFile()
    {
        Assert.Throws<ArgumentNullException>(() => WpsExp.ToPdf(null));
    }
}
