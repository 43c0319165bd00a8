/*
 * 示例宿主：查看器程序（宿主程序的替身所做的部分）。以文件为唯一参数启动，
 * 创建查看器模块，AcceptFile 后 AcceptAndOpen，打印列出的 PDF。
 */
using System;
using DALMELIO.Framework;
using DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.Viewer;

namespace DALMELIO.Viewer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("用法：DALMELIO.Viewer <文件>");
                return 2;
            }
            try
            {
                var module = new GViewerRegionModule();
                if (!module.AcceptFile(args[0]))
                {
                    Console.Error.WriteLine("不支持的文件");
                    return 1;
                }
                var page = (NavTreeMainPageModel)module.AcceptAndOpen(args[0]);
                foreach (var menu in page.NavTree)
                    Console.WriteLine($"{menu.Header}\t{(menu.PageModel as SignaturePageModel)?.File}");
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine($"打开失败：{ex.Message}");
                return 1;
            }
        }
    }
}
