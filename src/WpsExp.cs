/*
 * Drives the WPS word processor through late-bound COM calls to merge documents into one file or
 * to export a document as PDF. A WpsExp instance starts the application from the
 * "KWps.Application" ProgID and keeps it in wps. InsertMerge opens the first existing input as the
 * base document, appends the others at its end, saves the result to outDoc and then quits the
 * application. ToPdf is static and starts, uses and quits its own separate instance. Because
 * InsertMerge quits the application and clears wps, each instance can merge only once, and a later
 * Dispose does nothing.
 */
using System;
using System.IO;
using System.Reflection;

namespace WordOut
{
    public class WpsExp : IDisposable
    {
        /// <summary>
        /// Stays null when the ProgID is not registered on the machine.
        /// </summary>
        public dynamic wps;

        /// <summary>
        /// Base document that later files are appended to; null until InsertMerge opens the first
        /// existing file.
        /// </summary>
        private dynamic doc = null;

        public WpsExp()
        {
            Type wps = Type.GetTypeFromProgID("KWps.Application");
            if (wps != null)
            { 
                 this.wps = Activator.CreateInstance(wps);
            }
        }

        public  void Dispose()
{
            if (this.wps!=null)
            {
                this.wps.Quit();
            }
        }

        public static void ToPdf(string wpsFilename, String pdfFilename = null)
        {
            if (wpsFilename == null) throw new ArgumentNullException("wpsFilename");

            if (pdfFilename == null)
            {
                // For example, "dir/report.wps" becomes "dir/report.pdf".
                pdfFilename = Path.ChangeExtension(wpsFilename, "pdf");
            }

            Type wps = Type.GetTypeFromProgID("KWps.Application");
            dynamic word = Activator.CreateInstance(wps);
            try
            {
                dynamic doc = word.Documents.Open(wpsFilename, Visible: false);
                doc.ExportAsFixedFormat(pdfFilename, Microsoft.Office.Interop.Word.WdExportFormat.wdExportFormatPDF);
                doc.Close();
            }
            finally
            {
                // Runs even when opening or exporting throws, so the started application does not
                // keep running.
                word.Quit();
            }
        }

        private void Open(string tempDoc)
        {

            object sFName = tempDoc;
            object oMissing = Missing.Value;
            // Every optional argument is passed as Missing.Value, so the application uses its own
            // defaults for them.
            this.doc = wps.Documents.Open(ref sFName, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing);
            this.doc.Activate();
            this.doc.SpellingChecked = false;
            this.doc.ShowSpellingErrors = false;
        }

       private  void SaveAs(string outDoc)
        {
            object oMissing = Missing.Value;
            object oFilename = outDoc;

            this.doc.SaveAs(ref oFilename, ref oMissing, ref oMissing, ref oMissing, ref oMissing
                , ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing
                , ref oMissing, ref oMissing, ref oMissing, ref oMissing, ref oMissing);
        }

        /// <summary>
        /// 合并多个word文档，返回0表示失败，1表示成功
        /// </summary>
        /// <param name="para">控制是否加分页</param>
        public int InsertMerge(string[] arrCopies, string outDoc,int para)
        {
            int iRet = 1;
            object oMissing = Missing.Value;
            object objFalse = false;
            object objConfirmConversions = false;
            object objLink = false;
            try
            {
                for (int i = 0; i < arrCopies.Length; i++)
                {
                    // Paths that do not exist are skipped silently. The first file that exists is
                    // opened and the later ones are appended to it.
                    string copyDoc = Path.GetFullPath(arrCopies[i]);
                    if (File.Exists(copyDoc))
                    {
                        if (this.doc == null)
                        {
                            Open(copyDoc);

                        }
                        else
                        {                           
                            object unit = Microsoft.Office.Interop.Word.WdUnits.wdStory;
                            // Moves the selection to the end of the whole document so that the
                            // next file is appended after all existing content.
                            wps.Selection.EndKey(ref unit, ref oMissing);
                            
                            // A tens digit of 2 deletes the last character before inserting, so no
                            // break is added. Otherwise a units digit of 3 adds no separator, and
                            // any other value adds a page break. For example, para 21 backspaces,
                            // para 3 joins directly and para 1 breaks the page.
                            if (para / 10 % 10 == 2)
                            {
                                wps.Selection.TypeBackspace();
                            }
                            else if (para % 10 != 3)
                            {
                                wps.Selection.InsertBreak(Microsoft.Office.Interop.Word.WdBreakType.wdPageBreak);
                            }
                            wps.Selection.InsertFile(copyDoc, ref oMissing, ref objConfirmConversions, ref objLink, ref objFalse);
                        }
                    }
                }
                // If no listed file exists, doc is still null, this call throws, and the method
                // returns 0.
                SaveAs(outDoc);
            }
            catch
            {
                // Any failure at any step is reduced to 0, and the exception details are
                // discarded.
                iRet = 0;
            }
            finally
            {
                // Quits whatever the outcome. Clearing wps makes a later Dispose skip Quit.
                wps?.Quit(ref oMissing, ref oMissing, ref oMissing);
                wps = null;
                doc = null;
            }
            return iRet;
        }
    }
}
