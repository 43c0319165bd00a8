/*
 * Tests for the shared helpers. Each SHA-1 variant must give the same digest for the same input,
 * whether it hashes a string or a file. The Base64 helpers must round-trip both text and raw
 * bytes, and on a missing file they must report failure without writing output. The version checks
 * compare project and program versions, throw when either version is missing, and give true
 * whenever ServiceManager.IsDebug is set.
 */
using System;
using System.IO;
using System.Text;
using DALMELIO.Framework;
using DALMELIO.PrivoNia.Common;
using Xunit;
using static DALMELIO.Tests.测试宿主;

namespace DALMELIO.Tests
{
    /// <summary>
    /// 共用工具
    /// </summary>
    public class CommonTests
    {
        /// <summary>
        /// Uppercase hexadecimal digest that all five hashing helpers must return for the text abc,
        /// whether it is hashed directly or read back from a file.
        /// </summary>
        private const string AbcSha1 = "A9993E364706816ABA3E25717850C26C9CD0D89D";

        [Fact]
        public void SHA1_字符串文件与分块计算()
        {
            var file = Path.Combine(临时目录(), "a.txt");
            File.WriteAllText(file, "abc");

            Assert.Equal(AbcSha1, PrivoNiaCommon.GetSha1HashByString("abc"));
            Assert.Equal(AbcSha1, PrivoNiaCommon.GetSha1HashByFile(file));
            Assert.Equal(AbcSha1, PrivoNiaCommon.GetSHA1HashByAlvorio(file));
            Assert.Equal(AbcSha1, PrivoNiaCommon.GetAlvorioEhashByFile(file));
            Assert.Equal(AbcSha1, PrivoNiaCommon.GetAlvorioEhashByString("abc"));
            // For Chinese text no fixed digest is checked; the Alvorio string hash only has to
            // agree with the plain SHA-1 helper.
            Assert.Equal(PrivoNiaCommon.GetSha1HashByString("招标文件"), PrivoNiaCommon.GetAlvorioEhashByString("招标文件"));
            // A missing file yields an empty string rather than an exception.
            Assert.Equal("", PrivoNiaCommon.GetSha1HashByFile(file + ".缺失"));
        }

        [Fact]
        public void Base64_字符串与文件互转()
        {
            Assert.Equal("中文 abc", PrivoNiaCommon.FromBase64Str(PrivoNiaCommon.ToBase64Str("中文 abc")));
            // EncodeBase64 must encode the text as UTF-8, so it matches the framework's own Base64
            // of the same bytes.
            Assert.Equal(Convert.ToBase64String(Encoding.UTF8.GetBytes("中文")), PrivoNiaCommon.EncodeBase64("中文"));
            Assert.Equal("中文", PrivoNiaCommon.DecodeBase64(PrivoNiaCommon.EncodeBase64("中文")));

            var dir = 临时目录();
            // Byte values 250 and above are not valid UTF-8 on their own, so the round trip shows
            // that the file conversion handles raw bytes and not text.
            var bytes = new byte[] { 0, 1, 2, 250, 251, 255 };
            File.WriteAllBytes(Path.Combine(dir, "a.bin"), bytes);
            Assert.True(PrivoNiaCommon.ConvertToBase64(Path.Combine(dir, "a.bin"), Path.Combine(dir, "a.b64")));
            Assert.Equal(Convert.ToBase64String(bytes), File.ReadAllText(Path.Combine(dir, "a.b64")));
            Assert.True(PrivoNiaCommon.ConvertFromBase64(Path.Combine(dir, "a.b64"), Path.Combine(dir, "b.bin")));
            Assert.Equal(bytes, File.ReadAllBytes(Path.Combine(dir, "b.bin")));
            // Missing inputs give null or false, and the last assertion checks that neither failed
            // conversion left an output file behind.
            Assert.Null(PrivoNiaCommon.FileToBase64Str(Path.Combine(dir, "缺失.bin")));
            Assert.False(PrivoNiaCommon.ConvertToBase64(Path.Combine(dir, "缺失.bin"), Path.Combine(dir, "c.b64")));
            Assert.False(PrivoNiaCommon.ConvertFromBase64(Path.Combine(dir, "缺失.b64"), Path.Combine(dir, "c.bin")));
            Assert.False(File.Exists(Path.Combine(dir, "c.b64")) || File.Exists(Path.Combine(dir, "c.bin")));
        }

        /// <summary>
        /// Equal versions pass both checks. A project newer than the program cannot open but passes
        /// the low-version check. A project older than the program opens but fails the low-version
        /// check.
        /// </summary>
        [Theory]
        [InlineData("1.0.0.0", "1.0.0.0", true, true)]
        [InlineData("1.0.0.1", "1.0.0.0", false, true)]
        [InlineData("1.0.0.0", "1.0.0.1", true, false)]
        public void 工程版本与程序版本(string project, string app, bool canOpen, bool canOpenLow)
        {
            // IsDebug is static and shared by all tests. It must be false here because debug mode
            // makes both checks true.
            ServiceManager.IsDebug = false;
            Assert.Equal(canOpen, PrivoNiaCommon.ProjectCanOpen(project, app));
            Assert.Equal(canOpenLow, PrivoNiaCommon.CanOpenLowVersionProject(project, app));
        }

        [Fact]
        public void 缺版本号报错_调试时总可打开()
        {
            ServiceManager.IsDebug = false;
            Assert.StartsWith("没有获取到当前工程的版本号", Assert.Throws<Exception>(() => PrivoNiaCommon.ProjectCanOpen("", "1.0.0.0")).Message);
            Assert.StartsWith("没有获取到当前程序的版本号", Assert.Throws<Exception>(() => PrivoNiaCommon.ProjectCanOpen("1.0.0.0", null)).Message);
            // The finally block restores IsDebug, so later tests are not left in debug mode even
            // if an assertion fails.
            try
            {
                ServiceManager.IsDebug = true;
                Assert.True(PrivoNiaCommon.ProjectCanOpen("9.0.0.0", "1.0.0.0"));
                Assert.True(PrivoNiaCommon.CanOpenLowVersionProject("1.0.0.0", "9.0.0.0"));
            }
            finally
            {
                ServiceManager.IsDebug = false;
            }
        }
    }
}
