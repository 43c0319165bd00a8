/*
 * 替身（stand-in）：宿主程序（工作台）的服务入口。真正的宿主是一个完整的 WPF 程序，这里不重建它：
 * 无窗口、无视图查找，只做插件调用的记账工作——工程（文件夹）的新建与打开、模块的载入、流程与工具、日志与消息。
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace DALMELIO.Framework
{
    /// <summary>
    /// Loading a module clears every flow and tool list and records the module, then calls
    /// CreateModel before InitWorkBench. A project is a folder whose 工程.xml is serialized on create
    /// and read back on open, with WorkDir taken from the opened path. Clicking a disabled flow
    /// only warns; otherwise the flow's command runs if one is set, or else the flow becomes the
    /// current flow and DataTracker refreshes. Creating an answer copies the work folder to a
    /// sibling ending in _答疑, opens it as the current project and loads a new instance of the same
    /// module type. Messages go to the console, and Question returns 用户回答, which is false by
    /// default.
    /// </summary>
    public static class ServiceManager
    {
        /// <summary> 程序根目录（CA 锁目录 CA、临时目录 datas 在其下） </summary>
        public static string AppRoot { get; set; } = AppContext.BaseDirectory;
        /// <summary> 可执行程序目录 </summary>
        public static string ExesRoot { get; set; } = AppContext.BaseDirectory;
        public static bool IsDebug { get; set; }
        /// <summary> 当前载入的模块 </summary>
        public static GZBSolutionBase RModule { get; set; }
        public static RegionInfo Region { get; } = new RegionInfo();
        public static SolutionService SlnService { get; } = new SolutionService();
        public static WorkBench WorkBenchService { get; } = new WorkBench();
        public static LoggerFacade LoggerFacade { get; } = new LoggerFacade();

        /// <summary>
        /// 可见流程的错误数之和
        /// </summary>
        public static int ErrorCount => DataTracker.Quiet(() => WorkBenchService.FlowPads.Where(p => p.Visible()).Sum(p => p.SumErrorCount()));

        public static void LogError(string message, Exception ex) => LoggerFacade.Error(message, ex);

        public static void LogError(Exception ex) => LoggerFacade.Error(ex);

        public static void LogAndShow(string message, Exception ex)
        {
            LogError(message, ex);
            GMessageHelper.ShowFailInfo(string.IsNullOrEmpty(message) ? ex.Message : $"{message}：{ex.Message}");
        }

        public static void LogAndShow(Exception ex, string message) => LogAndShow(message, ex);
    }

    public class LoggerFacade
    {
        public void Error(string message, Exception ex) => Console.Error.WriteLine($"[错误] {message}：{ex?.GetType().Name} {ex?.Message.Split('\n')[0]}");

        public void Error(Exception ex) => Console.Error.WriteLine($"[错误] {ex.GetType().Name} {ex.Message.Split('\n')[0]}");
    }

    public class RegionInfo
    {
        public ExtensionNames 扩展名 { get; } = new ExtensionNames();
        public string 专业标识 => "房建全过程咨询";
    }

    public class ExtensionNames
    {
        public string 招标文件 => ".zbf";
        public string 答疑文件 => ".dyf";
        public string 投标文件 => ".tbf";
        public string 未加密投标文件 => ".tbz";
    }

    /// <summary>
    /// 工程服务：工程是一个文件夹，工程信息存于其中的 工程.xml
    /// </summary>
    public class SolutionService
    {
        public Solution CurrentSln { get; private set; }

        /// <summary> 由模块的新建工程文件夹新建工程并打开 </summary>
        public Solution 新建(string 新建工程目录, string workDir, string createVers)
        {
            CopyFolder(新建工程目录, workDir);
            var sln = new Solution { WorkDir = workDir, Project = new SlnProject { CreateVers = createVers } };
            sln.保存工程信息();
            return 打开(workDir);
        }

        /// <summary> 打开工程 </summary>
        public Solution 打开(string workDir)
        {
            var sln = XmlSchemaHelper.DESerializer<Solution>(File.ReadAllText(Path.Combine(workDir, "工程.xml")));
            sln.WorkDir = workDir;
            CurrentSln = sln;
            return sln;
        }

        internal static void CopyFolder(string source, string target)
        {
            foreach (var file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                var dest = Path.Combine(target, Path.GetRelativePath(source, file));
                Directory.CreateDirectory(Path.GetDirectoryName(dest));
                File.Copy(file, dest, true);
            }
        }
    }

    public class Solution
    {
        [XmlIgnore]
        public string WorkDir { get; set; }
        public bool IsAnswer { get; set; }
        public SlnProject Project { get; set; }

        /// <summary> 保存数据模型 </summary>
        public void SaveData()
        {
            GCache.Save();
        }

        internal void 保存工程信息()
        {
            File.WriteAllText(Path.Combine(WorkDir, "工程.xml"), XmlSchemaHelper.XmlSerializer(this));
        }
    }

    public class SlnProject
    {
        /// <summary> 创建工程的模块版本 </summary>
        public string CreateVers { get; set; }
    }

    /// <summary>
    /// 工作台：流程、工具，以及宿主替用户做的点击
    /// </summary>
    public class WorkBench
    {
        public ObservableCollection<NavFlow> FlowPads { get; } = new ObservableCollection<NavFlow>();
        public ObservableCollection<NavTool> ToolPads { get; } = new ObservableCollection<NavTool>();
        public ObservableCollection<NavTool> DebugTools { get; } = new ObservableCollection<NavTool>();

        /// <summary> 当前打开的流程 </summary>
        public NavFlow CurrentFlow { get; private set; }

        public void OpenPage(NavFlow flow)
        {
            DataTracker.Quiet(() =>
            {
                CurrentFlow = flow;
                DataTracker.Refresh();
            });
        }

        /// <summary> 载入模块：CreateModel，再 InitWorkBench </summary>
        public void 载入模块(GZBSolutionBase module)
        {
            FlowPads.Clear();
            ToolPads.Clear();
            DebugTools.Clear();
            CurrentFlow = null;
            ServiceManager.RModule = module;
            module.CreateModel();
            module.InitWorkBench();
        }

        /// <summary> 用户点击流程：有命令的流程执行命令，否则打开 </summary>
        public void 点击流程(NavFlow flow)
        {
            if (!flow.Enabled())
            {
                GMessageHelper.ShowWarningInfo($"{flow.Header} 当前不可用");
                return;
            }
            if (flow.Command != null) flow.Command(flow);
            else OpenPage(flow);
        }

        /// <summary>
        /// 创建答疑：复制当前工程为答疑工程（IsAnswer），并在原处打开它
        /// </summary>
        public void CreateAnswerFile()
        {
            var sln = ServiceManager.SlnService.CurrentSln;
            sln.SaveData();
            var answerDir = sln.WorkDir.TrimEnd('/', '\\') + "_答疑";
            SolutionService.CopyFolder(sln.WorkDir, answerDir);
            var answer = ServiceManager.SlnService.打开(answerDir);
            answer.IsAnswer = true;
            answer.保存工程信息();
            载入模块((GZBSolutionBase)Activator.CreateInstance(ServiceManager.RModule.GetType()));
        }
    }

    /// <summary> 招标模块基类 </summary>
    public abstract class GZBSolutionBase
    {
        public abstract string Version { get; }
        public abstract void CreateModel();
        public abstract void InitWorkBench();
    }

    /// <summary> 查看器模块基类 </summary>
    public abstract class GEBViewerBase
    {
        public abstract string Version { get; }
        public abstract bool AcceptFile(string file);
        public abstract void CreateModel();
        public abstract void InitWorkBench();
        public abstract WpfPageModel AcceptAndOpen(string filepath);
    }

    /// <summary>
    /// 消息：写到标准输出；提问由宿主的用户（可设置的回答函数）作答
    /// </summary>
    public static class GMessageHelper
    {
        /// <summary> 用户对提问的回答，默认为否 </summary>
        public static Func<string, bool> 用户回答 { get; set; } = question => false;

        public static void ShowSuccessInfo(string message) => Console.WriteLine($"[成功] {message}");

        public static void ShowWarningInfo(string message) => Console.WriteLine($"[警告] {message}");

        public static void ShowFailInfo(string message) => Console.WriteLine($"[失败] {message}");

        public static bool Question(string message)
        {
            Console.WriteLine($"[提问] {message}");
            return 用户回答(message);
        }

        public static bool? ShowDialogWithBg(System.Windows.Window window) => window.ShowDialog();
    }
}
