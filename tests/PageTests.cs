/*
 * Exercise the editing pages of the 编制 flow, each fetched through 页面 from the nav tree built when
 * the module loads. Tests change page properties or 数据, run page commands such as Add and Del, and
 * read SumErrorCount and ErrorMsg to see the validation each page reports. Several traces show how
 * a page keeps linked data in step: bids mirror the price-item table, rows are renumbered after
 * deletes, parent review items sum their children, and imports copy files into the work folder.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DALMELIO.Framework;
using DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB;
using Xunit;
using static DALMELIO.Tests.测试宿主;

namespace DALMELIO.Tests
{
    /// <summary>
    /// 编制页面，经 Module.InitWorkBench 注册的流程菜单取得页面模型
    /// </summary>
    public class PageTests
    {
        [Fact]
        public void 项目基本信息_必填项标段与报价项()
        {
            新工程();
            var page = 页面<BaseInfoPageModel>("基本信息/项目基本信息");
            // A new project reports four errors until 填写必填项 supplies the user-filled fields.
            Assert.Equal(4, page.SumErrorCount());

            填写必填项();
            Assert.Equal(0, page.SumErrorCount());

            // Adding a price item must copy its ID, name and mode into every bid's 报价明细. The new
            // bid's blank name and number give one error.
            page.AddCommand.Execute(null);
            page.AddPriceCommand.Execute(null);
            数据.报价明细设置表[1].报价名称 = "咨询服务费";
            数据.报价明细设置表[1].报价方式 = "折扣率报价";
            Assert.Equal(2, 数据.标段信息列表.Count);
            foreach (var bid in 数据.标段信息列表)
                Assert.Equal(数据.报价明细设置表.Select(p => (p.报价ID, p.报价名称, p.报价方式)), bid.标段参数.报价明细.Select(p => (p.报价ID, p.报价名称, p.报价方式)));
            Assert.Equal("1000000", 数据.标段信息列表[0].标段参数.报价明细[0].最高限价);
            Assert.Equal(1, page.SumErrorCount());
            Assert.Equal("标段名称、标段编号不能为空，请填写！", page.ErrorMsg);

            // Deleting row 0 (投标总报价) leaves the table unchanged, otherwise index 1 would not exist
            // for the next delete. Deleting row 1 removes 咨询服务费, and the remaining bid's 报价明细
            // shrinks with it.
            page.SelectPriceItem = 数据.报价明细设置表[0];
            page.DelPriceCommand.Execute(null);
            page.SelectPriceItem = 数据.报价明细设置表[1];
            page.DelPriceCommand.Execute(null);
            page.SelectItem = 数据.标段信息列表[1];
            page.DelCommand.Execute(null);
            Assert.Equal(new[] { "投标总报价" }, 数据.报价明细设置表.Select(p => p.报价名称));
            Assert.Single(数据.标段信息列表);
            Assert.Single(数据.标段信息列表[0].标段参数.报价明细);
        }

        [Fact]
        public void 项目基本信息_报价项规则与最后一个标段()
        {
            新工程();
            填写必填项();
            var page = 页面<BaseInfoPageModel>("基本信息/项目基本信息");
            // A 投标有效期 of 0 counts as one error, while 90 is valid.
            page.投标有效期 = "0";
            Assert.Equal(1, page.SumErrorCount());
            page.投标有效期 = "90";

            page.AddPriceCommand.Execute(null);
            var item = 数据.报价明细设置表[1];
            item.报价名称 = "其他费用";
            // Only 其他方式报价 makes 报价方式说明 required, so one error shows until it is filled.
            item.报价方式 = "其他方式报价";
            Assert.Equal(1, page.SumErrorCount());
            item.报价方式说明 = "按实结算";
            Assert.Equal(0, page.SumErrorCount());

            // With one bid left, DelCommand keeps it.
            page.SelectItem = 数据.标段信息列表[0];
            page.DelCommand.Execute(null);
            Assert.Single(数据.标段信息列表);
        }

        [Fact]
        public void 标段基本信息_最高限价与显示条件()
        {
            新工程();
            var page = 页面<BidBaseInfoPageModel>("基本信息/标段基本信息");
            var tree = (NavTreeMainPageModel)流程("编制招标文件").PageModel;
            var menu = tree.NavTree.First(p => p.Header == "基本信息/标段基本信息");
            // The single error on a new project is the empty 最高限价. 1000000.50 has two decimals and
            // passes, and the bid's own 标段参数 count agrees.
            Assert.Equal(1, page.SumErrorCount());
            Assert.True(tree.IsVisible(menu));

            数据.标段信息列表[0].标段参数.报价明细[0].最高限价 = "1000000.50";
            Assert.Equal(0, page.SumErrorCount());
            Assert.Equal(0, 数据.标段信息列表[0].标段参数.ErrorCount);

            // Setting 设置最高投标限价 to 无 hides this menu.
            数据.项目信息.设置最高投标限价 = "无";
            Assert.False(tree.IsVisible(menu));
        }

        [Fact]
        public void 开标一览表_增删列与重复检查()
        {
            新工程();
            var page = 页面<BidOpeningPageModel>("基本信息/设置开标一览表");
            // The new row is appended third with 序号 3 and all four types offered; its blank fields
            // give one error.
            page.AddCommand.Execute(null);
            var added = 数据.开标一览表[2];
            Assert.Equal("3", added.序号);
            Assert.Equal(new[] { "投标总报价", "服务期限", "质量要求", "其他" }, added.类型集合);
            Assert.Equal(1, page.SumErrorCount());

            // 服务期限 first repeats an existing row's name and then, as a 类型, that row's type. 其他 is
            // unique and clears the error.
            added.列名称 = "服务期限";
            Assert.Equal(1, page.SumErrorCount());
            Assert.Equal("列名称存在重复项，请检查修改！", page.ErrorMsg);
            added.列名称 = "质量";
            added.类型 = "服务期限";
            Assert.Equal(1, page.SumErrorCount());
            Assert.Equal("类型存在重复项，请检查修改！", page.ErrorMsg);
            added.类型 = "其他";
            Assert.Equal(0, page.SumErrorCount());

            // Deleting row 0 (投标总报价) leaves the list as it was. Deleting row 1 then removes 服务期限,
            // and 质量 moves up and is renumbered from 3 to 2.
            page.SelectItem = 数据.开标一览表[0];
            page.DelCommand.Execute(null);
            page.SelectItem = 数据.开标一览表[1];
            page.DelCommand.Execute(null);
            Assert.Equal(new[] { "投标总报价", "质量" }, 数据.开标一览表.Select(p => p.列名称));
            Assert.Equal("2", 数据.开标一览表[1].序号);
        }

        [Fact]
        public void 参数设置_增删评审步骤()
        {
            新工程();
            var page = 页面<EvaluationSettingPageModel>("评标办法/参数设置");
            Assert.Equal(0, page.SumErrorCount());

            // The new step goes in before 投标报价评分, which stays last. It lands at index 5 with 序号 6,
            // and its blank name and type count two errors.
            page.AddCommand.Execute(null);
            Assert.Equal(7, 数据.评审步骤.Count);
            Assert.Equal("投标报价评分", 数据.评审步骤[6].评审步骤名称);
            var step = 数据.评审步骤[5];
            Assert.Equal("6", step.序号);
            Assert.Equal(2, page.SumErrorCount());

            step.评审步骤名称 = "资信";
            step.评审类型 = "通过制";
            Assert.Equal(0, page.SumErrorCount());

            // Seven rows become 6, so one delete is refused. The zero count shows step 0's 30
            // points still in the 100 total, so row 0 stayed and the new step went.
            page.SelectItem = 数据.评审步骤[0];
            page.DelCommand.Execute(null);
            page.SelectItem = step;
            page.DelCommand.Execute(null);
            Assert.Equal(6, 数据.评审步骤.Count);
            Assert.Equal(0, page.SumErrorCount());
        }

        [Fact]
        public void 评审步骤_增加子项父项分值与删除()
        {
            新工程();
            var page = 页面<EvaluationReviewLinkPageModel>("评标办法/评审步骤");
            // This page lists five steps; 投标报价评分, though present in 数据.评审步骤, is not among them.
            Assert.Equal(new[] { "全过程工程咨询服务实施方案", "项目总负责人", "咨询机构其他人员", "业绩", "信誉、信用" }, page.评审步骤.Select(p => p.评审步骤名称));
            Assert.Equal(0, page.SumErrorCount());
            var step = 数据.评审步骤.First(p => p.评审步骤名称 == "项目总负责人");

            page.SelectedItems = new List<EvaluationReviewLinkItem> { step.评审项[0] };
            // Two calls with the first row selected add children 1.1 and 1.2 under it. While their
            // factors and scores are blank, the page and the step each count five errors.
            page.AddSubCommand.Execute(step);
            page.AddSubCommand.Execute(step);
            var children = step.评审项.Where(p => p.父级编号 == "1").ToList();
            Assert.Equal(new[] { "1.1", "1.2" }, children.Select(p => p.编号));
            Assert.Equal(5, page.SumErrorCount());
            Assert.Equal(5, step.评审项错误数);
            children[0].评审因素 = "证书一";
            children[0].分值 = "1";
            children[1].评审因素 = "证书二";
            children[1].分值 = "2";
            Assert.Equal(0, page.SumErrorCount());
            // Once children exist, the parent score is no longer editable and becomes their sum, 1
            // + 2 = 3.
            Assert.False(step.评审项[0].分值可编辑);
            Assert.Equal("3", step.评审项[0].分值);

            page.SelectedItems = new List<EvaluationReviewLinkItem> { step.评审项[0] };
            // Deleting the selected parent takes its children with it, and the one row left is
            // renumbered 1. The step's score of 7 no longer matches that row's 4.
            page.DelCommand.Execute(step);
            Assert.Single(step.评审项);
            Assert.Equal("1", step.评审项[0].编号);
            Assert.Equal(1, page.SumErrorCount());
            Assert.Equal("分值之和应为7，当前值为4 ", step.评审项错误);
        }

        [Fact]
        public void 招标文件与保证金委托书_范本节点与用户文件()
        {
            新工程();
            var page = 页面<TemplatePageModel>("编制招标文件/招标文件");
            // The blank cover date is the one error. Selecting node 0 gives its C00封面PageModel,
            // and setting the date there clears it.
            Assert.Equal(1, page.SumErrorCount());
            page.SelectNode = 数据.招标书范本[0];
            Assert.IsType<C00封面PageModel>(page.SelectPageModel);
            ((C00封面PageModel)page.SelectPageModel).封面日期 = "2026年12月18日";
            Assert.Equal(0, page.SumErrorCount());

            var word = 数据.招标书范本.Single(p => p.IsWord());
            page.SelectNode = word;
            // Importing the node's own template file as the user file stores it as 5.pdf under
            // 示范文本/附件 in the work folder.
            page.导入用户文件(word.FilePath());
            Assert.Equal("5.pdf", word.UserFile);
            Assert.True(File.Exists(Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, "示范文本", "附件", "5.pdf")));

            var wts = 页面<TemplatePageModel>("编制招标文件/保证金委托书");
            // The 保证金委托书 page model writes 委托单位 through to 数据.项目信息.
            var wtsModel = (保证金委托书PageModel)wts.Nodes[0].GetPageModel();
            wtsModel.委托单位 = "某某咨询有限公司";
            Assert.Equal("某某咨询有限公司", 数据.项目信息.委托单位);
            Assert.Equal(0, wts.SumErrorCount());
        }

        [Fact]
        public void 答疑文件_导入答疑说明()
        {
            新工程();
            工具("创建答疑").Command(null);
            var page = 页面<AnswerListPageModel>("编制答疑/答疑文件");
            // The 答疑 page has one error until 答疑说明 is imported. The import copies the file to
            // 答疑/答疑说明.pdf and clears 是否已转换, which is set first so the reset can be seen.
            Assert.Equal(1, page.SumErrorCount());
            数据.是否已转换 = true;

            page.导入答疑说明(数据.招标书范本.Single(p => p.IsWord()).FilePath());
            Assert.Equal(0, page.SumErrorCount());
            Assert.True(File.Exists(Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, "答疑", "答疑说明.pdf")));
            Assert.False(数据.是否已转换);
        }
    }
}
