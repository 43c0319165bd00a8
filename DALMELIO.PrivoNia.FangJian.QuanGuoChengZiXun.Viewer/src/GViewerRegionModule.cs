/*
 * Opens a wrapped document file and turns its contents into a list of navigation menus, each
 * pointing at one extracted file to be shown by a signature page model. OpenFile picks one of four
 * paths by file extension. Three paths read a Base64 payload from an XML wrapper into a new
 * timestamped temp folder, then verify its signature or decrypt it, unzip it and read a manifest
 * XML. The fourth unzips the input directly. AcceptAndOpen wraps the resulting menus in a page
 * model and registers an export tool. The shared TempFolder is set by OpenFile and is read later
 * by the debug tool and LoadBQItemFiles, so OpenFile must run before either of them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;
using System.Windows.Controls;
using System.Xml;
using DALMELIO.Framework;
using DALMELIO.Framework.GIssuance;
using Microsoft.Win32;
using File = System.IO.File;
using Path = System.IO.Path;

namespace DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.Viewer
{
    /// <summary>
    /// Viewer module that plugs into the workbench through the GEBViewerBase overrides; the real
    /// work is in AcceptAndOpen and OpenFile.
    /// </summary>
    public class GViewerRegionModule : GEBViewerBase
    {
        /// <summary>
        /// Set by AcceptAndOpen and read by the export tool's command and Enabled lambdas each time
        /// they run, so they always see the most recently opened page.
        /// </summary>
        private NavTreeMainPageModel PageModel { get; set; }
        /// <summary>
        /// Per-open working folder, reassigned on every OpenFile call, even one that then fails on
        /// an unsupported extension.
        /// </summary>
        private string TempFolder { get; set; }
        #region Impliment

        public override string Version
        {
            // Reports the version of the assembly that contains this module.
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        public override bool AcceptFile(string file)
        {
            try
            {
                // Every file is accepted here; unsupported extensions are rejected later, when
                // OpenFile throws.
                return true;
            }
            catch (Exception ex)
            {
                ServiceManager.LogError("匹配文件", ex);
                return false;
            }
        }

        /// <summary>
        /// No model setup is needed; all state is built lazily in AcceptAndOpen.
        /// </summary>
        public override void CreateModel()
        {
        }

        /// <summary>
        /// Intentionally empty; tools are registered per file in AcceptAndOpen instead.
        /// </summary>
        public override void InitWorkBench()
        {
        }

        private NavTreeMainPageModel pageMode { get; set; }
        public override WpfPageModel AcceptAndOpen(string filepath)
        {
            // OpenFile runs first; if it throws, nothing is added to the workbench and the
            // exception reaches the caller.
            PageModel = new NavTreeMainPageModel(OpenFile(filepath));
            // Every call adds one more export tool, and its command captures the filepath of this
            // call for naming the exported file.
            ServiceManager.WorkBenchService.ToolPads.Add(new NavTool("导出")
            {
                IcoImage = "导出.png",
                Command = new ToolCommand(sender =>
                {
                    if (PageModel != null && PageModel.SelectMenu != null)
                    {
                        // The suggested name joins the input's bare name and the selected menu
                        // header, e.g. "项目.xyz" with header "A" gives "项目_A".
                        string fileName = string.Format("{0}_{1}", Path.GetFileNameWithoutExtension(filepath),
                            PageModel.SelectMenu.Header);
                        // Each menu built by OpenFile and LoadBQItemFiles carries a
                        // SignaturePageModel, whose File is the extracted file on disk.
                        SignaturePageModel selectItemPageModel = PageModel.SelectMenu.PageModel as SignaturePageModel;
                        string filePath = selectItemPageModel.File;
                        SaveFileDialog saveFileDialog = new SaveFileDialog();
                        saveFileDialog.Filter = @"pdf|*.pdf";
                        saveFileDialog.FileName = fileName;
                        bool? result = saveFileDialog.ShowDialog();
                        if (result == true)
                        {
                            // The extracted file inside TempFolder is copied, not the wrapped
                            // input, and only when the dialog returns true.
                            GFileHelper.FileCopy(filePath, saveFileDialog.FileName, 5);
                            GMessageHelper.ShowSuccessInfo("导出成功！");
                        }
                    }
                }),
                Enabled = () => PageModel != null && PageModel.SelectMenu != null
            });
            //调试: 添加临时目录打开
            if (ServiceManager.IsDebug)
            {
                // The debug tool opens whatever TempFolder holds when it is clicked, i.e. the
                // folder of the last OpenFile call.
                ServiceManager.WorkBenchService.DebugTools.Add(new NavTool("临时目录")
                {
                    Command = new ToolCommand(sender => { System.Diagnostics.Process.Start(TempFolder); })
                });
            }
            // The same model instance that the export tool reads through the PageModel property.
            return PageModel;
        }

        #endregion
        /// <summary>
        /// Builds menus for one input file; the extension decides the branch, and each branch
        /// throws a plain Exception with a message when a required part is missing or fails.
        /// </summary>
        public ObservableCollection<NavMenu> OpenFile(string path)
        {
            try
            {
                ObservableCollection<NavMenu> navItems = new ObservableCollection<NavMenu>();
                // Ticks give each open its own folder, e.g.
                // AppRoot\datas\views\638000000000000000, so extracted files from earlier opens
                // are not overwritten.
                TempFolder = Path.Combine(ServiceManager.AppRoot, "datas", "views", DateTime.Now.Ticks.ToString());
                // Lower-casing makes the input case-insensitive, but the comparisons below are
                // exact, so they only match configured extensions written in lower case.
                string ext = Path.GetExtension(path).ToLower();
                if (ext == ServiceManager.Region.扩展名.招标文件)
                {
                    XmlDocument xmldoc = new XmlDocument();
                    xmldoc.Load(path);
                    //文件内容
                    string zbFileContent = (xmldoc.SelectSingleNode("ZBFile/ZBFileContent") as XmlElement)?.InnerText;
                    // The `as XmlElement` plus `?.` yields null for a missing node, so a missing
                    // element and an empty one both fail this check.
                    if (string.IsNullOrEmpty(zbFileContent))
                        throw new Exception("文件信息损坏：ZBFileContent为空！");
                    //签名
                    string zbFileDigitalSignal =
                        (xmldoc.SelectSingleNode("ZBFile/ZBFileDigitalSignal") as XmlElement)?.InnerText;
                    if (string.IsNullOrEmpty(zbFileDigitalSignal))
                        throw new Exception("文件信息损坏：ZBFileDigitalSignal为空！");
                    //公钥
                    string zbRPublicKey = (xmldoc.SelectSingleNode("ZBFile/ZBRPublicKey") as XmlElement)?.InnerText;
                    if (string.IsNullOrEmpty(zbRPublicKey))
                        throw new Exception("文件信息损坏：ZBRPublicKey为空！");
                    //写入文件
                    if (!Directory.Exists(TempFolder))
                        Directory.CreateDirectory(TempFolder); // 不存在  创建文件夹

                    // The signature is checked against the decoded bytes as written to disk, so
                    // the file must be fully written before VerifySign runs.
                    Base64StrToFile(zbFileContent, Path.Combine(TempFolder, "招标文件.zip"));
                    try
                    {
                        //校验签名
                        if (!Security.VerifySign(Path.Combine(TempFolder, "招标文件.zip"), zbFileDigitalSignal, zbRPublicKey))
                            throw new Exception("文件解密或校验签名失败");
                    }
                    catch (Exception e)
                    {
                        // Only this one HResult is turned into the certificate/CA message; every
                        // other failure keeps its own exception.
                        if (e.HResult == -2146232800)
                        {
                            throw new Exception("证书未注册到系统中，请确认已安装CA驱动并接入CA锁。");
                        }
                        // Bare throw rethrows the original exception with its stack trace intact.
                        throw;
                    }
                    //解压ZIP
                    string unzipFolder = Path.Combine(TempFolder, "招标文件");
                    // The archive is checked before extraction so a corrupt payload produces a
                    // readable message instead of an extraction error.
                    if (!ZipHelper.CheckZip(Path.Combine(TempFolder, "招标文件.zip")))
                        throw new Exception("文件损坏，未能解包");
                    ZipHelper.UnZipFile(Path.Combine(TempFolder, "招标文件.zip"), unzipFolder);
                    // The manifest is required; without it no menus can be built.
                    if (!DALMELIO.Framework.GIssuance.File.IsExists(Path.Combine(unzipFolder, "PBZB.xml")))
                        throw new Exception("验证不通过[缺失 PBZB.xml]");

                    XmlDocument pbxmldoc = new XmlDocument();
                    pbxmldoc.Load(Path.Combine(unzipFolder, "PBZB.xml"));
                    // Each ZBFile node lists one document: FileName is the menu caption and
                    // TenderName is the path relative to the unzip folder.
                    XmlNodeList tenderList = pbxmldoc.SelectNodes("XiangMuInfo/BiaoShu/ZBFileTender/ZBFile");
                    if (tenderList != null)
                    {
                        foreach (XmlNode tenderNode in tenderList)
                        {
                            // A node missing either attribute makes the indexer return null, so
                            // .Value throws and the whole open fails.
                            string fileName = tenderNode.Attributes["FileName"].Value;
                            string tenderName = tenderNode.Attributes["TenderName"].Value;
                            var tenderPath = Path.Combine(unzipFolder, tenderName);
                            // Listed files that were not extracted are skipped silently, so the
                            // result may have fewer menus than nodes.
                            if (File.Exists(tenderPath))
                                navItems.Add(new NavMenu(fileName, new SignaturePageModel(tenderPath, false, true), ""));
                        }
                    }
                }
                else if (ext == ServiceManager.Region.扩展名.答疑文件)
                {
                    // Same steps as the branch above, but reads the DYFile element names, and its
                    // public key comes from DYFile/ZBRPublicKey; it writes to the same zip and
                    // folder names.
                    XmlDocument xmldoc = new XmlDocument();
                    xmldoc.Load(path);
                    //文件内容
                    string zbFileContent =
                        (xmldoc.SelectSingleNode("DYFile/DYFileContent") as XmlElement)?.InnerText;
                    if (string.IsNullOrEmpty(zbFileContent))
                        throw new Exception("文件信息损坏：DYFileContent为空！");
                    //签名
                    string zbFileDigitalSignal =
                        (xmldoc.SelectSingleNode("DYFile/DYFileDigitalSignal") as XmlElement)?.InnerText;
                    if (string.IsNullOrEmpty(zbFileDigitalSignal))
                        throw new Exception("文件信息损坏：DYFileDigitalSignal为空！");
                    //公钥
                    string zbRPublicKey = (xmldoc.SelectSingleNode("DYFile/ZBRPublicKey") as XmlElement)?.InnerText;
                    if (string.IsNullOrEmpty(zbRPublicKey))
                        throw new Exception("文件信息损坏：ZBRPublicKey为空！");
                    //写入文件
                    if (!Directory.Exists(TempFolder))
                        Directory.CreateDirectory(TempFolder); // 不存在  创建文件夹

                    Base64StrToFile(zbFileContent, Path.Combine(TempFolder, "招标文件.zip"));
                    try
                    {
                        //校验签名
                        if (!Security.VerifySign(Path.Combine(TempFolder, "招标文件.zip"), zbFileDigitalSignal, zbRPublicKey))
                            throw new Exception("文件解密或校验签名失败");
                    }
                    catch (Exception e)
                    {
                        if (e.HResult == -2146232800)
                        {
                            throw new Exception("证书未注册到系统中，请确认已安装CA驱动并接入CA锁。");
                        }
                        throw;
                    }
                    //解压ZIP
                    string unzipFolder = Path.Combine(TempFolder, "招标文件");
                    if (!ZipHelper.CheckZip(Path.Combine(TempFolder, "招标文件.zip")))
                        throw new Exception("文件损坏，未能解包");
                    ZipHelper.UnZipFile(Path.Combine(TempFolder, "招标文件.zip"), unzipFolder);
                    if (!DALMELIO.Framework.GIssuance.File.IsExists(Path.Combine(unzipFolder, "PBZB.xml")))
                        throw new Exception("验证不通过[缺失 PBZB.xml]");

                    XmlDocument pbxmldoc = new XmlDocument();
                    pbxmldoc.Load(Path.Combine(unzipFolder, "PBZB.xml"));
                    XmlNodeList tenderList = pbxmldoc.SelectNodes("XiangMuInfo/BiaoShu/ZBFileTender/ZBFile");
                    if (tenderList != null)
                    {
                        foreach (XmlNode tenderNode in tenderList)
                        {
                            string fileName = tenderNode.Attributes["FileName"].Value;
                            string tenderName = tenderNode.Attributes["TenderName"].Value;
                            var tenderPath = Path.Combine(unzipFolder, tenderName);
                            if (File.Exists(tenderPath))
                                navItems.Add(new NavMenu(fileName, new SignaturePageModel(tenderPath, false, true), ""));
                        }
                    }
                }
                else if (ext == ServiceManager.Region.扩展名.投标文件)
                {                                      
                    // Encrypted branch: the payload is decrypted with the digital envelope instead
                    // of being signature-checked.
                    XmlDocument xmldoc = new XmlDocument();
                    xmldoc.Load(path);
                    //文件内容
                    string fileContent = (xmldoc.SelectSingleNode("TBFile/Cryptograph") as XmlElement)?.InnerText;
                    // Only Cryptograph is validated; it is read again below into encrpytion for
                    // decoding.
                    if (string.IsNullOrEmpty(fileContent))
                        throw new Exception("文件信息损坏：Cryptograph为空！");
                    //数字信封
                    string fileSignal = xmldoc.SelectSingleNode("TBFile/DigitalEnvelope")?.InnerText;
                    //加密内容
                    string encrpytion = xmldoc.SelectSingleNode("TBFile/Cryptograph")?.InnerText;
                    //写入文件
                    if (!Directory.Exists(TempFolder))
                        Directory.CreateDirectory(TempFolder); // 不存在  创建文件夹

                    // The decoded ciphertext is written as Decrypt.zip.enc, and Decrypt writes the
                    // plain archive to Decrypt.zip next to it.
                    Base64StrToFile(encrpytion, Path.Combine(TempFolder, "Decrypt.zip.enc"));
                    try
                    {
                        //首先进行解密操作
                        Security.Decrypt(Path.Combine(TempFolder, "Decrypt.zip.enc"),
                            Path.Combine(TempFolder, "Decrypt.zip"), fileSignal);
                    }
                    catch (Exception e)
                    {
                        // Same HResult mapping as the signature branches, applied to decryption
                        // failures.
                        if (e.HResult == -2146232800)
                        {
                            throw new Exception("证书未注册到系统中，请确认已安装CA驱动并接入CA锁。");
                        }
                        throw;
                    }
                    //解压ZIP
                    Zip.UnZip(Path.Combine(TempFolder, "Decrypt.zip"), TempFolder);
                    // This archive is extracted straight into TempFolder, so TB.xml and the
                    // BiaoShu folder sit beside Decrypt.zip rather than in a subfolder.
                    if (!DALMELIO.Framework.GIssuance.File.IsExists(Path.Combine(TempFolder, "TB.xml")))
                        throw new Exception("验证不通过[缺失 TB.xml]");

                    XmlDocument pbxmldoc = new XmlDocument();
                    pbxmldoc.Load(Path.Combine(TempFolder, "TB.xml"));
                    // TBFiles entries are added first and TBFilesTech entries after them, which
                    // fixes the menu order.
                    XmlNodeList tbFilesList = pbxmldoc.SelectNodes("XiangMuInfo/BiaoShu/TBFiles");
                    if (tbFilesList != null)
                    {
                        foreach (XmlNode tenderNode in tbFilesList)
                        {
                            string fileName = tenderNode.Attributes["FileName"].Value;
                            string tenderName = tenderNode.Attributes["TenderName"].Value;
                            // Document paths resolve under the BiaoShu subfolder, unlike the
                            // ZBFile branches, which resolve directly under the unzip folder.
                            var tenderPath = Path.Combine(TempFolder, "BiaoShu", tenderName);
                            if (File.Exists(tenderPath))
                                navItems.Add(new NavMenu(fileName, new SignaturePageModel(tenderPath, false, true), ""));
                        }
                    }
                    //加载技术标文件
                    XmlNodeList tbFilesTechList = pbxmldoc.SelectNodes("XiangMuInfo/BiaoShu/TBFilesTech");
                    if (tbFilesTechList != null)
                    {
                        foreach (XmlNode tbFilesTechNode in tbFilesTechList)
                        {
                            string fileName = tbFilesTechNode.Attributes["FileName"].Value;
                            string tenderName = tbFilesTechNode.Attributes["TenderName"].Value;
                            var tenderPath = Path.Combine(TempFolder, "BiaoShu", tenderName);
                            if (File.Exists(tenderPath))
                            {
                                navItems.Add(new NavMenu(fileName, new SignaturePageModel(tenderPath, false, true), ""));
                            }
                        }
                    }
                }
                //支持解析未加密投标文件
                else if (ext == ServiceManager.Region.扩展名.未加密投标文件)
                {
                    //解压ZIP
                    string unzipFolder = Path.Combine(TempFolder, "投标文件");
                    // The input itself is the archive: there is no XML wrapper, signature check or
                    // decryption, and it is extracted into the 投标文件 subfolder.
                    ZipHelper.UnZipFile(path, unzipFolder);
                    if (!DALMELIO.Framework.GIssuance.File.IsExists(Path.Combine(unzipFolder, "TB.xml")))
                        throw new Exception("验证不通过[缺失 TB.xml]");

                    XmlDocument pbxmldoc = new XmlDocument();
                    pbxmldoc.Load(Path.Combine(unzipFolder, "TB.xml"));
                    //加载商务标文件
                    XmlNodeList tbFilesList = pbxmldoc.SelectNodes("XiangMuInfo/BiaoShu/TBFiles");
                    if (tbFilesList != null)
                    {
                        foreach (XmlNode tenderNode in tbFilesList)
                        {
                            string fileName = tenderNode.Attributes["FileName"].Value;
                            string tenderName = tenderNode.Attributes["TenderName"].Value;
                            // Same BiaoShu layout as the decrypted branch, relative to the 投标文件
                            // folder.
                            var tenderPath = Path.Combine(unzipFolder, "BiaoShu", tenderName);
                            if (File.Exists(tenderPath))
                                navItems.Add(new NavMenu(fileName, new SignaturePageModel(tenderPath, false, true), ""));
                        }
                    }
                    //加载技术标文件
                    XmlNodeList tbFilesTechList = pbxmldoc.SelectNodes("XiangMuInfo/BiaoShu/TBFilesTech");
                    if (tbFilesTechList != null)
                    {
                        foreach (XmlNode tbFilesTechNode in tbFilesTechList)
                        {
                            string fileName = tbFilesTechNode.Attributes["FileName"].Value;
                            string tenderName = tbFilesTechNode.Attributes["TenderName"].Value;
                            var tenderPath = Path.Combine(unzipFolder, "BiaoShu", tenderName);
                            if (File.Exists(tenderPath))
                            {
                                navItems.Add(new NavMenu(fileName, new SignaturePageModel(tenderPath, false, true), ""));
                            }
                        }
                    }
                }
                else
                {
                    // Reached for any extension that matches none of the four configured ones.
                    throw new Exception("解析失败，不支持的文件类型");
                }

                // May be empty when the manifest lists no documents or none of them exist on disk.
                return navItems;
            }
            catch (AggregateException e)
            {
                // Only AggregateException is handled here; every other exception, including the
                // ones thrown above, propagates unchanged.
                string exMessage = "";
                foreach (Exception ex in e.InnerExceptions)
                {
                    exMessage += string.Format("{0},", ex.Message);
                }
                // Messages "A" and "B" build "A,B,", and trimming gives "A,B"; the trim also
                // strips commas at the ends of the messages themselves.
                exMessage = exMessage.Trim(',');
                ServiceManager.LoggerFacade.Error(exMessage, null);
                // The combined text is logged, then rethrown as a single plain Exception, so the
                // inner exception objects are not passed on.
                throw new Exception(exMessage);
            }
        }

        public List<NavMenu> LoadBQItemFiles(string workpath)
        {
            List<NavMenu> itemList = new List<NavMenu>();
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(Path.Combine(TempFolder, "项目信息.xml"));
            // If 标段列表 is absent, SelectSingleNode returns null and the chained SelectNodes call
            // throws.
            XmlNodeList list = xmldoc.SelectSingleNode("项目信息/标段列表").SelectNodes("标段信息");
            foreach (XmlNode node in list)
            {
                // GetAttribute returns an empty string for a missing attribute rather than
                // throwing.
                string uid = ((XmlElement)node).GetAttribute("唯一标识");
                string name = ((XmlElement)node).GetAttribute("标段名称");

                string filepath = Path.Combine(workpath, uid);
                //招标清单
                string tempz = Path.Combine(filepath, "招标清单.pdf");
                if (File.Exists(tempz))
                {
                    // The caption is the section name with the _招标清单 suffix, e.g. "一标段_招标清单".
                    itemList.Add(new NavMenu(name + "_招标清单", new SignaturePageModel(tempz, false, true), ""));
                }
            }
            // Sections without the PDF are skipped, so the list can be empty.
            return itemList;
        } 

        /// <summary>
        /// Base64编码字符转文件 
        /// </summary>
        /// <param name="base64Str">base64</param>
        /// <param name="outPath">文件路径</param>
        private void Base64StrToFile(string base64Str, string outPath)
        {
            // Invalid Base64 throws FormatException and null throws ArgumentNullException, both
            // before any file is created.
            byte[] data = Convert.FromBase64String(base64Str);
            // FileMode.Create truncates an existing file, so reusing a file name replaces earlier
            // content.
            using (FileStream fs = new FileStream(outPath, FileMode.Create, FileAccess.Write))
            {
                fs.Write(data, 0, data.Length);
                fs.Flush();
            }
        }
    }
}
