/*
 * Static helpers that hash strings and files, convert between text, files and Base64, read signed
 * tender package XML, and compare version strings. Hashing takes two routes. GetSha1HashByFile
 * runs raw file bytes through HashFile, HashData and ByteArrayToHexString. GetSHA1HashByAlvorio
 * and the Ehash wrappers instead hash the UTF-8 encoding of the decoded text in 1 MiB chunks. The
 * Base64 file converters chain FileToBase64Str with StrToFile, and FileToStr with Base64StrToFile,
 * treating a null from the reader as failure. GetZBFile and GetDYFile decode an embedded zip into
 * a per-call folder, verify its signature, unpack it and classify the project from PBZB.xml.
 */
using DALMELIO.Framework;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace DALMELIO.PrivoNia.Common
{
    /// <summary>
    /// Every member is static, so callers use the class name and no instance state exists.
    /// </summary>
    public class PrivoNiaCommon
    {
        /// <summary>
        /// sha1加密字符串，返回大写
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string GetSha1HashByString(string input)
        {
            // A null input throws here, because GetBytes rejects null.
            byte[] buffer = Encoding.UTF8.GetBytes(input);
            SHA1 sha1 = new SHA1CryptoServiceProvider();
            byte[] hash = sha1.ComputeHash(buffer);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                // The "x2" format gives two lowercase hex digits per byte, so 0x0A becomes "0a".
                // ToUpper then turns the 40-character result into the same uppercase form that
                // GetSha1HashByFile returns.
                sb.Append(hash[i].ToString("x2"));
            }
            return sb.ToString().ToUpper();
        }


        #region Digest-SHA1
        /// <summary>
        /// 计算文件的 SHA1 值
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static string GetSha1HashByFile(string input)
        {
            // Returns 40 uppercase hex characters, or an empty string when the file does not
            // exist.
            return HashFile(input, "sha1");
        }

        /// <summary>
        /// 计算文件的哈希值
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="algName"></param>
        /// <returns></returns>
        private static string HashFile(string fileName, string algName)
        {
            // A missing file yields string.Empty rather than an exception. Open or read errors on
            // an existing file still throw.
            if (!File.Exists(fileName))
                return string.Empty;
            FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            byte[] hashBytes = HashData(fs, algName);
            fs.Close();
            return ByteArrayToHexString(hashBytes);
        }

        /// <summary>
        /// 通过 BitConverter 转换成 16 进制的 string
        /// </summary>
        /// <param name="buf"></param>
        /// <returns></returns>
        private static string ByteArrayToHexString(byte[] buf)
        {
            // BitConverter writes uppercase byte pairs joined by hyphens, so {0x0A, 0xFF} becomes
            // "0A-FF"; removing the hyphens gives "0AFF".
            return BitConverter.ToString(buf).Replace("-", "");
        }

        private static byte[] HashData(System.IO.Stream stream, string algName)
        {
            if (algName == null)
            {
                throw new ArgumentNullException("algName 不能为 null");
            }

            HashAlgorithm hashAlgorithm;
            // The comparison ignores case, so "SHA1" and "Sha1" both select SHA1. Any name other
            // than sha1 or md5 throws.
            if (string.Compare(algName, "sha1", true) == 0)
            {
                hashAlgorithm = SHA1.Create();
            }
            else
            {
                if (string.Compare(algName, "md5", true) != 0)
                {
                    throw new Exception("algName 只能使用 sha1 或 md5");
                }
                hashAlgorithm = MD5.Create();
            }
            // Hashes from the stream's current position to its end. HashFile passes a freshly
            // opened stream, so the whole file is covered.
            return hashAlgorithm.ComputeHash(stream);
        }
        #endregion



        /// <summary>
        /// Computes SHA1 over the UTF-8 re-encoding of the file's text as decoded by StreamReader,
        /// not over its raw bytes. It therefore matches GetSha1HashByFile only for UTF-8 files
        /// without a byte-order mark. The result is 40 uppercase hex characters.
        /// </summary>
        public static string GetSHA1HashByAlvorio(string pathName)
        {
            SHA1CryptoServiceProvider cs = new SHA1CryptoServiceProvider();
            cs.Initialize();
            //每次计算的数据长度，可修改但应大于且不等于0
            int length = 1024 * 1024;
            // The block holds chars, so a full block is 1,048,576 characters, which may encode to
            // more bytes than that in UTF-8.
            char[] block = new char[length];
            byte[] blockBytes = new byte[length];
            //实际读取到的数据长度
            int readLength = 0;
            bool isEndRead = false;
            StreamReader reader = new StreamReader(pathName);
            // Read returns 0 at end of stream and never a negative count, so the loop ends only
            // through the break below.
            while (!((readLength = reader.Read(block, 0, length)) < 0))
            {
                blockBytes = Encoding.UTF8.GetBytes(block, 0, readLength);  //******对reader中读到的字符串进行UTF8编码
                // The code treats any short read as the last one. For example, a 2.5 M-character
                // file gives two full blocks fed to TransformBlock, then a 0.5 M block passed to
                // TransformFinalBlock. When the length is an exact multiple of the block size, the
                // final call gets an empty array, which still finalizes the hash.
                if (readLength == length)    //******读满一整段时继续累计计算
                {
                    cs.TransformBlock(blockBytes, 0, blockBytes.Length, blockBytes, 0);
                }
                else
                {
                    isEndRead = true;
                    cs.TransformFinalBlock(blockBytes, 0, blockBytes.Length);
                }
                //计算到文件尾时跳出循环
                if (isEndRead)
                {
                    break;
                }
            }
            reader.Close();
            //获取sha1编码
            byte[] resultHash = cs.Hash;
            cs.Clear();
            //将hash编码从byte[]转换成string
            StringBuilder str = new StringBuilder(40);
            for (int i = 0; i < resultHash.Length; i++)
            {
                str.Append(resultHash[i].ToString("X2"));//******X表示16进制输出，2表示不足两位的部分前补0
            }
            return str.ToString();
        }


        /// <summary>
        /// 将Base64编码转换为一个普通的字符串
        /// </summary>
        /// <param name="Str"></param>
        /// <returns></returns>
        public static string FromBase64Str(string Str)
        {
            // Invalid Base64 throws FormatException. This uses Encoding.Default where DecodeBase64
            // uses UTF-8, so the two give the same text only when the default encoding is UTF-8 or
            // the bytes are ASCII.
            byte[] bytes = Convert.FromBase64String(Str);
            return Encoding.Default.GetString(bytes);
        }

        /// <summary>
        /// 将传入的文本转换为Base64编码
        /// </summary>
        /// <param name="Str"></param>
        /// <returns></returns>
        public static string ToBase64Str(string Str)
        {
            // Pairs with FromBase64Str through Encoding.Default; EncodeBase64 is the UTF-8
            // counterpart.
            byte[] bytes = Encoding.Default.GetBytes(Str);
            return Convert.ToBase64String(bytes);
        }

        /// <summary>
        /// 将文件转换为Base64编码
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static string FileToBase64Str(string filePath)
        {
            string base64Str = string.Empty;
            try
            {
                // Any failure opening or reading the file is caught and returns null, which
                // ConvertToBase64 checks. An empty file gives an empty string.
                using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    byte[] bt = new byte[fs.Length];
                    fs.Read(bt, 0, bt.Length);
                    base64Str = Convert.ToBase64String(bt);
                    fs.Close();
                }
                return base64Str;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 将字符串["base64"]另存为文件["outPath"]
        /// </summary>
        /// <param name="base64Str"></param>
        /// <param name="outPath"></param>
        public static bool Base64StrToFile(string base64Str, string outPath)
        {
            // Decoding runs before the file is opened, so invalid Base64 throws FormatException
            // without creating or truncating outPath. Valid input overwrites any existing file.
            // The method returns true or throws.
            byte[] bytes = Convert.FromBase64String(base64Str);
            using (FileStream fs = new FileStream(outPath, FileMode.Create, FileAccess.Write))
            {
                fs.Write(bytes, 0, bytes.Length);
                fs.Flush();
            }
            return true;
        }

        /// <summary>
        /// 以UTF8读取文件内容为字符串
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static string FileToStr(string filePath)
        {
            string base64Str = string.Empty;
            try
            {
                // Decodes the whole file as UTF-8. Like FileToBase64Str, it returns null on any
                // failure, which ConvertFromBase64 relies on.
                using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    byte[] bt = new byte[fs.Length];
                    fs.Read(bt, 0, bt.Length);
                    base64Str = Encoding.UTF8.GetString(bt);
                    fs.Close();
                }
                return base64Str;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 将字符串["Str"]以UTF8另存为文件["outPath"]
        /// </summary>
        /// <param name="Str"></param>
        /// <param name="outPath"></param>
        public static bool StrToFile(string Str, string outPath)
        {
            // Encoding.UTF8.GetBytes emits no byte-order mark, so the file holds exactly the UTF-8
            // bytes of Str. FileMode.Create replaces any existing file.
            byte[] bytes = Encoding.UTF8.GetBytes(Str);
            using (FileStream fs = new FileStream(outPath, FileMode.Create, FileAccess.Write))
            {
                fs.Write(bytes, 0, bytes.Length);
                fs.Flush();
            }
            return true;
        }

        /// <summary>
        /// 将原始文件转换成具有 Base64编码格式 的指定文件
        /// </summary>
        /// <param name="AFileName">原始文件路径</param>
        /// <param name="A64FileName">指定文件路径</param>
        /// <returns></returns>
        public static bool ConvertToBase64(string AFileName, string A64FileName)
        {
            var base64Str = FileToBase64Str(AFileName);
            // The && short-circuits, so a null from FileToBase64Str returns false without touching
            // A64FileName. Failures inside StrToFile throw rather than return false.
            return base64Str != null && StrToFile(base64Str, A64FileName);
        }

        /// <summary>
        /// 将具有 Base64编码格式 的文件转换为原始文件
        /// </summary>
        /// <param name="A64FileName">具有Base64编码格式的文件</param>
        /// <param name="AFileName">还原的原始文件</param>
        /// <returns></returns>
        public static bool ConvertFromBase64(string A64FileName, string AFileName)
        {
            var base64Str = FileToStr(A64FileName);
            // A null from FileToStr returns false. Content that is not valid Base64 throws from
            // Base64StrToFile.
            return base64Str != null && Base64StrToFile(base64Str, AFileName);
        }

        /// <summary>
        /// 将字符串编码为 Base64 字符串
        /// </summary>
        /// <param name="normalStr">字符串</param>
        /// <returns>Base64 字符串</returns>
        public static string EncodeBase64(string normalStr)
        {
            var bytes = Encoding.UTF8.GetBytes(normalStr);
            return Convert.ToBase64String(bytes);
        }

        /// <summary>
        /// 将 Base64 字符串解码为普通字符串
        /// </summary>
        /// <param name="base64Str">Base64 字符串</param>
        /// <returns>字符串</returns>
        public static string DecodeBase64(string base64Str)
        {
            var bytes = Convert.FromBase64String(base64Str);
            return Encoding.UTF8.GetString(bytes);
        }

        /// <summary>
        /// 提供给南京，产生Ehash编码
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public static string GetAlvorioEhashByFile(string file)
        {
            // Gives the same value as calling GetSHA1HashByAlvorio directly on the file.
            return GetSHA1HashByAlvorio(file);
        }

        /// <summary>
        /// 提供给南京，产生Ehash编码
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string GetAlvorioEhashByString(string str)
        {
            // The temporary file has a fixed name in the application base directory. Any existing
            // copy is deleted first, and the finally block removes it even when hashing throws.
            string path = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "Ehash.temp";
            if (File.Exists(path))
                File.Delete(path);
            try
            {
                if (!PrivoNiaCommon.StrToFile(str, path))
                    throw new Exception("StrToFile Error：字符串另存成文件失败！");
                // StrToFile writes BOM-less UTF-8 and the reader decodes it back to the same text,
                // so for well-formed input this returns the uppercase SHA1 of str's UTF-8 bytes.
                return GetSHA1HashByAlvorio(path);
            }
            finally
            {
                if (File.Exists(path))
                    File.Delete(path);
            }
        }

        /// <summary>
        /// 提供给南京，产生获取招标文件项目分类/动态标书文件分类
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string GetZBFile(string path)
        {
            string typeName = "";
            // A new folder, named by the current tick count under AppRoot/datas/views, holds the
            // decoded zip and its unpacked contents.
            string tempPath = Path.Combine(ServiceManager.AppRoot, "datas", "views", DateTime.Now.Ticks.ToString());
            XmlDocument xml = new XmlDocument();
            // A null resolver stops the loader from fetching external DTDs or entities referenced
            // by the file.
            xml.XmlResolver = null;
            xml.Load(path);
            // The root must be ZBFile. A missing node gives null and an empty element gives empty
            // text; both are reported as damage before any file is written.
            string content = (xml.SelectSingleNode("ZBFile/ZBFileContent") as XmlElement)?.InnerText;
            if (string.IsNullOrEmpty(content))
                throw new Exception("文件信息损坏：ZBFileContent为空！");
            string sign = (xml.SelectSingleNode("ZBFile/ZBFileDigitalSignal") as XmlElement)?.InnerText;
            if (string.IsNullOrEmpty(sign))
                throw new Exception("文件信息损坏：ZBFileDigitalSignal为空！");
            string pubk = (xml.SelectSingleNode("ZBFile/ZBRPublicKey") as XmlElement)?.InnerText;
            if (string.IsNullOrEmpty(pubk))
                throw new Exception("文件信息损坏：ZBRPublicKey为空！");
            if (!Directory.Exists(tempPath))
                Directory.CreateDirectory(tempPath);
            // The content element holds the zip as Base64. Invalid Base64 throws FormatException
            // here, after the folder has been created.
            PrivoNiaCommon.Base64StrToFile(content, Path.Combine(tempPath, "招标文件.zip"));
            bool verified = false;
            try
            {
                verified = DALMELIO.Framework.GIssuance.Security.VerifySign(Path.Combine(tempPath, "招标文件.zip"), sign, pubk);
            }
            catch (Exception ex)
            {
                // Only an exception with this HResult becomes the certificate message. Any other
                // exception is swallowed, leaving verified false, so the check below throws the
                // generic signature error.
                if (ex.HResult == -2146232800)
                {
                    throw new Exception("证书未注册到系统中，请确认已安装CA驱动并接入CA锁。");
                }
                
            }
            if (!verified)
                throw new Exception("文件解密或校验签名失败");
            
            string filePath = Path.Combine(tempPath, "招标文件");
            // The zip is checked before unpacking, and PBZB.xml must then exist in the unpacked
            // folder.
            if (!ZipHelper.CheckZip(Path.Combine(tempPath, "招标文件.zip")))
                throw new Exception("文件损坏，未能解包");
            ZipHelper.UnZipFile(Path.Combine(tempPath, "招标文件.zip"), filePath);
            if (!DALMELIO.Framework.GIssuance.File.IsExists(Path.Combine(filePath, "PBZB.xml")))
                throw new Exception("验证不通过[缺失 PBZB.xml]");
            XmlDocument ixml = new XmlDocument();
            ixml.XmlResolver = null;
            ixml.Load(Path.Combine(filePath, "PBZB.xml"));
            // "//XiangMuInfo" matches the first such element at any depth. Both attributes must
            // equal the fixed values exactly to yield the type name; otherwise the method returns
            // an empty string.
            XmlNode _xml = ixml.SelectSingleNode("//XiangMuInfo");
            if (_xml == null)
            {
                throw new Exception("招标文件损坏,无法解析！");
            }
            if (_xml.Attributes["AreaName"].Value == "南京全过程咨询服务" && _xml.Attributes["UseZBTempCode"].Value== "NJGCQGCFB")
            {
                typeName = "zentelix.房建.全过程咨询";
            }
            // The work folder is removed before the type name is returned.
            DALMELIO.Framework.GIssuance.File.FolderDelete(tempPath);
            return typeName;
        }
        /// <summary>
        /// 提供给南京，产生获取招标文件版本号
        /// </summary>
        /// <param name="zbFile"></param>
        /// <returns></returns>
        public static string GetZBVersion(string zbFile)
        {
            XmlDocument xml = new XmlDocument();
            xml.XmlResolver = null;
            xml.Load(zbFile);
            XmlNode xr = xml.DocumentElement;
            try
            {
                // Version must be a direct child of the root element. When it is absent,
                // SelectSingleNode returns null, and the resulting NullReferenceException is
                // caught so an empty string is returned. Load errors occur outside the try and
                // propagate.
                return xr.SelectSingleNode("Version").InnerText;
            }
            catch
            {
                return ""; }
        }

        /// <summary>
        /// 提供给南京，产生获取动态文件项目分类/动态标书文件分类
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static string GetDYFile(string path)
        {
            // Follows the same steps as GetZBFile, but the package root is DYFile with
            // DYFileContent and DYFileDigitalSignal. The key is still read from ZBRPublicKey, and
            // the zip and PBZB.xml use the same names.
            string typeName = "";
            string tempPath = Path.Combine(ServiceManager.AppRoot, "datas", "views", DateTime.Now.Ticks.ToString());
            XmlDocument xml = new XmlDocument();
            xml.XmlResolver = null;
            xml.Load(path);
            string content = (xml.SelectSingleNode("DYFile/DYFileContent") as XmlElement)?.InnerText;
            if (string.IsNullOrEmpty(content))
                throw new Exception("文件信息损坏：DYFileContent为空！");
            string sign = (xml.SelectSingleNode("DYFile/DYFileDigitalSignal") as XmlElement)?.InnerText;
            if (string.IsNullOrEmpty(sign))
                throw new Exception("文件信息损坏：DYFileDigitalSignal为空！");
            string pubk = (xml.SelectSingleNode("DYFile/ZBRPublicKey") as XmlElement)?.InnerText;
            if (string.IsNullOrEmpty(pubk))
                throw new Exception("文件信息损坏：ZBRPublicKey为空！");
            if (!Directory.Exists(tempPath))
                Directory.CreateDirectory(tempPath);
            PrivoNiaCommon.Base64StrToFile(content, Path.Combine(tempPath, "招标文件.zip"));
            bool verified = false;
            try
            {
                verified = DALMELIO.Framework.GIssuance.Security.VerifySign(Path.Combine(tempPath, "招标文件.zip"), sign, pubk);
            }
            catch (Exception ex)
            {
                // The same HResult mapping as GetZBFile: other exceptions leave verified false.
                if (ex.HResult == -2146232800)
                {
                    throw new Exception("证书未注册到系统中，请确认已安装CA驱动并接入CA锁。");
                }
                
            }
            if (!verified)
                throw new Exception("文件解密或校验签名失败");
            string filePath = Path.Combine(tempPath, "招标文件");
            if (!ZipHelper.CheckZip(Path.Combine(tempPath, "招标文件.zip")))
                throw new Exception("文件损坏，未能解包");
            ZipHelper.UnZipFile(Path.Combine(tempPath, "招标文件.zip"), filePath);
            if (!DALMELIO.Framework.GIssuance.File.IsExists(Path.Combine(filePath, "PBZB.xml")))
                throw new Exception("验证不通过[缺失 PBZB.xml]");
            XmlDocument ixml = new XmlDocument();
            ixml.XmlResolver = null;
            ixml.Load(Path.Combine(filePath, "PBZB.xml"));
            XmlNode _xml = ixml.SelectSingleNode("//XiangMuInfo");
            if (_xml == null)
            {
                throw new Exception("招标文件损坏,无法解析！");
            }
            // The same classification rule as GetZBFile, giving the same type name.
            if (_xml.Attributes["AreaName"].Value == "南京全过程咨询服务" && _xml.Attributes["UseZBTempCode"].Value == "NJGCQGCFB")
            {
                typeName = "zentelix.房建.全过程咨询";
            }
            DALMELIO.Framework.GIssuance.File.FolderDelete(tempPath);
            return typeName;
        }

        /// <summary>
        /// 当前ebp版本是否可以打开当前工程
        /// </summary>
        /// <param name="projectCreateVersion"></param>
        /// <param name="curModuleVersion"></param>
        /// <returns>true：可打开；false：不能打开</returns>
        public static bool ProjectCanOpen(string projectCreateVersion, string curModuleVersion)
        {
            try
            {
                // Debug mode returns true before any check, so empty or malformed versions are
                // accepted there.
                if (ServiceManager.IsDebug)
                {
                    return true;
                }
                if (string.IsNullOrEmpty(projectCreateVersion))
                {
                    throw new Exception("没有获取到当前工程的版本号，当前工程文件可能已经损坏。打开工程失败，请重新新建工程！");
                }
                if (string.IsNullOrEmpty(curModuleVersion))
                {
                    throw new Exception("没有获取到当前程序的版本号，当前程序文件可能已经损坏。打开工程失败，请重新安装程序！");
                }
                // Version compares components as numbers, so "1.2.10" is greater than "1.2.9" and
                // such a project is refused by a 1.2.9 module. Strings that Version cannot parse
                // throw here and are rethrown.
                Version pjVersion = new Version(projectCreateVersion);
                Version psVersion = new Version(curModuleVersion);
                if (pjVersion > psVersion) return false;
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 公司版是否可以打开低版本工程
        /// </summary>
        /// <param name="projectVersion"></param>
        /// <param name="curModuleVersion"></param>
        /// <returns>true：可打开；false：不能打开</returns>
        public static bool CanOpenLowVersionProject(string projectVersion, string curModuleVersion)
        {
            if (ServiceManager.IsDebug)
            {
                return true;
            }
            try
            {
                Version pjVersion = new Version(projectVersion);
                Version psVersion = new Version(curModuleVersion);
                // Returns true when the project version is equal to or newer than the module
                // version. For example, "3.1" against "3.0.5" gives true because minor 1 exceeds
                // 0. "2.0" against "2.0.0" gives false, because an unspecified build counts as -1.
                // Null or malformed strings throw from the Version constructor.
                if (pjVersion >= psVersion) return true;
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

    }
}
