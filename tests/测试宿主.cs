/*
 * 测试辅助：像宿主那样由模块的新建工程文件夹新建工程并载入模块；临时的 CA 锁（RSA 密钥）。
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using DALMELIO.Framework;
using DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DALMELIO.Tests
{
    /// <summary>
    /// The helpers work on ServiceManager's static state, which every 新工程 call replaces, so tests
    /// in the assembly run one at a time.
    /// </summary>
    public static class 测试宿主
    {
        public static string 临时目录()
        {
            // A new GUID folder per call keeps the projects and files of different tests apart;
            // nothing here deletes them.
            var dir = Path.Combine(Path.GetTempPath(), "dalmelio-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary> 新建工程并载入模块，用户对提问一律回答“是”；先登记范本的 Html 页面模型类 </summary>
        public static Module 新工程(string createVers = null)
        {
            // Order matters here. AppRoot, the page-model registry and the yes-to-every-question
            // answer must be in place before the project is created from the 新建工程 folder beside
            // the test binaries. A null createVers uses the module's own Version.
            ServiceManager.IsDebug = false;
            ServiceManager.AppRoot = 临时目录();
            登记范本页面模型();
            GMessageHelper.用户回答 = q => true;
            var module = new Module();
            ServiceManager.SlnService.新建(Path.Combine(AppContext.BaseDirectory, "新建工程"), Path.Combine(临时目录(), "工程"), createVers ?? module.Version);
            ServiceManager.WorkBenchService.载入模块(module);
            return module;
        }

        public static NavFlow 流程(string header) =>
            ServiceManager.WorkBenchService.FlowPads.First(p => p.Header == header && p.Visible());

        public static NavTool 工具(string header) =>
            ServiceManager.WorkBenchService.ToolPads.First(p => p.Header == header);

        /// <summary> 编制流程中菜单的页面模型 </summary>
        public static T 页面<T>(string header) where T : WpfPageModel
        {
            // The first visible flow is the current project's 编制 flow, whose PageModel is the nav
            // tree.
            var flow = ServiceManager.WorkBenchService.FlowPads.First(p => p.Visible());
            return (T)((NavTreeMainPageModel)flow.PageModel).NavTree.First(p => p.Header == header).PageModel;
        }

        public static Model 数据 => DataModel<Model>.Current;

        /// <summary> 填写新工程中须由用户填写的字段 </summary>
        public static void 填写必填项()
        {
            数据.项目信息.项目名称 = "某某全过程工程咨询服务";
            数据.项目信息.招标人名称 = "某某建设单位";
            数据.项目信息.代收代退保证金单位 = "某某交易中心";
            数据.项目信息.封面日期 = "2026年12月18日";
            数据.标段信息列表[0].标段名称 = "一标段";
            数据.标段信息列表[0].标段编号 = "BD-001";
            数据.标段信息列表[0].标段参数.报价明细[0].最高限价 = "1000000";
        }

        /// <summary>
        /// 登记 TryGetPageModel 按类名查找的 Html 页面模型类：在 Windows 上它反射模块的全部类型得到，
        /// 这里 WPF 视图类型无法载入，只取能载入的类型
        /// </summary>
        private static void 登记范本页面模型()
        {
            Type[] types;
            // GetTypes fails when some types cannot load; the exception still lists the loaded
            // ones, with null entries for the rest.
            try { types = typeof(Module).Assembly.GetTypes(); }
            catch (System.Reflection.ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
            // This sets TemplateNodeExtension's private static _pagemodels by reflection, keyed by
            // class name; ToDictionary throws if two HtmlPageModel classes share a name.
            typeof(TemplateNodeExtension).GetField("_pagemodels", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
                .SetValue(null, types.Where(t => t.Name.EndsWith("PageModel") && typeof(HtmlPageModel).IsAssignableFrom(t)).ToDictionary(t => t.Name));
        }

        /// <summary> 在 AppRoot 下放一把 CA 锁，返回其密钥 </summary>
        public static RSA 插入CA锁(string 单位名称 = "某某咨询有限公司")
        {
            var dir = Path.Combine(ServiceManager.AppRoot, "CA");
            Directory.CreateDirectory(dir);
            // Call this after 新工程, since it writes under the AppRoot that 新工程 sets. The 2048-bit
            // key is saved as PKCS#8 PEM with the unit name beside it, and the caller keeps the
            // RSA object.
            var rsa = RSA.Create(2048);
            File.WriteAllText(Path.Combine(dir, "key.pem"), rsa.ExportPkcs8PrivateKeyPem());
            File.WriteAllText(Path.Combine(dir, "单位名称.txt"), 单位名称);
            return rsa;
        }
    }
}
