/*
 * Edits the evaluation-method settings shared through DataModel<Model>.Current. These are the
 * review steps, the judges' score-aggregation interval rows, the price-scoring rules and the
 * average-value interval rows, and they can be saved to and loaded from an XML file. Most
 * properties pass straight through to 评标参数 and, on change, also raise the visibility,
 * border-colour and command properties that depend on them. Switching 有无报价打分评审 adds or removes the
 * default price-scoring step through OnPropertyChanged. SumErrorCount both normalises and
 * validates: it rewrites grade-score detail strings on one named step, syncs the single scored
 * quote item's score, and counts errors from steps, rules and price items.
 */
using DALMELIO.Framework;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB
{
    public class EvaluationSettingPageModel : WpfPageModel
    {
        #region 评审步骤属性
        /// <summary>
        /// 评审步骤评分方式
        /// </summary>
        public string 评审步骤评分方式
        {
            get
            {
                return DataModel<Model>.Current.评标参数.评审步骤评分方式;
            }
            set
            {
                // string.Equals without a comparison argument is ordinal, so only an exact text
                // match skips the write and the notification.
                if (string.Equals(评审步骤评分方式, value)) return;

                DataModel<Model>.Current.评标参数.评审步骤评分方式 = value;

                RaisePropertyChanged(nameof(评审步骤评分方式));
            }
        }


        /// <summary>
        /// 技术标评审方式
        /// </summary>
        public string 技术标评审方式
        {
            get
            {
                return DataModel<Model>.Current.评标参数.技术标评审方式;
            }
            set
            {
                if (string.Equals(技术标评审方式, value)) return;
                DataModel<Model>.Current.评标参数.技术标评审方式 = value;

                RaisePropertyChanged(nameof(技术标评审方式));
            }
        }

        /// <summary>
        /// 是否有报价打分
        /// </summary>
        public string 有无报价打分评审
        {
            get
            {
                return DataModel<Model>.Current.评标参数.有无报价打分评审;
            }
            set
            {
                if (string.Equals(有无报价打分评审, value)) return;
                DataModel<Model>.Current.评标参数.有无报价打分评审 = value;

                // The visibility of the price-algorithm section depends on this value, so it is
                // refreshed together with it. OnPropertyChanged reacts to this property's name by
                // adjusting the step list.
                RaisePropertyChanged(nameof(是否显示报价评分算法设置));
                RaisePropertyChanged(nameof(有无报价打分评审));
            }
        }
        public string ErrorMsg
        {
            get => _ErrorMsg;
            set
            {
                if (string.Equals(_ErrorMsg, value)) return;
                _ErrorMsg = value;
                RaisePropertyChanged(nameof(ErrorMsg));
            }
        }
        /// <summary>
        /// 评审步骤
        /// </summary>
        public ObservableCollection<ScoresComposition> 评审步骤
        {
            get
            {
                return DataModel<Model>.Current.评审步骤;
            }
            set
            {
                // object.Equals on two collections is reference equality by default, so assigning
                // the same collection instance is a no-op.
                if (object.Equals(评审步骤, value)) return;
                DataModel<Model>.Current.评审步骤 = value;

                // Both commands are raised again so bound buttons get command objects that act on
                // the newly assigned list.
                RaisePropertyChanged(nameof(AddCommand));
                RaisePropertyChanged(nameof(DelCommand));
                RaisePropertyChanged(nameof(评审步骤));
            }
        }

        #endregion

        #region 评标机构打分汇总设置
        public string 打分汇总方式
        {
            get
            {
                return DataModel<Model>.Current.评标参数.打分汇总方式;
            }
            set
            {
                if (string.Equals(打分汇总方式, value)) return;

                DataModel<Model>.Current.评标参数.打分汇总方式 = value;

                RaisePropertyChanged(nameof(打分汇总方式));
            }
        }
        /// <summary>
        /// These are the judges' score-aggregation interval rows. AddJudgeCommand, DelJudgeCommand
        /// and JudgeRuleItem_PropertyChanged keep each row's lower bound equal to the previous
        /// row's upper bound.
        /// </summary>
        public ObservableCollection<RuleSetting> 评委打分汇总规则设置
        {
            get
            {
                return DataModel<Model>.Current.评标参数.评委打分汇总规则设置;
            }
            set
            {
                if (object.Equals(评委打分汇总规则设置, value)) return;

                DataModel<Model>.Current.评标参数.评委打分汇总规则设置 = value;

                RaisePropertyChanged(nameof(AddJudgeCommand));
                RaisePropertyChanged(nameof(DelJudgeCommand));
                RaisePropertyChanged(nameof(评委打分汇总规则设置));
            }
        }

        #endregion

        #region 报价评分的算法设置
        public Visibility 是否显示报价评分算法设置
        {
            get
            {
                // Only the exact text "有" shows the section. Empty, null or any other value
                // collapses it.
                return this.有无报价打分评审 == "有" ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        public string PriceErrorMsg
        {
            get => _PriceErrorMsg;
            set
            {
                if (string.Equals(_PriceErrorMsg, value)) return;
                _PriceErrorMsg = value;
                RaisePropertyChanged(nameof(PriceErrorMsg));
            }
        }
        /// <summary>
        /// This is the same quote table that the base-info page edits. Here its items' 分值 and
        /// 是否参与评分计算 drive the price-score checks.
        /// </summary>
        public ObservableCollection<PriceItem> 报价明细设置表
        {
            get
            {
                return DataModel<Model>.Current.报价明细设置表;
            }
            set
            {
                if (object.Equals(报价明细设置表, value)) return;

                DataModel<Model>.Current.报价明细设置表 = value;

                RaisePropertyChanged(nameof(报价明细设置表));
            }
        }
        /// <summary>
        /// 计算规则
        /// </summary>
        public string 计算规则类型
        {
            get
            {
                return DataModel<Model>.Current.评标参数.计算规则;
            }
            set
            {
                if (string.Equals(计算规则类型, value)) return;

                DataModel<Model>.Current.评标参数.计算规则 = value;

                // Both rule-type visibilities depend on this value and are refreshed before the
                // value itself.
                RaisePropertyChanged(nameof(其他规则可见性));
                RaisePropertyChanged(nameof(系统内置规则可见性));
                RaisePropertyChanged(nameof(计算规则类型));
            }
        }
        /// <summary>
        /// 计算规则是否可选
        /// </summary>
        public bool 计算规则是否可选
        {
            // SumErrorCount sets this to false whenever price scoring is on, and nothing in this
            // class sets it back to true.
            get => _计算规则是否可选;
            set
            {
                if (this._计算规则是否可选 == value) return;

                this._计算规则是否可选 = value;

                RaisePropertyChanged(nameof(计算规则是否可选));
            }
        }
        public Visibility 其他规则可见性
        {
            get
            {
                // The two visibilities are mutually exclusive only for these two values. Any other
                // rule type, including empty, hides both panels.
                return 计算规则类型 == "其他规则" ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        public Visibility 系统内置规则可见性
        {
            get
            {
                return 计算规则类型 == "系统内置规则" ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        [Required()]
        [MaxLength(2000)]
        public string 其他规则内容
        {
            get
            {
                return DataModel<Model>.Current.评标参数.其他规则内容;
            }
            set
            {
                if (string.Equals(其他规则内容, value)) return;

                DataModel<Model>.Current.评标参数.其他规则内容 = value;

                RaisePropertyChanged(nameof(其他规则内容));
            }
        }

        public string 基准价计算方法
        {
            get
            {
                return DataModel<Model>.Current.评标参数.基准价计算方法;
            }
            set
            {
                if (string.Equals(基准价计算方法, value)) return;

                DataModel<Model>.Current.评标参数.基准价计算方法 = value;

                // Three panels depend on the method choice, so all three visibilities are
                // refreshed along with it.
                RaisePropertyChanged(nameof(平均值计算规则可见性));
                RaisePropertyChanged(nameof(下浮率可见性));
                RaisePropertyChanged(nameof(权重可见性));
                RaisePropertyChanged(nameof(基准价计算方法));
            }
        }

        public Visibility 平均值计算规则可见性
        {
            get
            {
                // The average-rule table shows for 方法一 and 方法四, the discount rate for 方法一 to 方法三,
                // and the weight for 方法四 only. So 方法一 shows average and rate, while 方法四 shows
                // average and weight.
                return (基准价计算方法 == "方法一" || 基准价计算方法 == "方法四") ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        public Visibility 下浮率可见性
        {
            get
            {
                return (基准价计算方法 == "方法一" || 基准价计算方法 == "方法二" || 基准价计算方法 == "方法三") ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        /// <summary>
        /// The value is stored as text but must be a number within 0 to 100 inclusive with the
        /// DecimalNum limit. For example, "150" fails the range check.
        /// </summary>
        [Required()]
        [DecimalNum(DecimalPart = 2)]
        [Compare(GreaterEqual = 0, LessEqual = 100)]
        public string 计算价下浮率
        {
            get
            {
                return DataModel<Model>.Current.评标参数.计算价下浮率;
            }
            set
            {
                if (string.Equals(计算价下浮率, value)) return;

                DataModel<Model>.Current.评标参数.计算价下浮率 = value;

                RaisePropertyChanged(nameof(计算价下浮率));
            }
        }

        public Visibility 权重可见性
        {
            get
            {
                return 基准价计算方法 == "方法四" ? Visibility.Visible : Visibility.Collapsed;
            }
        }
        [Required()]
        [DecimalNum(DecimalPart = 2)]
        [Compare(GreaterEqual = 0, LessEqual = 100)]
        public string 计算价权重
        {
            get
            {
                return DataModel<Model>.Current.评标参数.计算价权重;
            }
            set
            {
                if (string.Equals(计算价权重, value)) return;

                DataModel<Model>.Current.评标参数.计算价权重 = value;

                RaisePropertyChanged(nameof(计算价权重));
            }
        }

        /// <summary>
        /// SumErrorCount validates this field and 下浮扣分 only when the built-in rule uses 评标价得分方式
        /// 方法一.
        /// </summary>
        [Required()]
        [DecimalNum(DecimalPart = 2)]
        [Compare(GreaterEqual = 0, LessEqual = 100)]
        public string 上浮扣分
        {
            get
            {
                return DataModel<Model>.Current.评标参数.上浮扣分;
            }
            set
            {
                if (string.Equals(上浮扣分, value)) return;

                DataModel<Model>.Current.评标参数.上浮扣分 = value;

                RaisePropertyChanged(nameof(上浮扣分));
            }
        }
        [Required()]
        [DecimalNum(DecimalPart = 2)]
        [Compare(GreaterEqual = 0, LessEqual = 100)]
        public string 下浮扣分
        {
            get
            {
                return DataModel<Model>.Current.评标参数.下浮扣分;
            }
            set
            {
                if (string.Equals(下浮扣分, value)) return;

                DataModel<Model>.Current.评标参数.下浮扣分 = value;

                RaisePropertyChanged(nameof(下浮扣分));
            }
        }

        /// <summary>
        /// 平均值计算规则设置
        /// </summary>
        public ObservableCollection<RuleSetting2> 平均值计算规则设置
        {
            // These are the average-value interval rows. They are maintained like the judge rules,
            // through AddBidderCommand, DelBidderCommand and CalcRuleItem_PropertyChanged.
            get
            {
                return DataModel<Model>.Current.评标参数.平均值计算规则设置;
            }
            set
            {
                if (object.Equals(平均值计算规则设置, value)) return;

                DataModel<Model>.Current.评标参数.平均值计算规则设置 = value;

                RaisePropertyChanged(nameof(AddBidderCommand));
                RaisePropertyChanged(nameof(DelBidderCommand));
                RaisePropertyChanged(nameof(平均值计算规则设置));
            }
        }

        /// <summary>
        /// The three base-price methods are independent flags. At least one must be ticked, which
        /// the border colour and SumErrorCount both enforce.
        /// </summary>
        public bool 基准价方法一
        {
            get
            {
                return DataModel<Model>.Current.评标参数.基准价方法一;
            }
            set
            {
                if (基准价方法一 == value) return;

                DataModel<Model>.Current.评标参数.基准价方法一 = value;

                // The border colour depends on all three flags, so each setter raises it.
                RaisePropertyChanged(nameof(评标基准价计算方式边框颜色));
                RaisePropertyChanged(nameof(基准价方法一));
            }
        }
        public bool 基准价方法二
        {
            get
            {
                return DataModel<Model>.Current.评标参数.基准价方法二;
            }
            set
            {
                if (基准价方法二 == value) return;

                DataModel<Model>.Current.评标参数.基准价方法二 = value;

                RaisePropertyChanged(nameof(评标基准价计算方式边框颜色));
                RaisePropertyChanged(nameof(基准价方法二));
            }
        }
        public bool 基准价方法三
        {
            get
            {
                return DataModel<Model>.Current.评标参数.基准价方法三;
            }
            set
            {
                if (基准价方法三 == value) return;

                DataModel<Model>.Current.评标参数.基准价方法三 = value;

                RaisePropertyChanged(nameof(评标基准价计算方式边框颜色));
                RaisePropertyChanged(nameof(基准价方法三));
            }
        }
        public SolidColorBrush 评标基准价计算方式边框颜色
        {
            get
            {
                // The border is red only when none of the three methods is ticked, and
                // SumErrorCount adds exactly one error for the same condition.
                if (!this.基准价方法一 && !this.基准价方法二 && !this.基准价方法三)
                {
                    return Brushes.Red;
                }
                return Brushes.White;
            }
        }
        /// <summary>
        /// The AlsoValidateFor attributes name the two 方法二 deduction fields, whose cross-field rule
        /// in ValidateExpr applies only while this value is 方法二.
        /// </summary>
        [AlsoValidateFor("评标价得分方式二上浮扣分")]
        [Required()]
        [AlsoValidateFor("评标价得分方式二下浮扣分")]
        public string 评标价得分方式
        {
            get
            {
                return DataModel<Model>.Current.评标参数.评标价得分方式;
            }
            set
            {

                if (string.Equals(评标价得分方式, value)) return;


                DataModel<Model>.Current.评标参数.评标价得分方式 = value;

                // Both 方法二 flags and the border colour are derived from this value, so they are
                // refreshed with it.
                RaisePropertyChanged(nameof(评标价得分方式二选中));
                RaisePropertyChanged(nameof(评标价得分方式二未选中));
                RaisePropertyChanged(nameof(评标价得分方式边框颜色));
                RaisePropertyChanged(nameof(评标价得分方式));
            }
        }

        public bool 评标价得分方式二选中
        {
            get
            {
                // This and the next property are exact opposites for the view: one is true only
                // for "方法二", the other for any other value, including empty.
                return 评标价得分方式 == "方法二";
            }
        }

        public bool 评标价得分方式二未选中
        {
            get
            {
                return 评标价得分方式 != "方法二";
            }
        }
        /// <summary>
        /// The value must be 0.1 to 0.3 with one decimal. ValidateExpr further requires
        /// 评标价得分方式二下浮扣分 to be at least 1.5 times this value, so "0.2" needs at least 0.3 there.
        /// </summary>
        [Compare(GreaterEqual = 0.1, LessEqual = 0.3)]
        [DecimalNum(DecimalPart = 1)]
        [Required()]
        [AlsoValidateFor("评标价得分方式二下浮扣分")]
        public string 评标价得分方式二上浮扣分
        {
            get
            {
                return DataModel<Model>.Current.评标参数.评标价得分方式二上浮扣分;
            }
            set
            {
                if (string.Equals(评标价得分方式二上浮扣分, value)) return;

                DataModel<Model>.Current.评标参数.评标价得分方式二上浮扣分 = value;

                RaisePropertyChanged(nameof(评标价得分方式二上浮扣分));
            }
        }
        /// <summary>
        /// The lower limit of 0.15 equals 1.5 × 0.1, the smallest value the other deduction field
        /// may take.
        /// </summary>
        [DecimalNum(DecimalPart = 2)]
        [Compare(GreaterEqual = 0.15, LessEqual = 100)]
        [AlsoValidateFor("评标价得分方式二上浮扣分")]
        [Required()]
        public string 评标价得分方式二下浮扣分
        {
            get
            {
                return DataModel<Model>.Current.评标参数.评标价得分方式二下浮扣分;
            }
            set
            {
                if (string.Equals(评标价得分方式二下浮扣分, value)) return;

                DataModel<Model>.Current.评标参数.评标价得分方式二下浮扣分 = value;

                RaisePropertyChanged(nameof(评标价得分方式二下浮扣分));
            }
        }
        public SolidColorBrush 评标价得分方式边框颜色
        {
            get
            {
                // The border is red while no scoring method is chosen. SumErrorCount counts that
                // case as one error only for the built-in rule type.
                if (string.IsNullOrEmpty(评标价得分方式))
                {
                    return Brushes.Red;
                }
                return Brushes.White;
            }
        }
        #endregion

        #region 评标机构打分汇总设置命令
        /// <summary>
        /// This is a UI selection only. DelJudgeCommand reads it and enables itself from its
        /// CanDelete.
        /// </summary>
        RuleSetting _SelectJudge;
        public RuleSetting SelectJudge
        {
            get => _SelectJudge;
            set
            {
                if (Equals(_SelectJudge, value)) return;
                _SelectJudge = value;
                RaisePropertyChanged(nameof(DelJudgeCommand));
                RaisePropertyChanged(nameof(SelectJudge));
            }
        }

        public ICommand AddJudgeCommand
        {
            get
            {
                return new RelayCommand(sender =>
                {
                    try
                    {
                        // The new row goes just before the last row. Its lower bound continues
                        // from the upper bound of the row above that slot, and the last row's
                        // lower bound is cleared. For example, with rows [0–5, 5–10, 10–],
                        // lastIndex is 2, the new row [10–?] is inserted at index 2, and the old
                        // last row becomes [–]. At least two rows are needed for the index
                        // lastIndex - 1.
                        var lastIndex = 评委打分汇总规则设置.Count - 1;
                        var lastRule = 评委打分汇总规则设置[lastIndex - 1];
                        var item = new RuleSetting()
                        {
                            下区间 = lastRule.上区间,
                            上区间 = "",
                            去掉最低数目 = "",
                            去掉最高数目 = "",
                            CanDelete = true
                        };
                        评委打分汇总规则设置.Insert(lastIndex, item);
                        评委打分汇总规则设置.Last().下区间 = "";
                        // The handler later copies this row's upper bound into the following row's
                        // lower bound whenever the user edits it.
                        item.PropertyChanged += JudgeRuleItem_PropertyChanged;
                    }
                    catch (Exception ex)
                    {
                        ServiceManager.LogAndShow("添加失败", ex);
                    }
                }, () => true);
            }
        }

        public ICommand DelJudgeCommand
        {
            get
            {
                return new RelayCommand(sender =>
                {
                    try
                    {
                        if (SelectJudge == null)
                        {
                            GMessageHelper.ShowWarningInfo("请选择删除数据！");
                            return;
                        }
                        if (!SelectJudge.CanDelete)
                        {
                            GMessageHelper.ShowWarningInfo("此项数据不允许删除！");
                            return;
                        }
                        if (GMessageHelper.Question("确定删除吗？"))
                        {
                            // The index is taken before removal. After Remove, the row that
                            // followed sits at that index and inherits the upper bound of the row
                            // before it. For example, deleting index 1 from [0–5, 5–10, 10–20,
                            // 20–] gives [0–5, 5–20, 20–].
                            var index = 评委打分汇总规则设置.IndexOf(SelectJudge);

                            SelectJudge.PropertyChanged -= JudgeRuleItem_PropertyChanged;
                            评委打分汇总规则设置.Remove(SelectJudge);
                            评委打分汇总规则设置[index].下区间 = 评委打分汇总规则设置[index - 1].上区间;
                            SelectJudge = null;
                        }
                    }
                    catch (Exception ex)
                    {
                        ServiceManager.LogAndShow(ex, "");
                    }
                }, () => SelectJudge != null && SelectJudge.CanDelete);
            }
        }

        /// <summary>
        /// Keeps the intervals contiguous: a change to a row's 上区间 is copied to the next row's 下区间,
        /// and the last row has no follower. The copy raises a 下区间 change, which this handler
        /// ignores, so there is no cascade.
        /// </summary>
        public void JudgeRuleItem_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                var item = sender as RuleSetting;
                if (item != null)
                {
                    if (e.PropertyName == nameof(RuleSetting.上区间))
                    {
                        if (评委打分汇总规则设置.Last() != item)
                        {
                            var idx = 评委打分汇总规则设置.IndexOf(item);
                            var next = 评委打分汇总规则设置[idx + 1];
                            // Comparing first avoids a redundant assignment and its notification.
                            if (next.下区间 != item.上区间)
                                next.下区间 = item.上区间;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ServiceManager.LogError(ex);
            }
        }
        #endregion

        #region 评审步骤命令

        ScoresComposition _SelectItem;
        /// <summary>
        /// This is the selected review step. DelCommand reads it and enables itself from its
        /// RowDelete.
        /// </summary>
        public ScoresComposition SelectItem
        {
            get => _SelectItem;
            set
            {
                if (Equals(_SelectItem, value)) return;
                _SelectItem = value;
                RaisePropertyChanged(nameof(DelCommand));
                RaisePropertyChanged(nameof(SelectItem));
            }
        }

        public ICommand AddCommand
        {
            get
            {
                return new RelayCommand(sender =>
                {
                    try
                    {
                        // The default price-scoring step is found by name. When it exists, new
                        // steps are inserted at Count - 1 so the step that OnPropertyChanged
                        // appended stays at the end. For example, with 4 steps the new one goes to
                        // index 3. Otherwise the new step is appended.
                        var priceItem = 评审步骤.FirstOrDefault(p => p.评审步骤名称 == DataModel<Model>.Current.投标报价评分步骤默认值.评审步骤名称);
                        var index = priceItem != null ? 评审步骤.Count - 1 : 评审步骤.Count;
                        评审步骤.Insert(index, new ScoresComposition
                        {
                            评审类型 = "",
                            评审类型列表 = DataModel<Model>.Current.评审类型列表,
                            是否技术标评审 = false,
                            分值 = "",
                            评审步骤名称 = "",
                            RowEdit = true,
                            RowDelete = true,
                            评审项 = new ObservableCollection<EvaluationReviewLinkItem>()
                            {
                                new EvaluationReviewLinkItem
                                {
                                    // Each new step starts with one editable, deletable review
                                    // item numbered "1" with empty factor, standard and score.
                                    序号 = "1",
                                    评审因素 = "",
                                    评审标准 = "",
                                    分值 = "",
                                    RowEdit = true,
                                    RowDelete = true
                               }
                            }
                        });
                        // Steps are renumbered after every insert or removal.
                        评审步骤.UpdateRowNum();
                    }
                    catch (Exception ex)
                    {
                        ServiceManager.LogAndShow("添加失败", ex);
                    }
                }, () => true);
            }
        }

        public ICommand DelCommand
        {
            get
            {
                return new RelayCommand(sender =>
                {
                    try
                    {
                        if (SelectItem == null)
                        {
                            GMessageHelper.ShowWarningInfo("请选择删除数据！");
                            return;
                        }
                        if (!SelectItem.RowDelete)
                        {
                            GMessageHelper.ShowWarningInfo("此项数据不允许删除！");
                            return;
                        }
                        if (GMessageHelper.Question("确定删除吗？"))
                        {
                            评审步骤.Remove(SelectItem);
                            评审步骤.UpdateRowNum();
                            SelectItem = null;
                        }
                    }
                    catch (Exception ex)
                    {
                        ServiceManager.LogAndShow(ex, "");
                    }
                }, () => SelectItem != null && SelectItem.RowDelete);
            }
        }
        #endregion

        #region 评标价得分平均得算法命令

        RuleSetting2 _SelectBidder;
        public RuleSetting2 SelectBidder
        {
            get => _SelectBidder;
            set
            {
                if (Equals(_SelectBidder, value)) return;
                _SelectBidder = value;
                RaisePropertyChanged(nameof(DelBidderCommand));
                RaisePropertyChanged(nameof(SelectBidder));
            }
        }

        public ICommand AddBidderCommand
        {
            get
            {
                return new RelayCommand(sender =>
                {
                    try
                    {
                        // This mirrors AddJudgeCommand for the average-value rows: the new row is
                        // inserted before the last one, continues from the row above, and clears
                        // the last row's lower bound.
                        var lastIndex = 平均值计算规则设置.Count - 1;
                        var lastRule = 平均值计算规则设置[lastIndex - 1];
                        var item = new RuleSetting2()
                        {
                            下区间 = lastRule.上区间,
                            上区间 = "",
                            去掉最低数目 = "",
                            去掉最高数目 = "",
                            CanDelete = true
                        };
                        平均值计算规则设置.Insert(lastIndex, item);
                        平均值计算规则设置.Last().下区间 = "";
                        item.PropertyChanged += CalcRuleItem_PropertyChanged;
                    }
                    catch (Exception ex)
                    {
                        ServiceManager.LogAndShow("添加失败", ex);
                    }
                }, () => true);
            }
        }

        public ICommand DelBidderCommand
        {
            get
            {
                return new RelayCommand(sender =>
                {
                    try
                    {
                        if (SelectBidder == null)
                        {
                            GMessageHelper.ShowWarningInfo("请选择删除数据！");
                            return;
                        }
                        if (!SelectBidder.CanDelete)
                        {
                            GMessageHelper.ShowWarningInfo("此项数据不允许删除！");
                            return;
                        }
                        if (GMessageHelper.Question("确定删除吗？"))
                        {
                            var index = 平均值计算规则设置.IndexOf(SelectBidder);

                            SelectBidder.PropertyChanged -= CalcRuleItem_PropertyChanged;
                            平均值计算规则设置.Remove(SelectBidder);
                            // The row that moved into the removed slot takes the previous row's
                            // upper bound, so the intervals stay contiguous.
                            平均值计算规则设置[index].下区间 = 平均值计算规则设置[index - 1].上区间;
                            SelectBidder = null;
                        }
                    }
                    catch (Exception ex)
                    {
                        ServiceManager.LogAndShow(ex, "");
                    }
                }, () => SelectBidder != null && SelectBidder.CanDelete);
            }
        }

        public void CalcRuleItem_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                var item = sender as RuleSetting2;
                if (item != null)
                {
                    // nameof yields only the text "上区间", so this also matches RuleSetting2's
                    // property of that name.
                    if (e.PropertyName == nameof(RuleSetting.上区间))
                    {
                        if (平均值计算规则设置.Last() != item)
                        {
                            var idx = 平均值计算规则设置.IndexOf(item);
                            var next = 平均值计算规则设置[idx + 1];
                            if (next.下区间 != item.上区间)
                                next.下区间 = item.上区间;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ServiceManager.LogError(ex);
            }
        }

        #endregion


        /// <summary>
        /// This runs for this model's own change notifications. When price scoring becomes "有", the
        /// model's default price-scoring step is appended, but only if no step with that name
        /// exists, which prevents duplicates. Any other value removes the steps that have that
        /// name. Both paths renumber the list.
        /// </summary>
        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(有无报价打分评审))
            {
                if (this.有无报价打分评审 == "有")
                {
                    if (评审步骤.FirstOrDefault(p => p.评审步骤名称 == DataModel<Model>.Current.投标报价评分步骤默认值.评审步骤名称) == null)
                    {
                        评审步骤.Add(DataModel<Model>.Current.投标报价评分步骤默认值);
                        评审步骤.UpdateRowNum();
                    }
                }
                else
                {
                    评审步骤.Remove(p => p.评审步骤名称 == DataModel<Model>.Current.投标报价评分步骤默认值.评审步骤名称);
                    评审步骤.UpdateRowNum();
                }
            }
        }

        /// <summary>
        /// When price scoring is on and exactly one quote item takes part in scoring, this sets
        /// that item's 分值 to the price step's 分值, or to "100" when 评审步骤评分方式 is not "分值". 报价打分分值缓存
        /// remembers the last value written, so the item is overwritten only when the computed
        /// score changes, and a manual edit stands until then. For example, a step 分值 of "30"
        /// writes "30" once, and later passes skip it while the step stays at "30".
        /// </summary>
        void UpdatePriceItemScore()
        {
            if (this.有无报价打分评审 == "有" && 报价明细设置表.Count(p => p.是否参与评分计算) == 1)
            {
                var item = 报价明细设置表.FirstOrDefault(p => p.是否参与评分计算);
                var step = 评审步骤.FirstOrDefault(p => p.评审步骤名称 == DataModel<Model>.Current.投标报价评分步骤默认值.评审步骤名称);
                if (item != null && step != null)
                {
                    var score = 评审步骤评分方式 == "分值" ? step.分值 : "100";
                    if (报价打分分值缓存 != score)
                    {
                        报价打分分值缓存 = item.分值 = score;
                    }
                }
            }
        }

        /// <summary>
        /// Each read returns a new command that wraps SaveHander.
        /// </summary>
        public RelayCommand SaveCommand
        {
            get { return new RelayCommand(SaveHander); }
        }

        public void SaveHander(object sender)
        {
            try
            {

                //提供保存路径
                var dialog = new Microsoft.Win32.SaveFileDialog();

                dialog.Filter = "评标办法文件(*.xml;)|*.xml;";
                // For method type 其他, the suggested file name is "其他：" followed by the method
                // name. Otherwise it is just the method name.
                dialog.FileName = DataModel<Model>.Current.项目信息.评标办法类型 == "其他" ? $"其他：{DataModel<Model>.Current.项目信息.评标办法}" : DataModel<Model>.Current.项目信息.评标办法;
                dialog.CheckPathExists = true;
                if (dialog.ShowDialog() == true)
                {
                    var file = new EvaluationFileStruct();

                    // The identifier is a hash of the settings types' property names. Import
                    // compares it to reject files built against a different set of properties.
                    file.评标办法唯一标识 = GetMD5OfProperties();
                    // The creation date is formatted with the current culture.
                    file.创建日期 = DateTime.Now.ToString();
                    file.工具版本号 = ServiceManager.RModule.Version;
                    file.地区标识 = ServiceManager.Region.专业标识; ;
                    file.评标办法类型 = DataModel<Model>.Current.项目信息.评标办法类型;
                    file.评标办法 = DataModel<Model>.Current.项目信息.评标办法;

                    // Settings and steps are serialised separately to XML strings and embedded in
                    // the outer structure, which is then serialised as a whole.
                    file.Setting = XmlSchemaHelper.XmlSerializer(DataModel<Model>.Current.评标参数);
                    file.Steps = XmlSchemaHelper.XmlSerializer(DataModel<Model>.Current.评审步骤);

                    string xmlString = XmlSchemaHelper.XmlSerializer(file);

                    //文件保存路径
                    var filePath = dialog.FileName;
                    //保存
                    System.IO.File.WriteAllText(filePath, xmlString);
                    GMessageHelper.ShowSuccessInfo("保存成功！");
                }
            }
            catch (Exception)
            {
                // The exception details are dropped, and only a generic failure message is shown.
                GMessageHelper.ShowFailInfo("保存失败！");
            }
        }


        public RelayCommand ImportCommand
        {
            get { return new RelayCommand(ImportHander); }
        }

        public void ImportHander(object sender)
        {
            try
            {
                try
                {
                    var dialog = new Microsoft.Win32.OpenFileDialog();

                    dialog.Filter = "评标办法文件(*.xml;)|*.xml;";

                    if (dialog.ShowDialog() == true)
                    {
                        string xmlStr = System.IO.File.ReadAllText(dialog.FileName);

                        var file = XmlSchemaHelper.DESerializer<EvaluationFileStruct>(xmlStr);
                        // The hash is recomputed from the current types. Any change to their
                        // declared property names makes older files incompatible.
                        if (file.评标办法唯一标识 != this.GetMD5OfProperties())
                        {
                            GMessageHelper.ShowFailInfo("导入的评标办法与当前版本不兼容，导入失败！");
                            return;
                        }
                        // If the file's method type or name differs from the project's, the user
                        // must confirm. The project's method is then switched to the file's.
                        if (DataModel<Model>.Current.项目信息.评标办法类型 != file.评标办法类型 || file.评标办法 != DataModel<Model>.Current.项目信息.评标办法)
                        {
                            var importType = file.评标办法类型 == "其他" ? "其他：" : "";
                            var curType = DataModel<Model>.Current.项目信息.评标办法类型 == "其他" ? "其他：" : "";
                            if (!GMessageHelper.Question($"导入的评标办法“{importType}{file.评标办法}”与当前项目“{curType}{DataModel<Model>.Current.项目信息.评标办法}”不一致，确定继续导入吗？"))
                            {
                                return;
                            }
                            DataModel<Model>.Current.项目信息.评标办法类型 = file.评标办法类型;
                            DataModel<Model>.Current.项目信息.评标办法 = file.评标办法;
                        }

                        // GCache.IsInit stays false while the model's settings and steps are
                        // replaced. The outer finally sets it to true on every exit, including the
                        // cancel and incompatible-file returns.
                        GCache.IsInit = false;

                        // Both objects are replaced wholesale with new instances, so anything
                        // holding the previous collections no longer sees the model's data.
                        DataModel<Model>.Current.评标参数 = XmlSchemaHelper.DESerializer<EvaluationSettingInfo>(file.Setting);
                        DataModel<Model>.Current.评审步骤 = XmlSchemaHelper.DESerializer<ObservableCollection<ScoresComposition>>(file.Steps);

                        GMessageHelper.ShowSuccessInfo("载入成功！");

                        // After loading, the first flow page whose Visible() is true is opened.
                        ServiceManager.WorkBenchService.OpenPage(ServiceManager.WorkBenchService.FlowPads.FirstOrDefault(p => p.Visible()));
                    }
                }
                catch (Exception ex)
                {
                    ServiceManager.LogAndShow("载入失败", ex);
                }
            }
            finally
            {
                GCache.IsInit = true;
            }
        }

        /// <summary>
        /// Builds a comma-separated list of the property names declared directly on
        /// EvaluationSettingInfo and then on ScoresComposition, covering instance and static,
        /// public and non-public. The list is hashed with GetMD5FromString. Adding, removing or
        /// renaming such a property changes the hash, and the result also depends on the order in
        /// which reflection returns the properties.
        /// </summary>
        private string GetMD5OfProperties()
        {
            var names = string.Empty;
            var propInfos = typeof(EvaluationSettingInfo).GetProperties(System.Reflection.BindingFlags.DeclaredOnly |
                              System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static |
                              System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
            foreach (var pInfo in propInfos)
            {
                names += pInfo.Name + ",";
            }
            names.TrimEnd(",", StringComparison.Ordinal);
            propInfos = typeof(ScoresComposition).GetProperties(System.Reflection.BindingFlags.DeclaredOnly |
                              System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static |
                              System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
            foreach (var pInfo in propInfos)
            {
                names += pInfo.Name + ",";
            }
            names.TrimEnd(",", StringComparison.Ordinal);
            return names.GetMD5FromString();
        }

        /// <summary>
        /// This cross-field rule applies only when 评标价得分方式 is 方法二. For either deduction field, the
        /// 下浮 value must be at least 1.5 times the 上浮 value. For example, 上浮 0.2 needs 下浮 of at
        /// least 0.3, so 0.25 reports on both fields. Any other method returns an empty message.
        /// </summary>
        protected override string ValidateExpr(string columnName)
        {
            var msg = string.Empty;
            if (评标价得分方式 == "方法二")
            {
                if (columnName == nameof(评标价得分方式二上浮扣分))
                {
                    if (评标价得分方式二下浮扣分.ToSafeDecimal() < (decimal)(评标价得分方式二上浮扣分.ToSafeDouble() * 1.5))
                    {
                        msg = "低扣可输入分值（0.1, 0.2, 0.3）";
                    }
                }
                else if (columnName == nameof(评标价得分方式二下浮扣分))
                {
                    if (评标价得分方式二下浮扣分.ToSafeDecimal() < (decimal)(评标价得分方式二上浮扣分.ToSafeDouble() * 1.5))
                    {
                        msg = "高扣不低于负偏离扣分的1.5倍（小数点两位数）";
                    }
                }
            }
            return msg;
        }

        public override int SumErrorCount()
        {
            // The price-score sync runs only when IsBinded is true. It happens before counting, so
            // the quote item's 分值 check sees the synced value.
            if (IsBinded)
                UpdatePriceItemScore();
            int cnt = 0;

            // Step validation and grade-detail rewriting are skipped entirely while 是否已转换 is set.
            // Importing a new answer file on AnswerListPageModel clears that flag.
            if (!DataModel<Model>.Current.是否已转换)
            {
                foreach (var item in 评审步骤)
                {
                    cnt += item.SumValidateErrors(new List<string> { "评审步骤名称", "评审类型", "分值" });

                    // Only the step with this exact name has its review items' detail strings
                    // rewritten. Every other step gets attribute validation only.
                    if (item.评审步骤名称 == "全过程工程咨询服务实施方案")
                    {
                        // For 等级打分, the item's original detail is saved once into 等级直接打分等级打分明细,
                        // but only while 等级打分等级打分明细 is null. The detail is then rebuilt by
                        // ScoreBreakdown, a non-zero 分值 fills an empty top grade, and 分值 and 最低分
                        // are recomputed. For example, "优：8-10；良：6-8" becomes
                        // "优(10);良(8);中(0);差(0);无(0);", giving 分值 "10" and 最低分 "0".
                        if (item.评审类型 == "等级打分")
                        {
                            item.是否显示高低分列 = false;
                            item.分值是否显示 = true;
                            item.是否打分明细 = true;
                            for (int i = 0; i < item.评审项.Count; i++)
                            {
                                if (item.评审项[i].等级打分等级打分明细 == null)
                                {
                                    item.评审项[i].等级直接打分等级打分明细 = item.评审项[i].等级打分明细;
                                }

                                item.评审项[i].等级打分明细 = item.评审项[i].等级打分等级打分明细 == null ? ScoreBreakdown("等级打分", item.评审项[i].等级打分明细) : item.评审项[i].等级打分等级打分明细;
                                if (item.评审项[i].分值 != "0")
                                {
                                    // This applies only when 优 had no score of its own, so the
                                    // rebuilt string reads "优(0)". The item's current 分值 then
                                    // becomes the top grade.
                                    item.评审项[i].等级打分明细 = item.评审项[i].等级打分明细.Replace("优(0)", $"优({item.评审项[i].分值})");
                                }
                                item.评审项[i].分值 = getMaxScore("等级打分", item.评审项[i].等级打分明细);
                                item.评审项[i].最低分 = getMiniScore("等级打分", item.评审项[i].等级打分明细);
                            }
                            continue;
                        }
                        else if (item.评审类型 == "等级直接打分")
                        {
                            // For 等级直接打分, the saved original detail is restored if there is one.
                            // 分值 is taken from the upper end of the first range and 最低分 from the
                            // lower end of the last. For example, "优(8~10);…;差(0~4);" gives "10"
                            // and "0".
                            for (int i = 0; i < item.评审项.Count; i++)
                            {
                                if (!string.IsNullOrEmpty(item.评审项[i].等级直接打分等级打分明细))
                                {
                                    item.评审项[i].等级打分明细 = item.评审项[i].等级直接打分等级打分明细;
                                }
                                item.评审项[i].分值 = getMaxScore("等级直接打分", item.评审项[i].等级打分明细);
                                item.评审项[i].最低分 = getMiniScore("等级直接打分", item.评审项[i].等级打分明细);
                            }
                            // The two grade modes set these three display flags to opposite
                            // values.
                            item.是否显示高低分列 = true;
                            item.分值是否显示 = false;
                            item.是否打分明细 = false;
                            continue;
                        }
                    }
                }
            }

            foreach (var item in 评委打分汇总规则设置)
            {
                // Each judge rule counts its own errors, and it is told whether it is the last
                // row.
                cnt += item.SumErrorCount(评委打分汇总规则设置.Last() == item);
            }

            // The checks below overwrite ErrorMsg in order: score sum, then technical-bid step,
            // then duplicate names. Only the last failing message is shown, and together they add
            // at most one error.
            ErrorMsg = "";

            if (!(评审步骤.Count > 0))
            {
                ErrorMsg = "评审步骤中至少有一个步骤，请添加";
            }
            else
            {
                if (评审步骤.Count(p => p.评审类型 == "打分制" || p.评审类型 == "等级打分" || p.评审类型 == "等级直接打分") > 0)
                {
                    // Steps of the three scored types must total exactly 100. For example, 60 + 30
                    // gives the message with 当前为90.
                    var sum = 评审步骤.Where(p => p.评审类型 == "打分制" || p.评审类型 == "等级打分" || p.评审类型 == "等级直接打分").Sum(p => p.分值.ToSafeDecimal());

                    if (sum != 100)
                        ErrorMsg = $"打分制步骤分值之和应为100，当前为{sum.NumString()}";
                }

                if (技术标评审方式 == "暗标评审" && 评审步骤.Count(p => p.是否技术标评审) <= 0)
                {
                    ErrorMsg = "评审步骤中至少有一个步骤选中技术标评审，请选择";
                }
                // Duplicates are reported only for non-empty names, so several empty names are not
                // treated as duplicates.
                var keys = from p in 评审步骤
                           group p by p.评审步骤名称 into g
                           where g.Count() > 1 && !string.IsNullOrEmpty(g.Key)
                           select g;
                if (keys.Count() > 0)
                    ErrorMsg = "评审步骤名称不能重复，请修改";
            }
            if (!string.IsNullOrEmpty(ErrorMsg))
            {
                cnt++;
            }
            if (有无报价打分评审 == "有")
            {
                // Rule-type selection is locked whenever price scoring is on.
                计算规则是否可选 = false;
                foreach (var item in 报价明细设置表)
                {
                    cnt += item.SumValidateErrors(new List<string> { "分值" });
                }
                PriceErrorMsg = "";
                if (报价明细设置表.Count(p => p.是否参与评分计算) > 0)
                {
                    var sum = 报价明细设置表.Where(p => p.是否参与评分计算).Sum(p => p.分值.ToSafeDecimal());
                    // The target sum is 100 in weight mode, otherwise the price step's 分值. For
                    // example, a step 分值 of 30 passes with two scored items of 20 and 10.
                    var limit = DataModel<Model>.Current.评标参数.评审步骤评分方式 == "权重" ? 100 : 评审步骤.FirstOrDefault(p => p.评审步骤名称 == DataModel<Model>.Current.投标报价评分步骤默认值.评审步骤名称).分值.ToSafeDecimal();
                    if (sum != limit)
                        PriceErrorMsg = $"参与评分计算的分值之和应为{limit.NumString()}，当前为{sum.NumString()}";
                }
                if (!string.IsNullOrEmpty(PriceErrorMsg))
                {
                    cnt++;
                }

                // Built-in rules need a scoring method plus the deduction fields for that method.
                // Any other rule type requires only the free-text content.
                if (计算规则类型 == "系统内置规则")
                {
                    if (string.IsNullOrEmpty(评标价得分方式))
                        cnt++;

                    if (评标价得分方式 == "方法一")
                    {
                        cnt += SumValidateErrors(new List<string> { "上浮扣分", "下浮扣分" });
                    }
                    if (评标价得分方式 == "方法二")
                    {
                        cnt += SumValidateErrors(new List<string> { "评标价得分方式二上浮扣分", "评标价得分方式二下浮扣分" });
                    }
                }
                else
                {
                    cnt += SumValidateErrors(new List<string> { "其他规则内容" });
                }
            }
            // Having none of the three base-price methods ticked adds one error, whether or not
            // price scoring is on.
            if (!this.基准价方法一 && !this.基准价方法二 && !this.基准价方法三)
            {
                cnt++;
            }
            return cnt;
        }

        /// <summary>
        /// Normalises a grade detail string into the order 优, 良, 中, 差, 无. Separators are unified
        /// first: "-" becomes "~", an ASCII colon becomes full-width, full-width "；" becomes ";",
        /// and ")" is dropped. For each grade, the upper end of its range, or its single value, is
        /// kept. Grades that are absent or have unrecognised labels become "(0);".
        /// </summary>
        private string ScoreBreakdown(string scoreType, string data)
        {
            var upstr = "";
            var goodstr = "";
            var normalstr = "";
            var badstr = "";
            var nothingstr = "";

            var newitemstr = new StringBuilder();
            var lis = data.Replace("-", "~").Replace(":", "：").Replace("；", ";").Replace(")", "").Split(';');
            foreach (var item in lis)
            {
                var vals = item.Replace("：", "(").Split('(');
                var val = "";
                if (vals.Length > 1)
                {
                    val = vals[1];
                }

                // With a range such as "8~10" the upper end "10" is kept, and a single value such
                // as "8" is kept as is.
                var str = (val.Split('~').Length > 1 ? val.Split('~')[1] : val.Split('~')[0]);
                // Newlines are removed from the label so labels split across lines still match.
                switch (vals[0].Replace("\n", ""))
                {
                    case "优": upstr = str; break;
                    case "良": goodstr = str; break;
                    case "中": normalstr = str; break;
                    case "差": badstr = str; break;
                    case "无": nothingstr = str; break;
                }
            }
            newitemstr.Append("优" + GetScoreString(scoreType, upstr));
            newitemstr.Append("良" + GetScoreString(scoreType, goodstr));
            newitemstr.Append("中" + GetScoreString(scoreType, normalstr));
            newitemstr.Append("差" + GetScoreString(scoreType, badstr));
            newitemstr.Append("无" + GetScoreString(scoreType, nothingstr));
            return newitemstr.ToString();
        }

        /// <summary>
        /// Formats one grade's score. An empty or "0" input gives "(0);". With only one end
        /// present, that value is wrapped as "(x);", and 等级打分 uses 0 in place of a lone minimum.
        /// ScoreBreakdown passes only the maximum.
        /// </summary>
        private string GetScoreString(string scoreType, string max, string mini = "")
        {
            if (string.IsNullOrEmpty(max) && string.IsNullOrEmpty(mini))
            {
                return "(0);";
            }
            else if (max == "0" && mini == "0")
            {
                return "(0);";
            }
            else if (!string.IsNullOrEmpty(max) && !string.IsNullOrEmpty(mini))
            {
                if (scoreType == "等级打分")
                {
                    return max;
                }
                return "(" + mini + "~" + max + ");";
            }
            else
            {
                if (scoreType == "等级打分")
                {
                    return (string.IsNullOrEmpty(max) ? "(" + 0 + ")" : "(" + max + ")") + ";";
                }
                return (string.IsNullOrEmpty(max) ? "(" + mini + ")" : "(" + max + ")") + ";";
            }
        }

        /// <summary>
        /// Reads the first ";" entry. For 等级打分 it keeps the digits and dots of the entry's last "~"
        /// part, otherwise those of the part after the first "~". The regex strips every character
        /// except digits and dots, so "优(10)" becomes "10".
        /// </summary>
        private string getMaxScore(string scoreType, string 等级打分明细)
        {
            string[] sArray = 等级打分明细.Split(';');
            if (sArray[0] != "")
            {
                sArray = sArray[0].Split('~');
            }
            if (scoreType == "等级打分")
            {
                return System.Text.RegularExpressions.Regex.Replace(sArray[sArray.Length - 1], @"[^\d.\d]", "");
            }
            return System.Text.RegularExpressions.Regex.Replace(sArray[1], @"[^\d.\d]", "");
        }

        /// <summary>
        /// Reads the last non-empty ";" entry, skipping the empty piece after a trailing ";". It
        /// keeps the digits and dots before the first "~", so "差(0~4)" becomes "0" and "无(0)"
        /// becomes "0". Both score types read the same part.
        /// </summary>
        private string getMiniScore(string scoreType, string 等级打分明细)
        {
            string[] sArray = 等级打分明细.Split(';');
            if (sArray[sArray.Length - 1] == "")
            {
                sArray = sArray[sArray.Length - 2].Split('~');
            }
            else
            {
                sArray = sArray[sArray.Length - 1].Split('~');
            }
            if (scoreType == "等级打分")
            {
                return System.Text.RegularExpressions.Regex.Replace(sArray[0], @"[^\d.\d]", "");
            }
            return System.Text.RegularExpressions.Regex.Replace(sArray[0], @"[^\d.\d]", "");
        }

        #region
        /// <summary>评审步骤错误提示</summary>
        private string _ErrorMsg;

        /// <summary>
        /// The debugger attribute hides this field from debugger variable windows and does not
        /// affect runtime behaviour.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _PriceErrorMsg;
        private bool _计算规则是否可选;
        /// <summary>
        /// Holds the last score UpdatePriceItemScore wrote. It starts null, so the first qualifying
        /// pass always writes.
        /// </summary>
        private string 报价打分分值缓存;
        #endregion
    }
}
