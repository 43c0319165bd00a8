/*
 * Shows the scoring steps and lets the user add, nest, edit, delete and validate the review items
 * (评审项) in each step. The add, edit and show paths open an ImplementationPlanPage dialog. They
 * check afterwards whether any of its text boxes were filled, then write its grade fields into one
 * text string, and SetImplementationPlanPage later parses that string back into the dialog. The
 * fields scoreType, textboxCount and textboxNullCount are shared between these helpers. The two
 * counters must be zeroed before each scan, and scoreType must be set before GetScoreString runs.
 * SumErrorCount checks score totals and field errors for every listed step and stores a per-step
 * error count.
 */
using DALMELIO.Framework;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB
{
    /// <summary>
    /// Page model whose command getters return a new RelayCommand on each read. The selection
    /// setters raise change notices for those commands, so bindings fetch fresh commands whose
    /// can-execute checks see the current selection.
    /// </summary>
    public class EvaluationReviewLinkPageModel : WpfPageModel
    {
        public ObservableCollection<ScoresComposition> 评审步骤
        {
            get
            {
                // Builds a new collection on every read. It drops the step named like the default
                // bid-price step, and drops the steps named "业绩" or "信誉、信用" only when their 分值
                // string is exactly "0". For example "业绩" with "0" is hidden, but with "5" or
                // "0.0" it is shown. The step objects are shared with DataModel, so edits to them
                // persist.
                return new ObservableCollection<ScoresComposition>(DataModel<Model>.Current.评审步骤.Where(p => p.评审步骤名称 != DataModel<Model>.Current.投标报价评分步骤默认值.评审步骤名称 && (!(p.评审步骤名称 == "业绩" || p.评审步骤名称 == "信誉、信用") || p.分值 != "0")));
            }
        }

        /// <summary>
        /// Same path as EditCommand: edits the first selected item through the dialog.
        /// </summary>
        public void Show()
        {
            Alert();
        }

        /// <summary>
        /// Multi-selection bound from the view; AddSubCommand, EditCommand, Alert and DelCommand
        /// all act on its first entry or on every entry.
        /// </summary>
        private List<EvaluationReviewLinkItem> selectedItems;

        public List<EvaluationReviewLinkItem> SelectedItems
        {
            get
            {
                return selectedItems;
            }
            set
            {
                // A repeated assignment of the same list returns early, so no change notices are
                // raised.
                if (Equals(selectedItems, value))
                {
                    return;
                }
                selectedItems = value;
                // The command names are notified before SelectedItems itself, so the command
                // bindings refresh their can-execute state against the new selection.
                RaisePropertyChanged(nameof(AddSubCommand));
                RaisePropertyChanged(nameof(EditCommand));
                RaisePropertyChanged(nameof(DelCommand));
                RaisePropertyChanged(nameof(SelectedItems));
            }
        }

        private EvaluationReviewLinkItem selectedItem;

        /// <summary>
        /// Single selection, used only by DelCommand for its RowDelete guard, so only DelCommand is
        /// notified.
        /// </summary>
        public EvaluationReviewLinkItem SelectedItem
        {
            get
            {
                return selectedItem;
            }
            set
            {
                if (Equals(selectedItem, value))
                {
                    return;
                }
                selectedItem = value;
                RaisePropertyChanged(nameof(DelCommand));
                RaisePropertyChanged(nameof(SelectedItem));
            }
        }

        /// <summary>
        /// Expects the command parameter to be the ScoresComposition step. Depending on 是否模态框新增, it
        /// adds a top-level item filled in through the dialog or a blank top-level item.
        /// </summary>
        public ICommand AddCommand
        {
            get
            {
                return new RelayCommand(sender =>
                {
                    try
                    {
                        var model = sender as ScoresComposition;
                        var factor = "";
                        var standard = "";
                        var breakdown = "";
                        if (model.是否模态框新增)
                        {
                            // The counters accumulate inside TextBoxIsNullOrEmpty, so they are
                            // zeroed before the scan of this dialog.
                            textboxCount = 0;
                            textboxNullCount = 0;
                            var implementationPlanPage = new ImplementationPlanPage(model.评审类型);
                            var result = GMessageHelper.ShowDialogWithBg(implementationPlanPage);
                            // Scans the dialog after it has closed, counting all text boxes and
                            // the empty ones.
                            TextBoxIsNullOrEmpty(implementationPlanPage.MainGrid.Children);
                            //全过程工程咨询服务实施方案
                            if (result == true && textboxCount > textboxNullCount)
                            {
                                // An item is added only when the dialog returned true and at least
                                // one scanned box has text. For example, 12 boxes with 12 empty
                                // give 12 > 12, which is false, so nothing is added.
                                factor = implementationPlanPage.评审因素.Text;
                                standard = implementationPlanPage.评审标准.Text;
                                breakdown = ScoreBreakdown(implementationPlanPage);
                                // 分值 is taken from You for "等级打分" steps and from YouMax otherwise;
                                // 最低分 always comes from WuMini.
                                model.评审项.Add(new EvaluationReviewLinkItem
                                {
                                    父级编号 = "",
                                    评审因素 = factor,
                                    评审标准 = standard,
                                    等级打分明细 = breakdown,
                                    分值可编辑 = true,
                                    分值 = model.评审类型 == "等级打分" ? implementationPlanPage.You.Text : implementationPlanPage.YouMax.Text,
                                    最低分 = implementationPlanPage.WuMini.Text,
                                    RowEdit = false,
                                });
                            }
                        }
                        else
                        {
                            // Non-modal add: a blank, editable top-level item that the user fills
                            // in inline.
                            model.评审项.Add(new EvaluationReviewLinkItem { 父级编号 = "", 评审因素 = "", 评审标准 = "", 分值 = "", 分值可编辑 = true, });
                        }
                        // Renumbering runs on both branches, even when the dialog was cancelled
                        // and nothing was added.
                        model.评审项.UpdateRowNum("");
                    }
                    catch (Exception ex)
                    {
                        ServiceManager.LogAndShow("添加失败", ex);
                    }
                }, () =>
                {
                    return true;
                });
            }
        }


        /// <summary>
        /// Sets scoreType from the dialog's codeType first, because GetScoreString reads that
        /// field. Then it appends five segments in the fixed order 优, 良, 中, 差, 无. For a range-type
        /// dialog with YouMin "8" and YouMax "10", the first segment is "优(8~10);".
        /// </summary>
        private string ScoreBreakdown(ImplementationPlanPage implementationPlanPage)
        {
            scoreType = implementationPlanPage.codeType;
            var sbScorsString = new StringBuilder();
            var youMin = implementationPlanPage.YouMin.Text.Trim();
            // In "等级打分" mode the upper bound comes from the single box (You, Liang, …). The Min
            // boxes are still read, but GetScoreString ignores them in that mode.
            var youMax = scoreType == "等级打分" ? implementationPlanPage.You.Text.Trim() : implementationPlanPage.YouMax.Text.Trim();
            var LiangMini = implementationPlanPage.LiangMini.Text.Trim();
            var LiangMax = scoreType == "等级打分" ? implementationPlanPage.Liang.Text.Trim() : implementationPlanPage.LiangMax.Text.Trim();
            var ZhongMin = implementationPlanPage.ZhongMmin.Text.Trim();
            var ZhongMax = scoreType == "等级打分" ? implementationPlanPage.Zhong.Text.Trim() : implementationPlanPage.ZhongMax.Text.Trim();
            var ChaMin = implementationPlanPage.ChaMini.Text.Trim();
            var ChaMax = scoreType == "等级打分" ? implementationPlanPage.Cha.Text.Trim() : implementationPlanPage.ChaMax.Text.Trim();
            var WuMin = implementationPlanPage.WuMini.Text.Trim();
            var WuMax = scoreType == "等级打分" ? implementationPlanPage.Wu.Text.Trim() : implementationPlanPage.WuMax.Text.Trim();
            sbScorsString.Append("优" + GetScoreString(youMax, youMin));
            sbScorsString.Append("良" + GetScoreString(LiangMax, LiangMini));
            sbScorsString.Append("中" + GetScoreString(ZhongMax, ZhongMin));
            sbScorsString.Append("差" + GetScoreString(ChaMax, ChaMin));
            sbScorsString.Append("无" + GetScoreString(WuMax, WuMin));
            return sbScorsString.ToString();
        }

        /// <summary>
        /// Turns an empty or null bound into "0". It then writes "(~max);" in "等级打分" mode and
        /// "(min~max);" otherwise, so an empty max with min "3" gives "(3~0);".
        /// </summary>
        private string GetScoreString(string max, string mini)
        {
            if (string.IsNullOrEmpty(max))
            {
                max = "0";
            }
            if (string.IsNullOrEmpty(mini))
            {
                mini = "0";
            }
            if (scoreType == "等级打分")
            {
                return "(~" + max + ");";
            }
            else
                return "(" + mini + "~" + max + ");";
        }

        /// <summary>
        /// Shared between helpers. scoreType is written by ScoreBreakdown, and the two counters are
        /// reset by the callers and filled by TextBoxIsNullOrEmpty.
        /// </summary>
        private string scoreType = "";
        private int textboxNullCount = 0;
        private int textboxCount = 0;

        /// <summary>
        /// Walks the dialog's visual children recursively. It counts every TextBox and every
        /// TextBox whose Text is null or empty; whitespace-only text counts as filled.
        /// </summary>
        private void TextBoxIsNullOrEmpty(UIElementCollection uiControls)
        {
            foreach (UIElement childControl in uiControls)
            {
                if (childControl is TextBox)
                {
                    if (string.IsNullOrEmpty(((TextBox)childControl).Text))
                    {
                        textboxNullCount++;
                    }
                    textboxCount++;
                }
                else if (childControl is Grid)
                {
                    // Only Grid and StackPanel are descended into. Other panels are skipped.
                    TextBoxIsNullOrEmpty(((Grid)childControl).Children);
                }
                else if (childControl is StackPanel)
                {
                    TextBoxIsNullOrEmpty(((StackPanel)childControl).Children);
                }
                else if (childControl is Border)
                {
                    var border = childControl as Border;
                    // A Border is counted only when its direct Child is a TextBox; a Border around
                    // a panel is not searched further.
                    if (border.Child is TextBox)
                    {
                        if (string.IsNullOrEmpty((border.Child as TextBox).Text))
                        {
                            textboxNullCount++;
                        }
                        textboxCount++;
                    }
                }
            }
        }

        /// <summary>
        /// Adds a blank child under the first selected item, placed after that parent's existing
        /// children.
        /// </summary>
        public ICommand AddSubCommand
        {
            get
            {
                return new RelayCommand(sender =>
                {
                    try
                    {
                        if (SelectedItems == null || SelectedItems.Count <= 0)
                        {
                            GMessageHelper.ShowWarningInfo("请选择父节点！");
                            return;
                        }

                        var model = sender as ScoresComposition;
                        // Starts at the parent's position and adds one for each existing child
                        // whose 父级编号 matches the parent's 编号. For example, a parent at index 2
                        // with three children gives index 5, and the new row goes to 6, right
                        // after the last child, as long as the children sit directly below the
                        // parent.
                        var index = model.评审项.IndexOf(SelectedItems[0]);
                        foreach (var one in model.评审项)
                        {
                            if (!string.IsNullOrEmpty(one.父级编号) && one.父级编号 == SelectedItems[0].编号) index++;
                        }

                        model.评审项.Insert(index + 1, new EvaluationReviewLinkItem { 父级编号 = SelectedItems[0].编号, 评审因素 = "", 评审标准 = "", 分值 = "", 分值可编辑 = true, });
                        model.评审项.UpdateRowNum("");
                    }
                    catch (Exception ex)
                    {
                        ServiceManager.LogAndShow("添加失败", ex);
                    }
                }, () =>
                {
                    // Enabled only when the first selected item is top-level, so items can be
                    // nested just one level deep.
                    return SelectedItems != null && SelectedItems.Count > 0 && string.IsNullOrEmpty(SelectedItems[0].父级编号);
                });
            }
        }

        public ICommand EditCommand
        {
            get
            {
                return new RelayCommand(sender =>
                {
                    Alert();
                }, () =>
                {
                    return true;
                });
            }
        }

        /// <summary>
        /// Always edits the step named "全过程工程咨询服务实施方案" from DataModel, whatever the command
        /// parameter is. It returns silently if that step is missing.
        /// </summary>
        private void Alert()
        {
            try
            {
                if (SelectedItems == null || SelectedItems.Count <= 0)
                {
                    GMessageHelper.ShowWarningInfo("请选择要修改的节点！");
                    return;
                }
                var model = DataModel<Model>.Current.评审步骤.Where(p => p.评审步骤名称 == "全过程工程咨询服务实施方案")
                   .FirstOrDefault();
                if (model == null)
                {
                    return;
                }
                var factor = "";
                var standard = "";
                var breakdown = "";
                var oldGradeBreakdown = "";
                var oldDirectBreakdown = "";
                //全过程工程咨询服务实施方案
                textboxCount = 0;
                // Zeroed before the dialog for the same reason as in AddCommand.
                textboxNullCount = 0;
                var implementationPlanPage = new ImplementationPlanPage(model.评审类型);
                // Returns before the dialog opens, because SetImplementationPlanPage calls Replace
                // on 等级打分明细.
                if (SelectedItems[0].等级打分明细 == null)
                {
                    return;
                }
                // Prefills the dialog with the item's current grade ranges, factor and standard.
                SetImplementationPlanPage(SelectedItems, implementationPlanPage);
                var result = GMessageHelper.ShowDialogWithBg(implementationPlanPage);
                TextBoxIsNullOrEmpty(implementationPlanPage.MainGrid.Children);
                if (result == true && textboxCount > textboxNullCount)
                {
                    factor = implementationPlanPage.评审因素.Text;
                    standard = implementationPlanPage.评审标准.Text;
                    breakdown = ScoreBreakdown(implementationPlanPage);
                    // 序号 is a string. The item is found by it, and First throws if none matches;
                    // the catch below reports that as a failure.
                    var id = SelectedItems[0].序号;
                    // Keeps the stored breakdown of the other scoring type. Only the slot matching
                    // the step's current 评审类型 is replaced by the new breakdown.
                    oldGradeBreakdown = model.评审项.Where(p => p.序号 == id).First()?.等级打分等级打分明细;
                    oldDirectBreakdown = model.评审项.Where(p => p.序号 == id).First()?.等级直接打分等级打分明细;
                    model.评审项.Remove(model.评审项.Where(p => p.序号 == id).First());
                    // The old item is replaced by a new top-level item inserted at 序号 minus one.
                    // This treats 序号 as a 1-based position, so "3" goes back to index 2.
                    model.评审项.Insert(int.Parse(id) - 1, new EvaluationReviewLinkItem
                    {
                        父级编号 = "",
                        评审因素 = factor,
                        评审标准 = standard,
                        等级打分明细 = breakdown,
                        分值可编辑 = true,
                        分值 = model.评审类型 == "等级打分" ? implementationPlanPage.You.Text : implementationPlanPage.YouMax.Text,
                        最低分 = implementationPlanPage.WuMini.Text,
                        等级打分等级打分明细 = model.评审类型 == "等级打分" ? breakdown : oldGradeBreakdown,
                        等级直接打分等级打分明细 = model.评审类型 != "等级打分" ? breakdown : oldDirectBreakdown,
                        RowEdit = false,
                    });
                }
                // Renumbers even when the dialog was cancelled.
                model.评审项.UpdateRowNum("");
            }
            catch (Exception ex)
            {
                ServiceManager.LogAndShow("修改失败", ex);
            }
        }

        /// <summary>
        /// Parses a breakdown such as "优(8~10);良(6~8);" into the dialog boxes. It first normalizes
        /// the separators: "-" becomes "~", ":" becomes "：", "；" becomes ";", and every ")" is
        /// removed. It then splits on ";".
        /// </summary>
        private void SetImplementationPlanPage(List<EvaluationReviewLinkItem> selectedItems, ImplementationPlanPage implementationPlanPage)
        {
            var item = selectedItems[0];
            var grades = item.等级打分明细.Replace("-", "~").Replace(":", "：").Replace("；", ";").Replace(")", "").Split(';');

            foreach (var one in grades)
            {
                // "：" is turned into "(" so that both "优：8~10" and "优(8~10" split into a label and
                // the range "8~10". A trailing empty segment matches no case and is ignored.
                var gradeParts = one.Replace("：", "(").Split('(');
                var range = "";
                if (gradeParts.Length > 1)
                {
                    range = gradeParts[1];
                }
                switch (gradeParts[0].Replace("\n", ""))
                {
                    case "优":
                        if (implementationPlanPage.codeType == "等级打分")
                        {
                            // "~10" splits into an empty part and "10", so the single grade box
                            // gets "10". A range with no "~" puts the whole text in that box.
                            implementationPlanPage.You.Text = range.Split('~').Length > 1 ? range.Split('~')[1] : range.Split('~')[0];
                        }
                        // Without "~", Max becomes "0" and the whole range goes into Min. For
                        // "8~10", Max is "10" and Min is "8".
                        implementationPlanPage.YouMax.Text = range.Split('~').Length > 1 ? range.Split('~')[1] : "0";
                        implementationPlanPage.YouMin.Text = range.Split('~')[0];
                        break;
                    case "良":
                        if (implementationPlanPage.codeType == "等级打分")
                        {
                            implementationPlanPage.Liang.Text = range.Split('~').Length > 1 ? range.Split('~')[1] : range.Split('~')[0];
                        }
                        implementationPlanPage.LiangMax.Text = range.Split('~').Length > 1 ? range.Split('~')[1] : "0";
                        implementationPlanPage.LiangMini.Text = range.Split('~')[0];
                        break;
                    case "中":
                        if (implementationPlanPage.codeType == "等级打分")
                        {
                            implementationPlanPage.Zhong.Text = range.Split('~').Length > 1 ? range.Split('~')[1] : range.Split('~')[0];
                        }
                        implementationPlanPage.ZhongMax.Text = range.Split('~').Length > 1 ? range.Split('~')[1] : "0";
                        implementationPlanPage.ZhongMmin.Text = range.Split('~')[0];
                        break;
                    case "差":
                        if (implementationPlanPage.codeType == "等级打分")
                        {
                            implementationPlanPage.Cha.Text = range.Split('~').Length > 1 ? range.Split('~')[1] : range.Split('~')[0];
                        }
                        implementationPlanPage.ChaMax.Text = range.Split('~').Length > 1 ? range.Split('~')[1] : "0";
                        implementationPlanPage.ChaMini.Text = range.Split('~')[0];
                        break;
                    case "无":
                        if (implementationPlanPage.codeType == "等级打分")
                        {
                            implementationPlanPage.Wu.Text = range.Split('~').Length > 1 ? range.Split('~')[1] : range.Split('~')[0];
                        }
                        implementationPlanPage.WuMax.Text = range.Split('~').Length > 1 ? range.Split('~')[1] : "0";
                        implementationPlanPage.WuMini.Text = range.Split('~')[0];
                        break;
                }
            }
            // Factor and standard are copied after the grades, so they are written even if no
            // grade segment matched.
            implementationPlanPage.评审因素.Text = item.评审因素;
            implementationPlanPage.评审标准.Text = item.评审标准;
        }

        /// <summary>
        /// Deletes every selected item after confirmation; deleting a top-level item also deletes
        /// its children.
        /// </summary>
        public ICommand DelCommand
        {
            get
            {
                return new RelayCommand(sender =>
                {
                    try
                    {
                        if (SelectedItems == null || SelectedItems.Count <= 0)
                        {
                            GMessageHelper.ShowWarningInfo("请选择删除数据！");
                            return;
                        }
                        if (SelectedItem != null)
                        {
                            // Only SelectedItem is checked here. A false RowDelete on it cancels
                            // the whole deletion.
                            if (SelectedItem.RowDelete == false)
                            {
                                GMessageHelper.ShowWarningInfo("默认数据不能删除！");
                                return;
                            }
                        }
                        var model = sender as ScoresComposition;
                        if (GMessageHelper.Question("确定删除该节点？若包含子节点，将一并删除。"))
                        {
                            try
                            {
                                foreach (var one in SelectedItems)
                                {
                                    if (string.IsNullOrEmpty(one.父级编号))
                                    {
                                        // Walks backwards so that RemoveAt does not shift the
                                        // indices still to be visited.
                                        for (int index = model.评审项.Count - 1; index >= 0; index--)
                                        {
                                            if (model.评审项[index].父级编号 == one.编号)
                                            {
                                                model.评审项.RemoveAt(index);
                                            }
                                        }
                                    }

                                    // An item already removed as a child of an earlier selection
                                    // is not found again, and Remove simply returns false.
                                    model.评审项.Remove(one);
                                }
                                // Clears the list in place without calling the setter, so no
                                // change notice is raised.
                                SelectedItems.Clear();
                            }
                            finally
                            {
                                // Renumbering sits in finally so that rows stay numbered even if a
                                // removal throws part way through.
                                model.评审项.UpdateRowNum("");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        ServiceManager.LogAndShow("删除失败", ex);
                    }
                }, () =>
                {
                    return SelectedItems != null && SelectedItems.Count > 0;
                });
            }
        }

        /// <summary>
        /// Walks every step in the filtered 评审步骤 list. It resets each step's message, adds per-item
        /// validation errors plus one for a step-level message, stores that in 评审项错误数 and returns
        /// the total over all steps.
        /// </summary>
        public override int SumErrorCount()
        {
            int count = 0;
            int all_one_count = 0;
            foreach (var model in 评审步骤)
            {
                all_one_count = 0;
                model.评审项错误 = "";
                try
                {
                    //检查指标
                    if (model.评审项.Count <= 0)
                    {
                        // An empty step records only this message. The finally block still runs on
                        // continue, so the step's count becomes 1.
                        model.评审项错误 = "至少有一个评审项，请添加";
                        continue;
                    }

                    //当前步骤是否要检测子类评分之和等于父类评分.评标委员会打分制步骤或则看订制参数
                    if (model.打分制步骤 || model.等级打分制是否参与计分)
                    {
                        //父类打分总计应该等于步骤分数
                        var one_lvl = model.评审项.Where(p => string.IsNullOrEmpty(p.父级编号));
                        // A top-level item with children loses 分值可编辑, and its 分值 is replaced by
                        // SumString of its children's 分值. Items with an empty 编号 are never treated
                        // as parents.
                        foreach (var one in one_lvl)
                        {
                            one.分值可编辑 = !(model.评审项.Count(p => !string.IsNullOrEmpty(one.编号) && p.父级编号 == one.编号) > 0);
                            if (!one.分值可编辑) one.分值 = model.评审项.Where(p => p.父级编号 == one.编号).Select(p => p.分值).SumString();
                        }
                        decimal one_lvl_sum = default(decimal);

                        if (model.是否显示高低分列)
                        {
                            // Both branches sum the top-level 分值 values through ToSafeDecimal.
                            one_lvl_sum = one_lvl.Sum(p => p.分值.ToSafeDecimal());

                        }
                        else
                        {
                            one_lvl_sum = one_lvl.Sum(p => p.分值.ToSafeDecimal());
                        }

                        //权重得分合计不为100 标红，其他的是步骤得分加起来等于100即可
                        decimal local_score = DataModel<Model>.Current.评标参数.评审步骤评分方式 == "权重" ? 100M : model.分值.ToSafeDecimal();
                        // The target is 100 when 评审步骤评分方式 is "权重", and the step's own 分值
                        // otherwise. For example, top-level values 40 and 50 under "权重" give 90 ≠
                        // 100 and set the message.
                        if (one_lvl_sum != local_score)
                            model.评审项错误 = $"分值之和应为{local_score.NumString()}，当前值为{one_lvl_sum.NumString()} ";
                    }

                    //验证每一条的错误之和
                    foreach (var one in model.评审项)
                    {
                        {
                            // Score fields are validated only for 打分制 steps; 最低分 and 等级打分明细 are
                            // checked only when 是否显示高低分列 is set.
                            if (model.打分制步骤)
                            {
                                if (model.是否显示高低分列)
                                {

                                    all_one_count += one.SumValidateErrors(new List<string> { "分值", "最低分", "等级打分明细" });

                                }
                                else
                                {
                                    all_one_count += one.SumValidateErrors(new List<string> { "分值" });

                                }

                            }
                            // Every item, whatever the step type, is checked for 评审因素 and 评审标准.
                            all_one_count += one.SumValidateErrors(new List<string> { "评审因素", "评审标准" });
                        }
                    }
                }
                finally
                {
                    // Runs on every path, so a step-level message always adds exactly one to that
                    // step's count before the count is stored and added to the total.
                    if (!string.IsNullOrEmpty(model.评审项错误))
                    {
                        all_one_count++;
                    }
                    count += all_one_count;
                    model.评审项错误数 = all_one_count;
                }
            }
            return count;
        }

    }
}
