/*
 * 替身（stand-in）：宿主程序库的发标工具——CA 锁（设备）的替身、文件、XML 模板编译与压缩。
 * CA 锁：AppRoot 下的 CA 文件夹，内有 key.pem（RSA 私钥）与 单位名称.txt；没有该文件夹即未插锁。
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace DALMELIO.Framework.GIssuance
{
    public static class Security
    {
        private static string CA目录 => Path.Combine(ServiceManager.AppRoot, "CA");

        /// <summary> 最近一次签名（base64） </summary>
        internal static string 最近签名 { get; private set; }
        /// <summary> 最近一次签名的公钥（DER SubjectPublicKeyInfo 的 base64） </summary>
        internal static string 最近公钥 { get; private set; }

        public static string CA锁内企业名称 =>
            Directory.Exists(CA目录) ? System.IO.File.ReadAllText(Path.Combine(CA目录, "单位名称.txt")).Trim() : string.Empty;

        private static RSA 锁内密钥()
        {
            if (!Directory.Exists(CA目录)) throw new Exception("未检测到CA锁，请插入CA锁！");
            var rsa = RSA.Create();
            rsa.ImportFromPem(System.IO.File.ReadAllText(Path.Combine(CA目录, "key.pem")));
            return rsa;
        }

        /// <summary> 用锁内私钥对文件签名（RSA PKCS#1 v1.5，SHA-256） </summary>
        public static void Sign(string file)
        {
            using var rsa = 锁内密钥();
            最近签名 = Convert.ToBase64String(rsa.SignData(System.IO.File.ReadAllBytes(file), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));
            最近公钥 = Convert.ToBase64String(rsa.ExportSubjectPublicKeyInfo());
        }

        public static bool VerifySign(string file, string sign, string publicKey)
        {
            using var rsa = RSA.Create();
            rsa.ImportSubjectPublicKeyInfo(Convert.FromBase64String(publicKey), out _);
            return rsa.VerifyData(System.IO.File.ReadAllBytes(file), Convert.FromBase64String(sign), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        }

        /// <summary>
        /// 解密：数字信封为锁公钥加密的 32 字节 AES 密钥与 16 字节 IV，密文为 AES-256-CBC（PKCS#7）
        /// </summary>
        public static void Decrypt(string encFile, string outFile, string envelope)
        {
            using var rsa = 锁内密钥();
            var keyIv = rsa.Decrypt(Convert.FromBase64String(envelope), RSAEncryptionPadding.Pkcs1);
            using var aes = Aes.Create();
            aes.Key = keyIv.Take(32).ToArray();
            System.IO.File.WriteAllBytes(outFile, aes.DecryptCbc(System.IO.File.ReadAllBytes(encFile), keyIv.Skip(32).Take(16).ToArray()));
        }
    }

    public static class File
    {
        public static bool IsExists(string path) => System.IO.File.Exists(path);

        public static void FolderDelete(string path)
        {
            if (Directory.Exists(path)) Directory.Delete(path, true);
        }

        public static void FileCopy(string source, string target)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(target)));
            System.IO.File.Copy(source, target, true);
        }
    }

    public static class Zip
    {
        public static void ZipFolder(string folder, string zipFile)
        {
            if (System.IO.File.Exists(zipFile)) System.IO.File.Delete(zipFile);
            ZipFile.CreateFromDirectory(folder, zipFile);
        }

        public static void UnZip(string zipFile, string folder)
        {
            ZipFile.ExtractToDirectory(zipFile, folder, true);
        }
    }

    /// <summary>
    /// XML 模板编译：{路径} 取值，foreach="路径" 逐项重复，{名称()} 调用扩展类型的静态方法
    /// </summary>
    public static class Xml
    {
        public static void RunCompile(string template, string outFile, object data)
        {
            RunCompile(template, outFile, data, null);
        }

        public static void RunCompile(string template, string outFile, object data, Type extensions)
        {
            var doc = XDocument.Load(template);
            Compile(doc.Root, new List<object>(), data, extensions);
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(outFile)));
            doc.Save(outFile);
        }

        /// <summary> 编译一个元素；items 为由外到内的重复项 </summary>
        internal static void Compile(XElement element, List<object> items, object data, Type extensions)
        {
            foreach (var attr in element.Attributes())
                attr.Value = Fill(attr.Value, items, data, extensions);
            foreach (var node in element.Nodes().ToList())
            {
                if (node is XText text)
                {
                    text.Value = Fill(text.Value, items, data, extensions);
                }
                else if (node is XElement child)
                {
                    var foreachAttr = child.Attribute("foreach");
                    if (foreachAttr == null)
                    {
                        Compile(child, items, data, extensions);
                        continue;
                    }
                    foreachAttr.Remove();
                    foreach (var item in (Lookup(foreachAttr.Value, items, data) as IEnumerable)?.Cast<object>() ?? Enumerable.Empty<object>())
                    {
                        var copy = new XElement(child);
                        Compile(copy, items.Append(item).ToList(), data, extensions);
                        child.AddBeforeSelf(copy);
                    }
                    child.Remove();
                }
            }
        }

        internal static string Fill(string text, List<object> items, object data, Type extensions)
        {
            return Regex.Replace(text, @"\{([^{}()]+)(\(\))?\}", m =>
            {
                var name = m.Groups[1].Value;
                var value = m.Groups[2].Success ? Call(name, items, extensions) : Lookup(name, items, data);
                return value is IEnumerable list && !(value is string)
                    ? string.Join("、", list.Cast<object>())
                    : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture) ?? string.Empty;
            });
        }

        private static object Call(string name, List<object> items, Type extensions)
        {
            var item = items.LastOrDefault();
            var method = extensions?.GetMethods(BindingFlags.Public | BindingFlags.Static)
                .FirstOrDefault(p => p.Name == name && item != null && p.GetParameters().Length > 0 && p.GetParameters()[0].ParameterType.IsInstanceOfType(item))
                ?? throw new Exception($"模板方法未找到：{name}()");
            var args = new List<object> { item };
            if (method.GetParameters().Length > 1) args.Add(items.Count > 1 ? items[items.Count - 2] : null);
            return method.Invoke(null, args.ToArray());
        }

        /// <summary> 按当前重复项、外层重复项、data、当前数据模型的顺序取路径的值 </summary>
        internal static object Lookup(string path, List<object> items, object data)
        {
            var parts = path.Split('.');
            var scopes = Enumerable.Reverse(items).Append(data).Append(GCache.Current);
            foreach (var scope in scopes)
            {
                var prop = scope == null ? null : NotifyModel.FindProperty(scope.GetType(), parts[0]);
                if (prop == null) continue;
                object value = prop.GetValue(scope);
                foreach (var part in parts.Skip(1))
                    value = value == null ? null : (NotifyModel.FindProperty(value.GetType(), part) ?? throw new Exception($"模板字段未找到：{path}")).GetValue(value);
                return value;
            }
            throw new Exception($"模板字段未找到：{path}");
        }
    }
}

namespace DALMELIO.Framework
{
    /// <summary>
    /// 发标接口数据：密文由调用方填写，数字签名与签名公钥取自 CA 锁最近一次签名
    /// </summary>
    public class DataInterfaceModel
    {
        public string Cryptograph { get; set; }
        public string 数字签名 => GIssuance.Security.最近签名;
        public string 签名公钥 => GIssuance.Security.最近公钥;
        /// <summary> 生成文件的模块版本 </summary>
        public string Version => ServiceManager.RModule?.Version;
    }

    public static class ZipHelper
    {
        public static bool CheckZip(string file)
        {
            try
            {
                using var zip = ZipFile.OpenRead(file);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static void UnZipFile(string zipFile, string folder)
        {
            GIssuance.Zip.UnZip(zipFile, folder);
        }
    }

    public static class GFileHelper
    {
        /// <summary> 复制文件，失败时重试 retries 次 </summary>
        public static void FileCopy(string source, string target, int retries)
        {
            for (var i = 0; ; i++)
            {
                try
                {
                    GIssuance.File.FileCopy(source, target);
                    return;
                }
                catch (IOException) when (i < retries)
                {
                    System.Threading.Thread.Sleep(200);
                }
            }
        }
    }
}
