/*
 * Check the validation rules behind the pages, mostly through the string indexer each row type
 * exposes. The indexer returns the error message for a named property, or an empty string when it
 * is valid. Row classes are built directly for rules that need no project, and rules reading 数据
 * run on a project from 新工程. The tests also follow the linked edits of the 参数设置 page: score sums
 * across steps, removing and restoring the 投标报价评分 step, copying its score into the price item, and
 * chaining each rule row's 下区间 to the previous 上区间.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DALMELIO.Framework;
using DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB;
using Xunit;
using static DALMELIO.Tests.测试宿主;

namespace DALMELIO.Tests
{
    /// <summary>
    /// 各页面所依赖的规则：数据行的校验、评标参数的错误统计、关联的区间与步骤
    /// </summary>
    public class RuleTests
    {
        [Theory]
        [InlineData(true, "0", "必须大于0")]
        [InlineData(true, "100.5", "必须小于或等于100")]
        [InlineData(true, "12.345", "小数部分不能超过2位")]
        [InlineData(true, "", "不能为空")]
        [InlineData(true, "100", "")]
        [InlineData(false, "", "")]
        public void PriceItem_分值仅在参与评分计算时校验(bool 参与, string 分值, string error)
        {
            // 分值 is checked only while 是否参与评分计算 is true: it must be a number above 0, at most 100,
            // with no more than two decimals. When unchecked, even an empty value passes.
            var item = new PriceItem { 是否参与评分计算 = 参与, 分值 = 分值 };
            Assert.Equal(error, item["分值"]);
        }

        [Fact]
        public void PriceItem_说明仅其他方式报价必填_勾选评分清空分值()
        {
            var item = new PriceItem { 报价名称 = "费用", 报价方式 = "金额报价" };
            Assert.Equal("", item["报价方式说明"]);
            item.报价方式 = "其他方式报价";
            Assert.Equal("不能为空", item["报价方式说明"]);
            Assert.Equal("长度不能超过20个字符", new PriceItem { 报价名称 = new string('费', 21) }["报价名称"]);

            // Ticking 是否参与评分计算 clears 分值; that is checked here with GCache.IsInit set to true, a
            // static that stays set for the rest of the run.
            GCache.IsInit = true;
            item.分值 = "28";
            item.是否参与评分计算 = true;
            Assert.Equal("", item.分值);
        }

        [Theory]
        [InlineData("投标总报价", "金额报价", "", "不能为空")]
        [InlineData("投标总报价", "金额报价", "0", "必须大于0")]
        [InlineData("投标总报价", "金额报价", "1.234", "小数部分不能超过2位")]
        [InlineData("投标总报价", "金额报价", "12345678901234", "整数部分不能超过13位")]
        [InlineData("投标总报价", "金额报价", "一百万", "必须为数字")]
        [InlineData("服务费", "金额报价", "", "")]
        [InlineData("服务费", "下浮率报价", "不高于5%", "")]
        public void BidPriceItem_最高限价按报价名称与方式校验(string 名称, string 方式, string 限价, string error)
        {
            // Only a 投标总报价 row using 金额报价 gets the numeric checks: required, above 0, at most 13
            // integer digits and two decimals. Other names may stay empty, non-amount modes accept
            // text such as 不高于5%, and 单位 is 元 only for 金额报价.
            var item = new BidPriceItem { 报价名称 = 名称, 报价方式 = 方式, 最高限价 = 限价 };
            Assert.Equal(error, item["最高限价"]);
            Assert.Equal(方式 == "金额报价" ? "元" : "", item.单位);
        }

        [Fact]
        public void BidPriceItem_非金额报价限长2000()
        {
            Assert.Equal("长度不能超过2000个字符", new BidPriceItem { 报价方式 = "折扣率报价", 最高限价 = new string('a', 2001) }["最高限价"]);
        }

        [Fact]
        public void RuleSetting_区间上限须大于下限_末行统计下区间()
        {
            // A range of 20 to 15 fails on 上区间. Passing true to SumErrorCount, as for the last
            // row, leaves that error out, so the count is 1 with false and 0 with true. An 上区间 of
            // 21 clears it.
            var rule = new RuleSetting { 下区间 = "20", 上区间 = "15", 去掉最高数目 = "1", 去掉最低数目 = "1" };
            Assert.Equal("必须大于下区间", rule["上区间"]);
            Assert.Equal("", rule["下区间"]);
            Assert.Equal(1, rule.SumErrorCount(false));
            Assert.Equal(0, rule.SumErrorCount(true));
            rule.上区间 = "21";
            Assert.Equal(0, rule.SumErrorCount(false));
            rule.去掉最高数目 = "1.5";
            Assert.Equal("必须为整数", rule["去掉最高数目"]);
            // RuleSetting limits 下区间 to four digits and RuleSetting2 does not. RuleSetting2 also
            // rejects counts below 0 and an 上区间 equal to 下区间.
            Assert.Equal("不能超过4位", new RuleSetting { 下区间 = "10000" }["下区间"]);
            Assert.Equal("", new RuleSetting2 { 下区间 = "10000" }["下区间"]);
            Assert.Equal("必须大于或等于0", new RuleSetting2 { 去掉最低数目 = "-1" }["去掉最低数目"]);
            Assert.Equal("必须大于下区间", new RuleSetting2 { 下区间 = "10", 上区间 = "10" }["上区间"]);
        }

        [Theory]
        [InlineData("全过程工程咨询服务实施方案", "30", "")]
        [InlineData("全过程工程咨询服务实施方案", "30.5", "必须小于或等于30")]
        [InlineData("项目总负责人", "0", "必须大于0")]
        [InlineData("咨询机构其他人员", "26", "必须小于或等于25")]
        [InlineData("业绩", "0", "")]
        [InlineData("信誉、信用", "5", "必须小于或等于4")]
        [InlineData("投标报价评分", "27", "必须大于或等于28")]
        [InlineData("资信", "100.01", "必须小于或等于100")]
        [InlineData("资信", "", "不能为空")]
        public void ScoresComposition_打分制步骤分值按步骤名称限定(string 名称, string 分值, string error)
        {
            // For 打分制 steps the bound depends on the name: 实施方案 up to 30, 咨询机构其他人员 up to 25, 信誉、信用
            // up to 4, 投标报价评分 at least 28, others up to 100. 业绩 accepts 0 while 项目总负责人 does not,
            // and every name needs a value.
            var step = new ScoresComposition { 评审步骤名称 = 名称, 评审类型 = "打分制", 分值 = 分值 };
            Assert.Equal(error, step["分值"]);
        }

        [Fact]
        public void ScoresComposition_通过制不校验分值_名称必填()
        {
            // A 通过制 step skips the 分值 check and is not a 打分制 step, but its name is still required.
            var step = new ScoresComposition { 评审步骤名称 = "", 评审类型 = "通过制", 分值 = "" };
            Assert.Equal("", step["分值"]);
            Assert.Equal("不能为空", step["评审步骤名称"]);
            Assert.False(step.打分制步骤);
        }

        [Fact]
        public void EvaluationReviewLinkItem_分值仅在可编辑时校验()
        {
            // 分值 is ignored until 分值可编辑 is set; then 0 fails and 100 passes. 评审标准 is capped at
            // 2000 characters.
            var item = new EvaluationReviewLinkItem { 评审因素 = "", 分值 = "0" };
            Assert.Equal("", item["分值"]);
            Assert.Equal("不能为空", item["评审因素"]);
            item.分值可编辑 = true;
            Assert.Equal("必须大于0", item["分值"]);
            item.分值 = "100";
            Assert.Equal("", item["分值"]);
            Assert.Equal("长度不能超过2000个字符", new EvaluationReviewLinkItem { 评审标准 = new string('标', 2001) }["评审标准"]);
        }

        [Fact]
        public void 参数设置_错误统计的各分支()
        {
            新工程();
            var page = 页面<EvaluationSettingPageModel>("评标办法/参数设置");

            // Switching step 0 to 等级打分 sets every review item to 分值 10 and 最低分 0 and keeps the
            // count at 0. An empty step name then adds one error.
            数据.评审步骤[0].评审类型 = "等级打分";
            Assert.Equal(0, page.SumErrorCount());
            Assert.All(数据.评审步骤[0].评审项, p => Assert.Equal(("10", "0"), (p.分值, p.最低分)));
            数据.评审步骤[1].评审步骤名称 = "";
            Assert.Equal(1, page.SumErrorCount());
            数据.评审步骤[1].评审步骤名称 = "项目总负责人";
            数据.评审步骤[0].评审类型 = "打分制";

            // The default 打分制 scores sum to 100, so lowering step 0 from 30 to 20 leaves 100 − 10
            // = 90, the value the message reports.
            数据.评审步骤[0].分值 = "20";
            Assert.Equal(1, page.SumErrorCount());
            Assert.Equal("打分制步骤分值之和应为100，当前为90", page.ErrorMsg);
            数据.评审步骤[0].分值 = "30";

            // With 暗标评审, some step must keep 是否技术标评审; unticking step 0 leaves none ticked and
            // gives one error.
            page.技术标评审方式 = "暗标评审";
            Assert.Equal(0, page.SumErrorCount());
            数据.评审步骤[0].是否技术标评审 = false;
            Assert.Equal(1, page.SumErrorCount());
            Assert.Equal("评审步骤中至少有一个步骤选中技术标评审，请选择", page.ErrorMsg);
            page.技术标评审方式 = "明标评审";

            // Renaming step 4 to 业绩 repeats step 3's name.
            数据.评审步骤[4].评审步骤名称 = "业绩";
            page.SumErrorCount();
            Assert.Equal("评审步骤名称不能重复，请修改", page.ErrorMsg);
            数据.评审步骤[4].评审步骤名称 = "信誉、信用";

            // The price items taking part in scoring must sum to 28 under 分值 scoring, the 投标报价评分
            // step's score, and to 100 under 权重. A single item at 20 fails both.
            数据.报价明细设置表[0].分值 = "20";
            Assert.Equal(1, page.SumErrorCount());
            Assert.Equal("参与评分计算的分值之和应为28，当前为20", page.PriceErrorMsg);
            page.评审步骤评分方式 = "权重";
            page.SumErrorCount();
            Assert.Equal("参与评分计算的分值之和应为100，当前为20", page.PriceErrorMsg);
            page.评审步骤评分方式 = "分值";
            数据.报价明细设置表[0].分值 = "28";

            // In 方法二, 下浮扣分 must be at least 1.5 × 上浮扣分. Since 1.5 × 0.2 = 0.3, a 下浮扣分 of 0.25
            // fails and the page counts two errors, while 0.3 passes. A 上浮扣分 of 0.4 is then
            // reported against the bound 0.3.
            page.评标价得分方式 = "方法二";
            page.评标价得分方式二上浮扣分 = "0.2";
            page.评标价得分方式二下浮扣分 = "0.25";
            Assert.Equal(2, page.SumErrorCount());
            Assert.Equal("高扣不低于负偏离扣分的1.5倍（小数点两位数）", page["评标价得分方式二下浮扣分"]);
            page.评标价得分方式二下浮扣分 = "0.3";
            Assert.Equal(0, page.SumErrorCount());
            page.评标价得分方式二上浮扣分 = "0.4";
            Assert.Equal("必须小于或等于0.3", page["评标价得分方式二上浮扣分"]);
            page.评标价得分方式 = "方法一";

            // 其他规则 makes its content text required. After filling it and unticking 基准价方法一, the
            // count is still 1.
            page.计算规则类型 = "其他规则";
            Assert.Equal(1, page.SumErrorCount());
            page.其他规则内容 = "按招标文件约定";
            page.基准价方法一 = false;
            Assert.Equal(1, page.SumErrorCount());
        }

        [Fact]
        public void 参数设置_有无报价打分评审增删投标报价评分步骤()
        {
            新工程();
            var page = 页面<EvaluationSettingPageModel>("评标办法/参数设置");
            // Choosing 无 removes the 投标报价评分 step, so the remaining 打分制 scores total 72 and the 100
            // rule fails. Choosing 有 appends the step again as the last one, with 序号 6, and the
            // total is back to 100, which puts that step at 28.
            page.有无报价打分评审 = "无";
            Assert.DoesNotContain(数据.评审步骤, p => p.评审步骤名称 == "投标报价评分");
            Assert.Equal(1, page.SumErrorCount());
            Assert.Equal("打分制步骤分值之和应为100，当前为72", page.ErrorMsg);

            page.有无报价打分评审 = "有";
            Assert.Equal("投标报价评分", 数据.评审步骤.Last().评审步骤名称);
            Assert.Equal("6", 数据.评审步骤.Last().序号);
            Assert.Equal(0, page.SumErrorCount());
        }

        [Fact]
        public void 参数设置_页面打开后_唯一计分报价项的分值随投标报价评分步骤()
        {
            新工程();
            var tree = (NavTreeMainPageModel)流程("编制招标文件").PageModel;
            // The page is opened through SelectMenu, as a user would. The only scoring price
            // item's 分值 then follows the 投标报价评分 step, index 5, raised to 30 while step 0 drops to
            // 28 so the sum stays 100. Under 权重, a recount sets it to 100.
            tree.SelectMenu = tree.NavTree.First(p => p.Header == "评标办法/参数设置");
            var page = (EvaluationSettingPageModel)tree.WorkPad;
            数据.评审步骤[0].分值 = "28";
            数据.评审步骤[5].分值 = "30";

            Assert.Equal(0, page.SumErrorCount());
            Assert.Equal("30", 数据.报价明细设置表[0].分值);
            page.评审步骤评分方式 = "权重";
            page.SumErrorCount();
            Assert.Equal("100", 数据.报价明细设置表[0].分值);
        }

        [Fact]
        public void 参数设置_评委与平均值规则增删时区间相连()
        {
            新工程();
            var page = 页面<EvaluationSettingPageModel>("评标办法/参数设置");

            // Adding a judge rule appends a row with a blank 下区间, and four errors show until the
            // middle row is filled. Setting its 上区间 to 9 copies 9 into the new row's 下区间.
            page.AddJudgeCommand.Execute(null);
            var judges = 数据.评标参数.评委打分汇总规则设置;
            Assert.Equal(new[] { "0", "7", "" }, judges.Select(p => p.下区间));
            Assert.Equal(4, page.SumErrorCount());
            judges[1].上区间 = "9";
            judges[1].去掉最高数目 = "1";
            judges[1].去掉最低数目 = "1";
            Assert.Equal("9", judges[2].下区间);
            Assert.Equal(0, page.SumErrorCount());
            // Deleting the middle row hands its 下区间 of 7 to the row after it.
            page.SelectJudge = judges[1];
            page.DelJudgeCommand.Execute(null);
            Assert.Equal(new[] { "0", "7" }, judges.Select(p => p.下区间));

            // Setting bidders[1].上区间 to 15 fills the new row's 下区间. Deleting row 0 leaves the list
            // unchanged, otherwise two rows could not remain at the end. Deleting the 10-to-15 row
            // then passes its 下区间 of 10 to the last row, giving 0 and 10.
            page.AddBidderCommand.Execute(null);
            var bidders = 数据.评标参数.平均值计算规则设置;
            bidders[1].上区间 = "15";
            Assert.Equal(new[] { "0", "10", "15" }, bidders.Select(p => p.下区间));
            page.SelectBidder = bidders[0];
            page.DelBidderCommand.Execute(null);
            page.SelectBidder = bidders[1];
            page.DelBidderCommand.Execute(null);
            Assert.Equal(new[] { "0", "10" }, bidders.Select(p => p.下区间));
        }

        [Fact]
        public void 范本节点_用户文件错误()
        {
            新工程();
            // A set UserFile must exist in the work folder, and it must be set when
            // MustImportUserFile is true. A hidden node counts no errors, and a missing template
            // File is reported on File.
            var word = 数据.招标书范本.Single(p => p.IsWord());
            Assert.Equal(0, word.SumErrorCount());
            word.UserFile = "丢失.pdf";
            Assert.Equal("导入的用户文件丢失", word["UserFile"]);
            word.UserFile = "";
            word.MustImportUserFile = true;
            Assert.Equal("尚未导入用户文件", word["UserFile"]);
            Assert.Equal(1, word.SumErrorCount());
            word.IsVisible = false;
            Assert.Equal(0, word.SumErrorCount());
            word.File = "不存在.pdf";
            Assert.Equal("模板文件不存在", word["File"]);
        }

        [Fact]
        public void 范本节点_书签错误与无页面模型的节点()
        {
            新工程();
            // 基准价方法二 raises an error in a C03 bookmark, counted on its first child and on the
            // node.
            数据.评标参数.基准价方法二 = true;
            var c03 = 数据.招标书范本.Single(p => p.File == "C03评标办法.html");
            Assert.Equal(1, c03.SumErrorCount());
            Assert.Equal(1, c03.ChildNodes[0].ErrorCount);

            // The template page still counts 2, the blank cover date and the C03 error, after
            // adding a node whose html file has no page model and a node with no File at all.
            数据.招标书范本.Add(new TemplateNode { NodeID = "6", File = "无此页.html" });
            数据.招标书范本.Add(new TemplateNode { NodeID = "7" });
            Assert.Equal(2, 页面<TemplatePageModel>("编制招标文件/招标文件").SumErrorCount());
        }

        [Fact]
        public void Html页面模型_错误统计()
        {
            新工程();
            // C00 needs its 封面日期.
            var c00 = new C00封面PageModel();
            Assert.Equal(1, c00.SumErrorCount());
            c00.封面日期 = "2026年12月18日";
            Assert.Equal(0, c00.SumErrorCount());

            var c03 = new C03评标办法PageModel();
            Assert.Equal(0, c03.SumErrorCount());
            // The C03 error from 基准价方法二 belongs to the 评标办法前附表 bookmark, so counting another
            // bookmark gives 0. A K2 of 0 fails and 1.2 passes.
            数据.评标参数.基准价方法二 = true;
            Assert.Equal(1, c03.SumErrorCount());
            Assert.Equal(1, c03.SumErrorCount("评标办法前附表"));
            Assert.Equal(0, c03.SumErrorCount("其他书签"));
            c03.K2 = "0";
            Assert.Equal(1, c03.SumErrorCount());
            c03.K2 = "1.2";
            Assert.Equal(0, c03.SumErrorCount());
            Assert.Equal(32M, c03.全过程工程咨询服务团队总分);

            var c04 = new C04合同条款及格式PageModel();
            Assert.Equal(0, c04.SumErrorCount());
            // Three values are set and two errors result; with 12.123456 as the estimate and
            // 100.12 as 签约酬金, both are gone.
            c04.项目投资估算额 = "1234567890";
            c04.签约酬金 = "100.123";
            c04.取费基价 = "100.12";
            Assert.Equal(2, c04.SumErrorCount());
            c04.项目投资估算额 = "12.123456";
            c04.签约酬金 = "100.12";
            Assert.Equal(0, c04.SumErrorCount());
        }

        [Fact]
        public void 评审项行号_子项随父项重排编号()
        {
            var rows = new ObservableCollection<EvaluationReviewLinkItem>
            {
                new EvaluationReviewLinkItem { 编号 = "2", 父级编号 = "" },
                new EvaluationReviewLinkItem { 编号 = "2.1", 父级编号 = "2" },
                new EvaluationReviewLinkItem { 编号 = "3", 父级编号 = "" },
            };
            // UpdateRowNum("") renumbers top-level rows 1 and 2 in order and moves each child
            // under its parent's new number, so 2.1 becomes 1.1 and 父级编号 2 becomes 1. It sets 序号
            // as a running count over all rows.
            rows.UpdateRowNum("");
            Assert.Equal(new[] { "1", "1.1", "2" }, rows.Select(p => p.编号));
            Assert.Equal(new[] { "", "1", "" }, rows.Select(p => p.父级编号));
            Assert.Equal(new[] { "1", "2", "3" }, rows.Select(p => p.序号));
        }
    }
}
