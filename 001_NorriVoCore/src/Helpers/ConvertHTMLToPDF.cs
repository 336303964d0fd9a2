using System.IO;
using iTextSharp.text;
using iTextSharp.text.html.simpleparser;
using iTextSharp.text.pdf;

namespace NorriVo.Core.Helpers
{
    /// <summary>
    /// Turns the HTML of a contract, invoice or feeding plan into a PDF document, for mail attachments.
    /// </summary>
    public class ConvertHTMLToPDF
    {
        public byte[] ConverToPDF(string html)
        {
            using (var output = new MemoryStream())
            {
                var document = new Document(PageSize.Letter, 36, 36, 36, 36);
                PdfWriter.GetInstance(document, output);
                document.Open();
                foreach (var element in HtmlWorker.ParseToList(new StringReader(html ?? string.Empty), new StyleSheet()))
                {
                    document.Add(element);
                }
                document.Close();
                return output.ToArray();
            }
        }
    }
}
