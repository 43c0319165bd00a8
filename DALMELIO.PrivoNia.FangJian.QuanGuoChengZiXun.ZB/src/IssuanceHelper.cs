/*
 * Produces the signed bid package and checks it by reading it back. Each public method runs on a
 * ProgressBarTasker in the following order: save the solution, check seal counts, read the company
 * name from the CA lock, and clear 标书. It then copies the signed PDFs into a staging folder,
 * renders PBZB.xml, zips and Base64-encodes the folder, and signs the zip. The outer XML is
 * rendered from a template and copied to the chosen file. That file is then parsed, decoded,
 * signature-verified and unzipped into a temp folder (UnZipDir) to confirm the expected files.
 * Success is recorded on the UI thread; any failure is logged and shown.
 */
using System;
using System.Windows;
using System.IO;
using System.Xml;
using DALMELIO.Framework;
using GIssuance = DALMELIO.Framework.GIssuance;

namespace DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB
{
    internal class IssuanceHelper : NotifyModel
    {
        /// <summary>
        /// Empty until UnZipDir's first call. From then on it holds one GUID-named temp folder,
        /// which every later verification in the process reuses.
        /// </summary>
        static string TempUnZipPath = "";

        /// <summary>
        /// Writes the 答疑 package to filename. It needs all three PDFs (招标书, 保证金委托书, 答疑文件) to be
        /// sealed and saved. The seal checks always run here, unlike in IssuanceBidFile.
        /// </summary>
        public static void IssuanceDYBidFile(string filename)
        {
            var pTask = new ProgressBarTasker("生成答疑文件", 10);
            pTask.ConsumingTime = 10;
            pTask.StartAsync(() =>
            {
                try
                {
                    ServiceManager.SlnService.CurrentSln.SaveData();
                    pTask.Percent = 10;
                    // A seal count of zero or less on any file stops generation before anything is
                    // copied or deleted.
                    if (GSignature.GetSealCount(WorkDir(@"示范文本\招标书.pdf")) <= 0)
                        throw new Exception("招标文件没有签章或者签章后没有保存");
                    if (GSignature.GetSealCount(WorkDir(@"示范文本\保证金委托书.pdf")) <= 0)
                        throw new Exception("保证金委托书没有签章或者签章后没有保存");
                    if (GSignature.GetSealCount(WorkDir(@"答疑\答疑文件.pdf")) <= 0)
                        throw new Exception("答疑文件没有签章或者签章后没有保存");



                    string 企业名称 = string.Empty;
                    try
                    {
                        企业名称 = GIssuance.Security.CA锁内企业名称;
                        if (string.IsNullOrEmpty(企业名称))
                        {
                            GMessageHelper.ShowFailInfo("未获取到CA中的单位名称，请插入正确的CA锁！");
                            // An empty company name shows a message and returns from the task. No
                            // exception is raised, so nothing is logged and no success state is
                            // set.
                            return;
                        }
                    }
                    catch (Exception e)
                    {
                        // Only this one HResult is replaced with the certificate-registration
                        // message; every other error is rethrown unchanged and reaches the outer
                        // catch.
                        if (e.HResult == -2146232800)
                        {
                            throw new Exception("证书未注册到系统中，请确认已安装CA驱动并接入CA锁。");
                        }
                        throw;
                    }

                    var InterfaceData = new DataInterfaceModel();
                    // The whole 标书 folder is cleared first, so no files from an earlier run end up
                    // in the new zip.
                    GIssuance.File.FolderDelete(WorkDir(@"标书"));
                    pTask.Percent = 15;

                    GIssuance.File.FileCopy(WorkDir(@"示范文本\招标书.pdf"), WorkDir(@"标书\招标文件\招标文件文字部分.pdf"));
                    GIssuance.File.FileCopy(WorkDir(@"示范文本\保证金委托书.pdf"), WorkDir(@"标书\招标文件\保证金委托书.pdf"));
                    pTask.Percent = 20;

                    // 答疑文件.pdf is packaged under the name 答疑说明文件.pdf, and the verification step
                    // later looks for that name.
                    GIssuance.File.FileCopy(WorkDir(@"答疑\答疑文件.pdf"), WorkDir(@"标书\招标文件\答疑说明文件.pdf"));
                    pTask.Percent = 25;
                    

                    //生成 PBZB.xml
                    GIssuance.Xml.RunCompile(WorkDir(@"标书生成\模板\PBZB.xml"), WorkDir(@"标书\招标文件\PBZB.xml"), InterfaceData, typeof(DataInterfaceExtension));
                    pTask.Percent = 30;

                    //打包
                    GIssuance.Zip.ZipFolder(WorkDir(@"标书\招标文件"), WorkDir(@"标书\招标文件.zip"));
                    pTask.Percent = 40;

                    //生成base64编码
                    InterfaceData.Cryptograph = FileToBase64Str(WorkDir(@"标书\招标文件.zip"), WorkDir(@"标书生成\模板\DYFileInfo.xml"));
                    pTask.Percent = 50;
                    // Cryptograph is captured from the zip before Sign is called. The signature
                    // and public key used later come from InterfaceData, which is passed into both
                    // compiles and the verification.
                    GIssuance.Security.Sign(WorkDir(@"标书\招标文件.zip"));
                    pTask.Percent = 60;
                    // The staging folder is removed once zipped; only the zip remains next to the
                    // XML that follows.
                    GIssuance.File.FolderDelete(WorkDir(@"标书\招标文件\"));

                    //生成  DYFileInfo.xml
                    GIssuance.Xml.RunCompile(WorkDir(@"标书生成\模板\DYFileInfo.xml"), WorkDir(@"标书\DYFileInfo.xml"), InterfaceData);
                    pTask.Percent = 70;
                    GIssuance.File.FileCopy(WorkDir(@"标书\DYFileInfo.xml"), filename);
                    pTask.Percent = 80;
                    // Reads back the file just written to filename, not the work copy, so the
                    // checks apply to what was actually delivered. Any failure deletes filename
                    // and rethrows.
                    try
                    {
                        var xmlDoc = new XmlDocument();
                        xmlDoc.Load(filename);
                        // If the DYFileContent node is missing, Base64str is null and
                        // Convert.FromBase64String throws, which sends control to the
                        // delete-and-rethrow path.
                        var Base64str = xmlDoc.SelectSingleNode("//DYFileContent")?.InnerText;
                        if (!Directory.Exists(UnZipDir(@"标书"))) Directory.CreateDirectory(UnZipDir(@"标书"));
                        Base64StrToFile(Base64str, UnZipDir(@"标书\招标文件.zip"));
                        if (!GIssuance.Security.VerifySign(UnZipDir(@"标书\招标文件.zip"), InterfaceData.数字签名, InterfaceData.签名公钥))
                            throw new Exception("验证不通过[签名不符]");
                        GIssuance.Zip.UnZip(UnZipDir(@"标书\招标文件.zip"), UnZipDir(@"标书\招标文件"));
                        if (!GIssuance.File.IsExists(UnZipDir(@"标书\招标文件\PBZB.xml"))) throw new Exception("验证不通过[缺失 PBZB.xml]");
                        if (!GIssuance.File.IsExists(UnZipDir(@"标书\招标文件\招标文件文字部分.pdf"))) throw new Exception("验证不通过[缺失 招标文件文字部分.pdf]");
                        if (!GIssuance.File.IsExists(UnZipDir(@"标书\招标文件\保证金委托书.pdf"))) throw new Exception("验证不通过[缺失 保证金委托书.pdf]");
                        if (!GIssuance.File.IsExists(UnZipDir(@"标书\招标文件\答疑说明文件.pdf"))) throw new Exception("验证不通过[缺失 答疑说明文件.pdf]");
                    }
                    catch (Exception)
                    {
                        // Removes the output file so that a failed check leaves nothing at the
                        // chosen location.
                        File.Delete(filename);
                        throw;
                    }
                    pTask.Percent = 95;
                    // The model flags and the success message are set through the dispatcher,
                    // because this lambda runs off the UI thread.
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        pTask.Percent = 100;
                        DataModel<Model>.Current.最后一次标书位置 = filename;
                        DataModel<Model>.Current.是否已生成 = true;
                        GMessageHelper.ShowSuccessInfo("文件生成成功！");
                    });
                }
                catch (Exception ex)
                {
                    // Every exception, including verification failures, ends here; no success
                    // state is set in that case.
                    ServiceManager.LogAndShow("生成失败", ex);
                }
            }, false);
        }

        /// <summary>
        /// Writes the main 招标文件 package (ZBFileInfo.xml) to filename. The flow matches
        /// IssuanceDYBidFile but has no 答疑 file, adds a size limit, and treats a missing company
        /// name as an exception.
        /// </summary>
        public static void IssuanceBidFile(string filename)
        {
            var pTask = new ProgressBarTasker("生成招标文件", 10);
            pTask.ConsumingTime = 10;
            pTask.StartAsync(() =>
            {
                try
                {
                    ServiceManager.SlnService.CurrentSln.SaveData();
                    pTask.Percent = 10;
                    // Seal checks are skipped when ServiceManager.IsDebug is true.
                    if (!ServiceManager.IsDebug)
                    {
                        if (GSignature.GetSealCount(WorkDir(@"示范文本\招标书.pdf")) <= 0)
                            throw new Exception("招标文件没有签章或者签章后没有保存");
                        if (GSignature.GetSealCount(WorkDir(@"示范文本\保证金委托书.pdf")) <= 0)
                            throw new Exception("保证金委托书没有签章或者签章后没有保存");

                    }

                    pTask.Percent = 10;

                    string 企业名称 = string.Empty;
                    try
                    {
                        企业名称 = GIssuance.Security.CA锁内企业名称;
                        // Unlike the 答疑 variant, an empty name throws, so the failure goes through
                        // LogAndShow.
                        if (string.IsNullOrEmpty(企业名称)) throw new Exception("未获取到CA中的单位名称，请插入正确的CA锁！");
                    }
                    catch (Exception e)
                    {
                        if (e.HResult == -2146232800)
                        {
                            throw new Exception("证书未注册到系统中，请确认已安装CA驱动并接入CA锁。");
                        }
                        throw;
                    }

                    var InterfaceData = new DataInterfaceModel();
                    GIssuance.File.FolderDelete(WorkDir(@"标书"));
                    pTask.Percent = 15;

                    GIssuance.File.FileCopy(WorkDir(@"示范文本\招标书.pdf"), WorkDir(@"标书\招标文件\招标文件文字部分.pdf"));
                    GIssuance.File.FileCopy(WorkDir(@"示范文本\保证金委托书.pdf"), WorkDir(@"标书\招标文件\保证金委托书.pdf"));
                    pTask.Percent = 20;

                    //生成 PBZB.xml
                    GIssuance.Xml.RunCompile(WorkDir(@"标书生成\模板\PBZB.xml"), WorkDir(@"标书\招标文件\PBZB.xml"), InterfaceData, typeof(DataInterfaceExtension));
                    pTask.Percent = 30;

                    //打包
                    GIssuance.Zip.ZipFolder(WorkDir(@"标书\招标文件"), WorkDir(@"标书\招标文件.zip"));
                    pTask.Percent = 40;

                    //生成base64编码
                    InterfaceData.Cryptograph = FileToBase64Str(WorkDir(@"标书\招标文件.zip"), WorkDir(@"标书生成\模板\ZBFileInfo.xml"));
                    pTask.Percent = 50;
                    GIssuance.Security.Sign(WorkDir(@"标书\招标文件.zip"));
                    pTask.Percent = 60;
                    GIssuance.File.FolderDelete(WorkDir(@"标书\招标文件\"));

                    //生成  ZBFileInfo.xml
                    GIssuance.Xml.RunCompile(WorkDir(@"标书生成\模板\ZBFileInfo.xml"), WorkDir(@"标书\ZBFileInfo.xml"), InterfaceData);

                    pTask.Percent = 70;

                    FileInfo fileinfo = new FileInfo(WorkDir(@"标书\ZBFileInfo.xml"));
                    // The length is converted from bytes to MiB by dividing by 1048576. A
                    // 314572800-byte file gives 300 and throws; exactly 200 MiB still passes
                    // because the test is strictly greater.
                    float size = fileinfo.Length / 1048576f;
                    if (size > 200f)
                    {
                        throw new Exception($"文件大小超出限制200M");
                    }
                    pTask.Percent = 75;

                    // The copy happens only after the size check, so an oversized package never
                    // reaches filename.
                    GIssuance.File.FileCopy(WorkDir(@"标书\ZBFileInfo.xml"), filename);
                    pTask.Percent = 80;

                    try
                    {
                        var xmlDoc = new XmlDocument();
                        xmlDoc.Load(filename);
                        var Base64str = xmlDoc.SelectSingleNode("//ZBFileContent")?.InnerText;
                        if (!Directory.Exists(UnZipDir(@"标书"))) Directory.CreateDirectory(UnZipDir(@"标书"));
                        Base64StrToFile(Base64str, UnZipDir(@"标书\招标文件.zip"));
                        if (!GIssuance.Security.VerifySign(UnZipDir(@"标书\招标文件.zip"), InterfaceData.数字签名, InterfaceData.签名公钥))
                            throw new Exception("验证不通过[签名不符]");
                        GIssuance.Zip.UnZip(UnZipDir(@"标书\招标文件.zip"), UnZipDir(@"标书\招标文件"));
                        if (!GIssuance.File.IsExists(UnZipDir(@"标书\招标文件\PBZB.xml"))) throw new Exception("验证不通过[缺失 PBZB.xml]");
                        if (!GIssuance.File.IsExists(UnZipDir(@"标书\招标文件\招标文件文字部分.pdf"))) throw new Exception("验证不通过[缺失 招标文件文字部分.pdf]");
                        if (!GIssuance.File.IsExists(UnZipDir(@"标书\招标文件\保证金委托书.pdf"))) throw new Exception("验证不通过[缺失 保证金委托书.pdf]");
                    }
                    catch (Exception)
                    {
                        File.Delete(filename);
                        throw;
                    }
                    pTask.Percent = 95;
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        pTask.Percent = 100;
                        DataModel<Model>.Current.最后一次标书位置 = filename;
                        DataModel<Model>.Current.是否已生成 = true;
                        GMessageHelper.ShowSuccessInfo("文件生成成功！");
                    });
                }
                catch (Exception ex)
                {
                    ServiceManager.LogAndShow("生成失败", ex);
                }
            }, false);
        }
        /// <summary>
        /// Resolves a relative path under the current solution's WorkDir.
        /// </summary>
        static string WorkDir(string value)
        {
            return Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, value);
        }

        static string UnZipDir(string value)
        {
            // The folder is created lazily as %TEMP%\GEB7UNZIP\{new GUID}, on the first call only.
            // Later calls in the same process resolve against that same folder.
            if (string.IsNullOrEmpty(TempUnZipPath)) TempUnZipPath = Path.Combine(Path.GetTempPath(), "GEB7UNZIP", Guid.NewGuid().ToString());
            return Path.Combine(TempUnZipPath, value);
        }

        /// <summary>
        /// Reads the whole file into memory and returns it as one Base64 string. If any exception
        /// occurs, it returns the value accumulated so far, which is empty unless the conversion
        /// had already finished.
        /// </summary>
        private static string FileToBase64Str(string filePath, string saveBase64StrFilePath)
        {
            string strbase64 = string.Empty;

            try
            {
                //将文件读取到字节数组中
                using (FileStream fs = new FileStream(filePath, FileMode.Open))
                {
                    byte[] filebyte = new byte[fs.Length];
                    fs.Read(filebyte, 0, filebyte.Length);

                    strbase64 = Convert.ToBase64String(filebyte);
                    fs.Close();
                }

                return strbase64;
            }
            catch (Exception)
            {
                return strbase64;
            }
        }

        /// <summary>
        /// Decodes base64Str and writes the bytes to outPath, replacing any existing file. Invalid
        /// or null input throws before the file is opened.
        /// </summary>
        private static void Base64StrToFile(string base64Str, string outPath)
        {
            byte[] bytes = Convert.FromBase64String(base64Str);
            using (FileStream FileStream = new FileStream(outPath, FileMode.Create, FileAccess.Write))
            {
                //开始写入  
                FileStream.Write(bytes, 0, bytes.Length);
                //清空缓冲区、关闭流  
                FileStream.Flush();
            }
        }
    }
}
