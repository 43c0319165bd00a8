/*
 * 示例宿主：工作台（宿主程序的替身所做的部分）。
 *   open <文件夹>    打开工程（文件夹不存在时由模块的新建工程文件夹新建），载入模块，打印流程、菜单与工具
 *   answer <文件夹>  打开工程后执行“创建答疑”工具，再打印答疑工程
 */
using System;
using System.IO;
using System.Linq;
using DALMELIO.Framework;
using DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB;

namespace Workbench
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2 || (args[0] != "open" && args[0] != "answer"))
            {
                Console.Error.WriteLine("用法：Workbench open|answer <文件夹>");
                return 2;
            }
            try
            {
                var folder = Path.GetFullPath(args[1]);
                var module = new Module();
                if (Directory.Exists(folder))
                    ServiceManager.SlnService.打开(folder);
                else
                    ServiceManager.SlnService.新建(Path.Combine(AppContext.BaseDirectory, "新建工程"), folder, module.Version);
                ServiceManager.WorkBenchService.载入模块(module);
                if (args[0] == "answer")
                    ServiceManager.WorkBenchService.ToolPads.First(p => p.Header == "创建答疑").Command(null);
                Print();
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine($"打开失败：{ex.Message}");
                return 1;
            }
        }

        private static void Print()
        {
            Console.WriteLine($"工程：{ServiceManager.SlnService.CurrentSln.WorkDir}");
            foreach (var flow in ServiceManager.WorkBenchService.FlowPads.Where(p => p.Visible()))
            {
                Console.WriteLine($"流程 {flow.Header}（{Try(() => flow.Enabled() ? "可用" : "不可用")}）");
                if (!(flow.PageModel is NavTreeMainPageModel tree)) continue;
                foreach (var menu in tree.NavTree.Where(tree.IsVisible))
                    Console.WriteLine($"  {menu.Header}{(menu.PageModel == null ? "" : "  错误数 " + Try(() => menu.PageModel.SumErrorCount().ToString()))}");
            }
            foreach (var tool in ServiceManager.WorkBenchService.ToolPads)
                Console.WriteLine($"工具 {tool.Header}（{Try(() => tool.Enabled() ? "可用" : "不可用")}）");
        }

        private static string Try(Func<string> func)
        {
            try
            {
                return func();
            }
            catch (Exception ex)
            {
                ServiceManager.LogError("统计失败", ex);
                return "统计失败";
            }
        }
    }
}
