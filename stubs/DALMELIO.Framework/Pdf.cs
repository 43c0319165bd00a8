/*
 * 替身（stand-in）：宿主程序库的 PDF 工具，经 PDFsharp 完成。HtmlHelper 不是渲染器：
 * 它按页面模型填好 HTML 模板，把填好的文字放进一页 PDF（无排版）。签章是页面上的图章批注。
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Annotations;
using PdfSharp.Pdf.IO;

namespace DALMELIO.Framework
{
    /// <summary> PDF 书签 </summary>
    public class Outline
    {
        /// <summary>
        /// Merging, HTML output and sealing use PDFsharp. Merging walks the outline tree depth
        /// first, appends every page of each target file and points a bookmark at that file's first
        /// page. HTML output keeps only the compiled template's non-blank text, in one text
        /// annotation on a blank page. A seal draws a red ellipse and adds a rubber-stamp
        /// annotation on the last page, and the seal count is the number of /Stamp annotations.
        /// </summary>
        public string title;
        public string target;
        public Outline Parent;
        public List<Outline> items;
    }

    public static class PDFHelper
    {
        /// <summary>
        /// 按书签树的顺序合并各书签的目标 PDF，每个书签指向其文件的第一页（按树嵌套）
        /// </summary>
        /// <param name="temp">临时文件</param>
        /// <param name="outFile">输出文件</param>
        /// <param name="outlines">书签树</param>
        /// <param name="插入文件名页">宿主的选项；各调用方均为 false，替身只做普通合并</param>
        /// <param name="添加页码">同上</param>
        /// <param name="压缩">同上</param>
        public static void MergePdfFilesInsertFileName(string temp, string outFile, List<Outline> outlines, bool 插入文件名页, bool 添加页码, bool 压缩)
        {
            using (var output = new PdfDocument())
            {
                Merge(output, output.Outlines, outlines ?? new List<Outline>());
                output.Save(temp);
            }
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(outFile)));
            File.Copy(temp, outFile, true);
            File.Delete(temp);
        }

        private static void Merge(PdfDocument output, PdfOutlineCollection parent, List<Outline> outlines)
        {
            foreach (var outline in outlines)
            {
                using var input = PdfReader.Open(outline.target, PdfDocumentOpenMode.Import);
                PdfPage first = null;
                foreach (var page in input.Pages)
                {
                    var added = output.AddPage(page);
                    first ??= added;
                }
                var item = parent.Add(outline.title ?? Path.GetFileNameWithoutExtension(outline.target), first);
                if (outline.items != null) Merge(output, item.Outlines, outline.items);
            }
        }
    }

    public static class HtmlHelper
    {
        /// <summary>
        /// 用页面模型的属性填写 HTML 模板中的 {属性}（与 XML 模板编译相同），并把填好的文字写成一页 PDF
        /// </summary>
        public static void SaveHtmlToPDF(string html, HtmlPageModel pageModel, string pdf)
        {
            var doc = XDocument.Load(html);
            GIssuance.Xml.Compile(doc.Root, new List<object> { pageModel }, null, null);
            var text = string.Join("\n", doc.Root.DescendantNodes().OfType<XText>().Select(p => p.Value.Trim()).Where(p => p.Length > 0));
            using var document = new PdfDocument();
            document.Info.Title = Path.GetFileNameWithoutExtension(html);
            var page = document.AddPage();
            page.Annotations.Add(new PdfTextAnnotation { Title = document.Info.Title, Contents = text, Rectangle = new PdfRectangle(new XRect(20, 20, 20, 20)) });
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(pdf)));
            document.Save(pdf);
        }
    }

    public static class GSignature
    {
        /// <summary> PDF 中的签章数 </summary>
        public static int GetSealCount(string pdf)
        {
            if (!File.Exists(pdf)) return 0;
            using var document = PdfReader.Open(pdf, PdfDocumentOpenMode.Import);
            return document.Pages.Cast<PdfPage>().Sum(page =>
                Enumerable.Range(0, page.Annotations.Count).Count(i => page.Annotations[i].Elements.GetName("/Subtype") == "/Stamp"));
        }

        /// <summary> 关闭打开的签章文档；无窗口的替身不打开文档，无事可做 </summary>
        public static void CloseAllDocument()
        {
        }

        /// <summary> 在 PDF 最后一页盖章（图章批注与红色印框）并保存 </summary>
        internal static void Seal(string pdf, string 单位名称)
        {
            using var document = PdfReader.Open(pdf, PdfDocumentOpenMode.Modify);
            var page = document.Pages[document.PageCount - 1];
            var rect = new XRect(page.Width.Point - 160, 40, 120, 120);
            using (var gfx = XGraphics.FromPdfPage(page))
                gfx.DrawEllipse(new XPen(XColors.Red, 3), rect);
            page.Annotations.Add(new PdfRubberStampAnnotation { Title = 单位名称, Rectangle = new PdfRectangle(rect) });
            document.Save(pdf);
        }
    }
}
