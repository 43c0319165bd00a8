/*
 * Tests drive the module through the steps a user takes. They open a new project, fill the
 * required fields, insert a CA lock, click the signature flow and seal every page it lists, then
 * build a tender or answer file and read it back through the viewer module. Generated files must
 * list their PDFs and expose the module name and version, and tampered content must be rejected.
 * Bid files are checked both unencrypted and encrypted with an AES key sealed to the CA lock's RSA
 * key.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Xml.Linq;
using DALMELIO.Framework;
using DALMELIO.PrivoNia.Common;
using DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.Viewer;
using DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using Xunit;
using GIssuance = DALMELIO.Framework.GIssuance;
using static DALMELIO.Tests.测试宿主;

namespace DALMELIO.Tests
{
    /// <summary>
    /// 签章、招标文件与答疑文件、查看器
    /// </summary>
    public class FileTests
    {
        /// <summary>
        /// Joins the parts under the current project's work folder. CurrentSln is set only when a
        /// project is opened, so a project must be opened before this is used.
        /// </summary>
        private static string 工作目录(params string[] parts) => Path.Combine(new[] { ServiceManager.SlnService.CurrentSln.WorkDir }.Concat(parts).ToArray());

        /// <summary>
        /// The template's sample PDF. It is reused as the answer explanation, as both bid
        /// documents, and as a file type the viewer rejects.
        /// </summary>
        private static string 样例PDF => 工作目录("示范文本", "模板", "投标文件格式.pdf");

        /// <summary> 打开已填写的工程，插入 CA 锁，经“签章”流程转换并盖章 </summary>
        private static NavTreeMainPageModel 签章(bool 答疑 = false)
        {
            // The order matters: the required fields must be filled for the signature flow to be
            // enabled, and sealing takes the company name from the inserted CA lock.
            新工程();
            填写必填项();
            插入CA锁();
            if (答疑)
            {
                工具("创建答疑").Command(null);
                // The imported sample becomes the answer file. It later shows up as the third
                // signature menu and is sealed as 答疑/答疑文件.pdf.
                页面<AnswerListPageModel>("编制答疑/答疑文件").导入答疑说明(样例PDF);
            }
            var flow = 流程("签章");
            ServiceManager.WorkBenchService.点击流程(flow);
            // The flow's page is cast to the navigation tree, and every menu is assumed to hold a
            // signature page; any other page type throws InvalidCastException.
            var tree = (NavTreeMainPageModel)flow.PageModel;
            foreach (var menu in tree.NavTree) ((SignaturePageModel)menu.PageModel).签章();
            return tree;
        }

        /// <summary> 按生成招标文件（答疑文件）的步骤，用工程的模板生成文件 </summary>
        private static string 生成(bool 答疑)
        {
            // First the sealed PDFs are copied into 标书/招标文件, and PBZB.xml is compiled there from
            // the module's data. Then the folder is zipped, the zip is stored as Base64 in
            // Cryptograph and the zip is signed. Last, the file-info template is compiled into the
            // .zbf or .dyf output.
            var dir = 工作目录("标书", "招标文件");
            GIssuance.File.FileCopy(工作目录("示范文本", "招标书.pdf"), Path.Combine(dir, "招标文件文字部分.pdf"));
            GIssuance.File.FileCopy(工作目录("示范文本", "保证金委托书.pdf"), Path.Combine(dir, "保证金委托书.pdf"));
            if (答疑) GIssuance.File.FileCopy(工作目录("答疑", "答疑文件.pdf"), Path.Combine(dir, "答疑说明文件.pdf"));
            var data = new DataInterfaceModel();
            GIssuance.Xml.RunCompile(工作目录("标书生成", "模板", "PBZB.xml"), Path.Combine(dir, "PBZB.xml"), data, typeof(DataInterfaceExtension));
            var zip = 工作目录("标书", "招标文件.zip");
            GIssuance.Zip.ZipFolder(dir, zip);
            // The Base64 is read before Sign runs, so the output file carries the zip's bytes as
            // they were right after zipping.
            data.Cryptograph = Convert.ToBase64String(File.ReadAllBytes(zip));
            GIssuance.Security.Sign(zip);
            var outFile = 工作目录("标书", 答疑 ? "答疑.dyf" : "招标.zbf");
            GIssuance.Xml.RunCompile(工作目录("标书生成", "模板", 答疑 ? "DYFileInfo.xml" : "ZBFileInfo.xml"), outFile, data);
            return outFile;
        }

        /// <summary>
        /// A new viewer module opens the file, and the headers of its navigation menus are
        /// returned, one for each PDF it lists.
        /// </summary>
        private static string[] 列出(string file) =>
            ((NavTreeMainPageModel)new GViewerRegionModule().AcceptAndOpen(file)).NavTree.Select(p => p.Header).ToArray();

        [Fact]
        public void 签章_转换范本为PDF并盖章()
        {
            var tree = 签章();

            Assert.Equal(new[] { "招标文件", "保证金委托书" }, tree.NavTree.Select(p => p.Header));
            Assert.True(数据.是否已转换);
            // The conversion must leave 招标书.pdf with five pages and five bookmarks, one for each
            // section title.
            using (var pdf = PdfReader.Open(工作目录("示范文本", "招标书.pdf"), PdfDocumentOpenMode.Import))
            {
                Assert.Equal(5, pdf.PageCount);
                Assert.Equal(new[] { "封面", "投标函及投标函附录", "评标办法", "合同条款及格式", "投标文件格式" }, pdf.Outlines.Select(p => p.Title));
            }
            Assert.Equal(1, GSignature.GetSealCount(工作目录("示范文本", "保证金委托书.pdf")));
            Assert.True(流程("生成招标文件").Enabled());
            // Changing project data after sealing turns the generate flow off again.
            数据.项目信息.项目名称 = "改名";
            Assert.False(流程("生成招标文件").Enabled());
        }

        [Fact]
        public void 签章_缺错时不可用_转换失败时提示()
        {
            新工程();
            // While the required fields are empty, the signature flow is disabled.
            Assert.False(流程("签章").Enabled());
            填写必填项();
            // Without the sample PDF the flow is still enabled. The click returns without an
            // exception and leaves 是否已转换 false.
            File.Delete(样例PDF);
            Assert.True(流程("签章").Enabled());
            ServiceManager.WorkBenchService.点击流程(流程("签章"));
            Assert.False(数据.是否已转换);
        }

        [Fact]
        public void 答疑签章_含答疑文件()
        {
            var tree = 签章(答疑: true);
            Assert.Equal(new[] { "招标文件", "保证金委托书", "答疑文件" }, tree.NavTree.Select(p => p.Header));
            Assert.Equal(1, GSignature.GetSealCount(工作目录("答疑", "答疑文件.pdf")));
            Assert.True(流程("生成答疑文件").Enabled());
        }

        [Fact]
        public void 招标文件_校验签名并列出PDF()
        {
            签章();
            var file = 生成(答疑: false);

            Assert.Equal(new[] { "招标文件文字部分", "保证金委托书" }, 列出(file));
            Assert.Contains(ServiceManager.WorkBenchService.ToolPads, p => p.Header == "导出");
            Assert.Equal("zentelix.房建.全过程咨询", PrivoNiaCommon.GetZBFile(file));
            Assert.Equal(ServiceManager.RModule.Version, PrivoNiaCommon.GetZBVersion(file));

            var pbzb = XDocument.Load(工作目录("标书", "招标文件", "PBZB.xml")).Root;
            Assert.Equal("某某全过程工程咨询服务", pbzb.Attribute("XiangMuName").Value);
            var steps = pbzb.Descendants("PingShenBuZhou").ToList();
            Assert.Equal(6, steps.Count);
            Assert.Equal("2", steps[0].Attribute("Type").Value);
            Assert.Equal(new[] { "3", "4" }, steps[1].Elements("PingShenXiang").Select(p => p.Attribute("Score").Value));
        }

        [Fact]
        public void 改动过的招标文件_拒绝()
        {
            签章();
            var file = 生成(答疑: false);
            var zip = 工作目录("标书", "招标文件.zip");
            // Adding an entry changes the zip, and its new Base64 replaces ZBFileContent, so the
            // content no longer matches what was signed.
            using (var archive = ZipFile.Open(zip, ZipArchiveMode.Update))
                archive.CreateEntry("附加.txt");
            var doc = XDocument.Load(file);
            doc.Root.Element("ZBFileContent").Value = Convert.ToBase64String(File.ReadAllBytes(zip));
            doc.Save(file);

            // The viewer and the header reader must both refuse the altered file, with the same
            // message.
            Assert.Equal("文件解密或校验签名失败", Assert.Throws<Exception>(() => 列出(file)).Message);
            Assert.Equal("文件解密或校验签名失败", Assert.Throws<Exception>(() => PrivoNiaCommon.GetZBFile(file)).Message);
        }

        [Fact]
        public void 答疑文件_校验签名并列出PDF()
        {
            签章(答疑: true);
            var file = 生成(答疑: true);

            Assert.Equal(new[] { "招标文件文字部分", "保证金委托书", "答疑说明文件" }, 列出(file));
            Assert.Equal("zentelix.房建.全过程咨询", PrivoNiaCommon.GetDYFile(file));
        }

        /// <summary> 投标文件内容：TB.xml 与 BiaoShu 下的商务标、技术标 </summary>
        private static string 投标文件内容()
        {
            var dir = 临时目录();
            Directory.CreateDirectory(Path.Combine(dir, "BiaoShu"));
            // TB.xml lists three entries. The last one points to a PDF that is never written, so
            // the listing must skip it and give only 商务标 and 技术标.
            new XElement("XiangMuInfo", new XElement("BiaoShu",
                new XElement("TBFiles", new XAttribute("FileName", "商务标"), new XAttribute("TenderName", "商务标.pdf")),
                new XElement("TBFilesTech", new XAttribute("FileName", "技术标"), new XAttribute("TenderName", "技术标.pdf")),
                new XElement("TBFiles", new XAttribute("FileName", "缺失"), new XAttribute("TenderName", "缺失.pdf")))).Save(Path.Combine(dir, "TB.xml"));
            File.Copy(样例PDF, Path.Combine(dir, "BiaoShu", "商务标.pdf"));
            File.Copy(样例PDF, Path.Combine(dir, "BiaoShu", "技术标.pdf"));
            var zip = Path.Combine(临时目录(), "投标文件.zip");
            ZipFile.CreateFromDirectory(dir, zip);
            return zip;
        }

        [Fact]
        public void 加密投标文件_用CA锁解密并列出PDF()
        {
            新工程();
            var rsa = 插入CA锁();
            var zip = 投标文件内容();
            // The bid is encrypted with AES-256 in CBC mode, using the generated IV. The envelope
            // holds the 32-byte key followed by the 16-byte IV, encrypted with PKCS#1 padding
            // under the RSA key returned when the CA lock is inserted. The viewer must undo both
            // layers to reach the zip.
            using var aes = Aes.Create();
            aes.KeySize = 256;
            var cipher = aes.EncryptCbc(File.ReadAllBytes(zip), aes.IV);
            var envelope = rsa.Encrypt(aes.Key.Concat(aes.IV).ToArray(), RSAEncryptionPadding.Pkcs1);
            var file = Path.Combine(临时目录(), "投标.tbf");
            new XElement("TBFile", new XElement("Cryptograph", Convert.ToBase64String(cipher)), new XElement("DigitalEnvelope", Convert.ToBase64String(envelope))).Save(file);

            Assert.Equal(new[] { "商务标", "技术标" }, 列出(file));
        }

        [Fact]
        public void 未加密投标文件_列出PDF_不支持的类型报错()
        {
            新工程();
            var file = Path.Combine(临时目录(), "投标.tbz");
            // An unencrypted bid is the plain zip renamed to .tbz.
            File.Copy(投标文件内容(), file);

            Assert.Equal(new[] { "商务标", "技术标" }, 列出(file));
            // A plain PDF is not a type the viewer accepts, so listing it throws with this
            // message.
            Assert.Equal("解析失败，不支持的文件类型", Assert.Throws<Exception>(() => 列出(样例PDF)).Message);
        }
    }
}
