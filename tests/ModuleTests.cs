/*
 * Drive the bidding module end to end through the same entry points the host uses. Each test
 * builds a fresh project with 新工程, reads the registered flow and tool pads, edits 数据 and checks
 * the result. They cover which flows and tools appear, version checks while creating a project,
 * persistence across save and reopen, switching to an 答疑 project, starting the external viewer,
 * and which changes reset 是否已转换. All of them share the static ServiceManager state, which every
 * 新工程 call replaces.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using DALMELIO.Framework;
using DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB;
using Xunit;
using static DALMELIO.Tests.测试宿主;

namespace DALMELIO.Tests
{
    public class ModuleTests
    {
        [Fact]
        public void 打开招标工程_注册招标流程与工具()
        {
            // A new tender project shows three tender flows and two tools, and starts on 编制招标文件.
            // It also hides the 答疑 menu in its nav tree and seeds one price item, 投标总报价.
            新工程();

            var visible = ServiceManager.WorkBenchService.FlowPads.Where(p => p.Visible()).Select(p => p.Header);
            Assert.Equal(new[] { "编制招标文件", "签章", "生成招标文件" }, visible);
            Assert.Equal(new[] { "创建答疑", "查看招标文件" }, ServiceManager.WorkBenchService.ToolPads.Select(p => p.Header));
            Assert.Same(流程("编制招标文件"), ServiceManager.WorkBenchService.CurrentFlow);
            var tree = (NavTreeMainPageModel)流程("编制招标文件").PageModel;
            Assert.IsType<BaseInfoPageModel>(tree.NavTree.First(p => p.Header == "基本信息/项目基本信息").PageModel);
            Assert.False(tree.IsVisible(tree.NavTree.First(p => p.Header == "编制答疑/答疑文件")));
            Assert.Equal("投标总报价", 数据.报价明细设置表[0].报价名称);
        }

        [Theory]
        [InlineData("99.0.0.0", "程序不能打开更高版本的工程文件")]
        [InlineData("0.9.0.0", "程序不能打开 低版本的存档文件")]
        public void 版本不符的工程_拒绝打开(string createVers, string message)
        {
            // Both a newer and an older creation version are refused while the project is created.
            // Assert.Throws needs the thrown type to be exactly Exception, not a subclass.
            var ex = Assert.Throws<Exception>(() => 新工程(createVers));
            Assert.Contains(message, ex.Message);
        }

        [Fact]
        public void 保存后重新打开_数据与签章标志保留()
        {
            var module = 新工程();
            填写必填项();
            数据.评审步骤[1].评审项[0].评审因素 = "执业资格（注册）";
            数据.是否已生成 = true;
            ServiceManager.SlnService.CurrentSln.SaveData();

            // Reopening the saved work folder and loading a new Module instance means the asserts
            // below check what that reload brings back.
            ServiceManager.SlnService.打开(ServiceManager.SlnService.CurrentSln.WorkDir);
            ServiceManager.WorkBenchService.载入模块(new Module());

            Assert.Equal("某某全过程工程咨询服务", 数据.项目信息.项目名称);
            Assert.Equal("执业资格（注册）", (string)数据.评审步骤[1].评审项[0].评审因素);
            Assert.Equal("1000000", 数据.标段信息列表[0].标段参数.报价明细[0].最高限价);
            Assert.True(数据.是否已生成);
        }

        [Fact]
        public void 创建答疑_打开答疑工程()
        {
            新工程();
            填写必填项();
            var tenderDir = ServiceManager.SlnService.CurrentSln.WorkDir;

            // After the command, CurrentSln is a separate 答疑 project in its own folder that still
            // carries the tender's project name.
            工具("创建答疑").Command(null);

            Assert.True(ServiceManager.SlnService.CurrentSln.IsAnswer);
            Assert.NotEqual(tenderDir, ServiceManager.SlnService.CurrentSln.WorkDir);
            Assert.Equal("某某全过程工程咨询服务", 数据.项目信息.项目名称);
            Assert.Equal(new[] { "编制答疑文件", "签章", "生成答疑文件" }, ServiceManager.WorkBenchService.FlowPads.Where(p => p.Visible()).Select(p => p.Header));
            Assert.Equal("查看答疑文件", ServiceManager.WorkBenchService.ToolPads[1].Header);
            var tree = (NavTreeMainPageModel)流程("编制答疑文件").PageModel;
            Assert.True(tree.IsVisible(tree.NavTree.First(p => p.Header == "编制答疑/答疑文件")));
        }

        [Fact]
        public void 查看招标文件_以最后一次标书启动查看器()
        {
            新工程();
            ServiceManager.ExesRoot = 临时目录();
            var record = Path.Combine(ServiceManager.ExesRoot, "args.txt");
            var viewer = Path.Combine(ServiceManager.ExesRoot, "DALMELIO.Viewer.exe");
            // The viewer file is a shell script that writes its first argument into args.txt, so
            // the test can see which path the tool passed. It needs a Unix host for /bin/sh and
            // SetUnixFileMode.
            File.WriteAllText(viewer, $"#!/bin/sh\nprintf '%s' \"$1\" > '{record}'\n");
            File.SetUnixFileMode(viewer, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
            var tool = 工具("查看招标文件");
            // The tool stays disabled until 是否已生成 is set.
            Assert.False(tool.Enabled());

            数据.是否已生成 = true;
            // The space in the path checks that it reaches the viewer as one argument.
            数据.最后一次标书位置 = "/tmp/某 项目.zbf";
            tool.Command(tool);

            // The viewer runs apart from the test, so poll up to 50 × 100 ms = 5 s for the file.
            // The shell creates the file on redirection before printf writes into it, hence the
            // extra 100 ms before reading.
            for (var i = 0; i < 50 && !File.Exists(record); i++) Thread.Sleep(100);
            Thread.Sleep(100);
            Assert.Equal("/tmp/某 项目.zbf", File.ReadAllText(record));
        }

        [Fact]
        public void 签章后_宿主记账不作废转换_用户修改才作废()
        {
            新工程();
            填写必填项();
            数据.是否已转换 = true;

            // Reading ErrorCount, opening the 生成 flow and recounting a page are host bookkeeping
            // and must leave 是否已转换 set. Only the user edits below clear it.
            _ = ServiceManager.ErrorCount;
            ServiceManager.WorkBenchService.OpenPage(流程("生成招标文件"));
            页面<BidOpeningPageModel>("基本信息/设置开标一览表").SumErrorCount();
            Assert.True(数据.是否已转换);

            // Three kinds of user change follow: a page property, a row removed from a collection,
            // and a nested review-item field. The flag is set again before each one, so each is
            // tested alone.
            页面<BaseInfoPageModel>("基本信息/项目基本信息").项目名称 = "另一个项目";
            Assert.False(数据.是否已转换);
            数据.是否已转换 = true;
            数据.开标一览表.RemoveAt(1);
            Assert.False(数据.是否已转换);
            数据.是否已转换 = true;
            数据.评审步骤[0].评审项[0].分值 = "9";
            Assert.False(数据.是否已转换);
        }
    }
}
