// Stand-in for the Select.HtmlToPdf converter (SelectPdf), which is not served and runs on Windows only.
// It holds only the members TextLib calls and hands the rendering to Debian's wkhtmltopdf.
using System;
using System.Diagnostics;
using System.IO;

namespace Select.HtmlToPdf
{
    public class HtmlToPdf
    {
        public PdfDocument ConvertUrl(string url)
        {
            string file = Path.GetTempFileName();
            var info = new ProcessStartInfo("wkhtmltopdf", "--quiet \"" + url + "\" \"" + file + "\"") { UseShellExecute = false };
            using (Process p = Process.Start(info))
            {
                p.WaitForExit();
                if (p.ExitCode != 0 && !File.Exists(file)) throw new InvalidOperationException("wkhtmltopdf failed on " + url);
            }
            byte[] pdf = File.ReadAllBytes(file);
            File.Delete(file);
            return new PdfDocument(pdf);
        }
    }

    public class PdfDocument
    {
        private readonly byte[] content;

        public PdfDocument(byte[] content)
        {
            this.content = content;
        }

        public void Save(string fileName)
        {
            File.WriteAllBytes(fileName, content);
        }

        public void Close()
        {
        }
    }
}
