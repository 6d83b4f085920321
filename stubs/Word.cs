// Stand-in for the Word interop assembly (Microsoft.Office.Interop.Word), which no registry here serves:
// only the enum members that src/WpsExp.cs uses, at Word's values.
namespace Microsoft.Office.Interop.Word
{
    public enum WdExportFormat { wdExportFormatPDF = 17 }

    public enum WdUnits { wdStory = 6 }

    public enum WdBreakType { wdPageBreak = 7 }
}
