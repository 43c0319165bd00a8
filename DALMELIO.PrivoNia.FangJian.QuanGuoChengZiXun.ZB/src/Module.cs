/*
 * Builds the module's workbench: it registers the `Model` type, refuses to open projects whose
 * version doesn't suit the program, then adds navigation flows and tool buttons. There are two
 * sets of flows, shown or hidden by `CurrentSln.IsAnswer`. With it false, the tender-file flows
 * appear; with it true, the answer-file flows appear. Each set runs editing pages, then a sign
 * step that converts files, then an issue step that is enabled only after conversion succeeds with
 * no errors. The `Visible`/`Enabled` delegates are lambdas, so they read live state each time they
 * are called rather than once at setup.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;

using DALMELIO.Framework;
using System.Windows.Controls;
using DALMELIO.PrivoNia.Common;
using System.Diagnostics;

namespace DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB
{
    public class Module : GZBSolutionBase
    {
        /// <summary>
        /// Reports the executing assembly's version string.
        /// </summary>
        public override string Version => System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

        public override void CreateModel()
        {
            // Registers `Model` with `GCache`; the navigation pages built below read the current
            // instance through `DataModel<Model>.Current`.
            GCache.Init<Model>();
        }

        /// <summary>
        /// Both version checks throw before any pad is added, so a rejected project leaves no flows
        /// or tools on the workbench.
        /// </summary>
        public override void InitWorkBench()
        {
            //判断工程版本和程序版本是否匹配
            string projectV = ServiceManager.SlnService.CurrentSln.Project.CreateVers;
            string appV = ServiceManager.RModule.Version;
            // Judging by its message, this check rejects a project created by a newer program
            // version than the running one.
            if (!PrivoNiaCommon.ProjectCanOpen(projectV, appV))
            {
                throw new Exception("当前工程的版本：" + projectV + "\r\n当前程序的版本：" + appV + "\r\n程序不能打开更高版本的工程文件，请使用和工程版本相对应或者更高版本的程序打开此工程文件！");
            }
            // Judging by its message, this check rejects project versions that are too old for
            // this program, asking for the matching version instead.
            if (!PrivoNiaCommon.CanOpenLowVersionProject(projectV, appV))
            {
                throw new Exception("当前工程的版本：" + projectV + "\r\n 当前程序的版本：" + appV + "\r\n 程序不能打开 低版本的存档文件，请用 " + projectV + " 版本的程序打开此工程文件！");

            }


            //创建基本信息流程
            var basePages = new ObservableCollection<NavMenu>();
            basePages.Add(new NavMenu("基本信息"));

            var baseInfoModel = new BaseInfoPageModel();
            basePages.Add(new NavMenu("基本信息/项目基本信息", baseInfoModel));

            var bidBaseInfoModel = new BidBaseInfoPageModel();
            // Shown only when the project's ceiling-price setting equals this exact string; any
            // other value, including a null value, hides the bid-section page.
            basePages.Add(new NavMenu("基本信息/标段基本信息", bidBaseInfoModel) { Visible = () => DataModel<Model>.Current.项目信息.设置最高投标限价 == "有，随招标文件一起发布" });

            var bidRecordModel = new BidOpeningPageModel();
            basePages.Add(new NavMenu("基本信息/设置开标一览表", bidRecordModel));

            //创建评标办法流程
            basePages.Add(new NavMenu("评标办法"));

            var evaluationSettingModel = new EvaluationSettingPageModel();
            basePages.Add(new NavMenu("评标办法/参数设置", evaluationSettingModel));

            var evaluationReviewLinkModel = new EvaluationReviewLinkPageModel();
            basePages.Add(new NavMenu("评标办法/评审步骤", evaluationReviewLinkModel));

            //建立编制文件流程
            basePages.Add(new NavMenu("编制招标文件"));

            var tendereeModel = new TemplatePageModel(DataModel<Model>.Current.招标书范本);
            basePages.Add(new NavMenu("编制招标文件/招标文件", tendereeModel));

            var wtsModel = new TemplatePageModel(DataModel<Model>.Current.保证金委托书);
            basePages.Add(new NavMenu("编制招标文件/保证金委托书", wtsModel));

            basePages.Add(new NavMenu("编制答疑") { Visible = () => ServiceManager.SlnService.CurrentSln.IsAnswer });
            var answerListPageModel = new AnswerListPageModel();
            basePages.Add(new NavMenu("编制答疑/答疑文件", answerListPageModel));

            // This flow and `DYBaseInfoNav` use opposite `IsAnswer` conditions, so exactly one of
            // the pair is visible at a time.
            var baseInfoNav = new NavFlow("编制招标文件", new NavTreeMainPageModel(basePages)) { Visible = () => !ServiceManager.SlnService.CurrentSln.IsAnswer };

            ServiceManager.WorkBenchService.FlowPads.Add(baseInfoNav);

            //创建签章流程
            var signPages = new ObservableCollection<NavMenu>();
            var signNav = new NavFlow("签章", new NavTreeMainPageModel(signPages))
            {
                Command = flow =>
                {
                    // Conversion runs under a progress bar. `WorkPad` is cleared before the tree
                    // is replaced, so no stale page stays open, and `OpenPage` runs only after
                    // `NavTree` holds the fresh conversion result.
                    new ProgressBarTasker("转换文件", 20).StartAsync(() =>
                    {
                        (flow.PageModel as NavTreeMainPageModel).WorkPad = null;
                        (flow.PageModel as NavTreeMainPageModel).NavTree = ConvertFilesHelper.RunConvertFiles();
                        ServiceManager.WorkBenchService.OpenPage(flow);
                    }, true);
                },
                Enabled = () => ServiceManager.ErrorCount == 0 || ServiceManager.IsDebug,
                Visible = () => !ServiceManager.SlnService.CurrentSln.IsAnswer
            };

            ServiceManager.WorkBenchService.FlowPads.Add(signNav);

            var AfterConvertIssNav = new NavFlow("生成招标文件", new IssuancePageModel(IssuanceHelper.IssuanceBidFile, "生成招标文件"))
            {
                Enabled = () => DataModel<Model>.Current.是否已转换 && signNav.SumErrorCount() == 0,
                Visible = () => !ServiceManager.SlnService.CurrentSln.IsAnswer
            };

            ServiceManager.WorkBenchService.FlowPads.Add(AfterConvertIssNav);

            //建立编制文件流程
            var DYBaseInfoNav = new NavFlow("编制答疑文件", new NavTreeMainPageModel(basePages))
            {
                Visible = () => ServiceManager.SlnService.CurrentSln.IsAnswer
            };
            ServiceManager.WorkBenchService.FlowPads.Add(DYBaseInfoNav);



            var signDyPages = new ObservableCollection<NavMenu>();
            var signNavDY = new NavFlow("签章", new NavTreeMainPageModel(signDyPages))
            {
                Command = flow =>
                {
                    new ProgressBarTasker("转换文件", 20).StartAsync(() =>
                    {
                        (flow.PageModel as NavTreeMainPageModel).WorkPad = null;
                        (flow.PageModel as NavTreeMainPageModel).NavTree = ConvertFilesHelper.RunConvertDYFiles();
                        ServiceManager.WorkBenchService.OpenPage(flow);
                    }, true);
                },
                Enabled = () => ServiceManager.ErrorCount==0,
                Visible = () => ServiceManager.SlnService.CurrentSln.IsAnswer
            };

            ServiceManager.WorkBenchService.FlowPads.Add(signNavDY);

            var AfterConvertIssNavDY = new NavFlow("生成答疑文件", new IssuancePageModel(IssuanceHelper.IssuanceDYBidFile, "生成答疑文件"))
            {
                Enabled = () => DataModel<Model>.Current.是否已转换 && signNavDY.SumErrorCount() == 0,
                Visible = () => ServiceManager.SlnService.CurrentSln.IsAnswer
            };

            ServiceManager.WorkBenchService.FlowPads.Add(AfterConvertIssNavDY);




            //打开第一个启用的流程
            ServiceManager.WorkBenchService.OpenPage(ServiceManager.WorkBenchService.FlowPads.FirstOrDefault(p => p.Visible()));

            //创建工具按钮
            ServiceManager.WorkBenchService.ToolPads.Add(new NavTool("创建答疑")
            {
                IcoImage = "创建答疑.png",
                Command = sender =>
                {
                    ServiceManager.WorkBenchService.CreateAnswerFile();
                },
                Enabled = () =>
                {
                    // Creating an answer file needs a generated file and no errors.
                    return ServiceManager.ErrorCount <= 0 && DataModel<Model>.Current.是否已生成;
                }
            });

            // The label is picked once, when the button is created, from `IsAnswer` at that
            // moment.
            ServiceManager.WorkBenchService.ToolPads.Add(new NavTool(ServiceManager.SlnService.CurrentSln.IsAnswer ? "查看答疑文件" : "查看招标文件")
            {
                IcoImage = "查看标书.png",
                Command = sender =>
                {
                    // The path is wrapped in quotes so a location containing spaces reaches the
                    // viewer as one argument.
                    Process.Start(Path.Combine(ServiceManager.ExesRoot, "DALMELIO.Viewer.exe"), $"\"{DataModel<Model>.Current.最后一次标书位置}\"");
                },
                Enabled = () =>
                {
                    // Also requires a recorded output path, so the viewer is never started with an
                    // empty argument.
                    return ServiceManager.ErrorCount <= 0 && DataModel<Model>.Current.是否已生成 && !string.IsNullOrEmpty(DataModel<Model>.Current.最后一次标书位置);
                }
            });
        }
    }
}
