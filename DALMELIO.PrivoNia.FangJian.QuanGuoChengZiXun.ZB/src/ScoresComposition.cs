/*
 * Defines one row of a scoring-composition table for evaluation steps: the step name, review type,
 * score, display flags, a collection of review items and an error text and count for those items.
 * Several read-only properties derive button visibility and scoring status from the step name,
 * review type or modal flag. Because these have no change events of their own, the setters they
 * depend on also raise the derived property names. ValidateExpr checks 分值 only for scoring-type
 * steps, with an allowed range chosen by the step name.
 */
using DALMELIO.Datas;
using DALMELIO.Framework;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;

namespace DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB
{
    /// <summary>
    /// 评分构成项
    /// </summary>
    public class ScoresComposition : NotifyDataRow
    {
        #region 属性相关
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _评审步骤名称 = null;

        /// <summary>
        /// 评审步骤名称
        /// </summary>
        [MaxLength(50)]
        [RequiredAttribute]
        public string 评审步骤名称
        {
            get
            {
                return _评审步骤名称;
            }
            set
            {
                if (string.Equals(_评审步骤名称, value, System.StringComparison.Ordinal))
                    return;
                _评审步骤名称 = value;
                // 添加是否显示 and 删除是否显示 are both computed from the step name, so they are announced
                // along with it.
                RaisePropertyChanged("添加是否显示");
                RaisePropertyChanged("删除是否显示");
                RaisePropertyChanged("评审步骤名称");
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _评审类型 = null;

        /// <summary>
        /// 评审类型
        /// </summary>
        [AlsoValidateFor("分值")]
        [RequiredAttribute]
        public string 评审类型
        {
            get
            {
                return _评审类型;
            }
            set
            {
                if (string.Equals(_评审类型, value, System.StringComparison.Ordinal))
                    return;
                _评审类型 = value;
                // 打分制步骤 is derived from the review type. Together with AlsoValidateFor("分值"), a
                // type change also affects whether and how 分值 is validated.
                RaisePropertyChanged("打分制步骤");
                RaisePropertyChanged("评审类型");
            }
        }



        /// <summary>
        /// 评审类型列表
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Collections.ObjectModel.ObservableCollection<string> _评审类型列表 = null;
        public System.Collections.ObjectModel.ObservableCollection<string> 评审类型列表
        {
            get
            {
                return _评审类型列表;
            }
            set
            {
                // ObservableCollection does not override Equals, so this is a reference check.
                // Assigning a different collection with the same items still replaces it and
                // notifies.
                if (object.Equals(_评审类型列表, value))
                    return;
                _评审类型列表 = value;
                RaisePropertyChanged("评审类型列表");
            }
        }

        /// <summary>
        /// 是否技术标评审
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _是否技术标评审 = false;
        public bool 是否技术标评审
        {
            get
            {
                return _是否技术标评审;
            }
            set
            {
                if (_是否技术标评审 == value)
                    return;
                _是否技术标评审 = value;
                RaisePropertyChanged("是否技术标评审");
            }
        }


        /// <summary>
        /// 是否模态框新增
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _是否模态框新增 = false;
        public bool 是否模态框新增
        {
            get
            {
                return _是否模态框新增;
            }
            set
            {
                if (_是否模态框新增 == value)
                    return;
                _是否模态框新增 = value;
                // 修改是否显示 reads only this flag, so it is announced whenever the flag changes.
                RaisePropertyChanged("修改是否显示");
                RaisePropertyChanged("是否模态框新增");
            }
        }

        /// <summary>
        /// 显示列
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _显示列 = null;
        public string 显示列
        {
            get
            {
                return _显示列;
            }
            set
            {
                if (string.Equals(_显示列, value, System.StringComparison.Ordinal))
                    return;
                _显示列 = value;
                RaisePropertyChanged("显示列");
            }
        }

        /// <summary>
        /// 分值
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _分值 = null;
        public string 分值
        {
            get
            {
                return _分值;
            }
            set
            {
                if (string.Equals(_分值, value, System.StringComparison.Ordinal))
                    return;
                _分值 = value;
                RaisePropertyChanged("分值");
            }
        }


        /// <summary>
        /// 打分制步骤
        /// </summary>
        public bool 打分制步骤
        {
            get
            {
                // True for exactly four review types. A null or any other type gives false, and
                // ValidateExpr then skips 分值.
                return 评审类型 == "打分制" || 评审类型 == "打分通过制" || 评审类型 == "等级打分" || 评审类型 == "等级直接打分";
            }
        }

        /// <summary>
        /// 等级打分制是否参与计分
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _等级打分制是否参与计分 = false;
        public bool 等级打分制是否参与计分
        {
            get
            {
                return _等级打分制是否参与计分;
            }
            set
            {
                if (_等级打分制是否参与计分 == value)
                    return;
                _等级打分制是否参与计分 = value;
                RaisePropertyChanged("等级打分制是否参与计分");
            }
        }

        /// <summary>
        /// 是否显示高低分列
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _是否显示高低分列 = false;
        public bool 是否显示高低分列
        {
            get
            {
                return _是否显示高低分列;
            }
            set
            {
                if (_是否显示高低分列 == value)
                    return;
                _是否显示高低分列 = value;
                RaisePropertyChanged("是否显示高低分列");
            }
        }

        /// <summary>
        /// 是否打分明细
        /// </summary>        
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _是否打分明细 = false;
        public bool 是否打分明细
        {
            get
            {
                return _是否打分明细;
            }
            set
            {
                if (_是否打分明细 == value)
                    return;
                _是否打分明细 = value;
                RaisePropertyChanged("是否打分明细");
            }
        }

        /// <summary>
        /// 修改是否显示    
        /// </summary>
        public System.Windows.Visibility 修改是否显示
        {
            get
            {
                // The edit control is shown only for rows added through the modal dialog. All
                // other rows collapse it.
                if (是否模态框新增)
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// 添加是否显示    
        /// </summary>
        public System.Windows.Visibility 添加是否显示
        {
            get
            {
                // Adding is hidden for four fixed step names. The comparison is exact, so a name
                // with extra spaces still shows the add control.
                if ("项目总负责人" == 评审步骤名称 || "咨询机构其他人员" == 评审步骤名称
                    || "业绩" == 评审步骤名称 || "信誉、信用" == 评审步骤名称)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        /// <summary>
        /// 删除是否显示    
        /// </summary>
        public System.Windows.Visibility 删除是否显示
        {
            get
            {
                // Deleting is hidden for three of the same names. "业绩" can still be deleted but
                // not added to.
                if ("项目总负责人" == 评审步骤名称 || "咨询机构其他人员" == 评审步骤名称 || "信誉、信用" == 评审步骤名称)
                {
                    return Visibility.Collapsed;
                }
                return Visibility.Visible;
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _分值是否显示 = false;

        /// <summary>
        /// 分值是否显示
        /// </summary>
        public bool 分值是否显示
        {
            get
            {
                return _分值是否显示;
            }
            set
            {
                if (_分值是否显示 == value)
                    return;
                _分值是否显示 = value;
                RaisePropertyChanged("分值是否显示");
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _RowDelete = false;

        /// <summary>
        /// RowDelete
        /// </summary>
        public bool RowDelete
        {
            get { return _RowDelete; }
            set
            {
                if (_RowDelete == value)
                    return;
                _RowDelete = value;
                RaisePropertyChanged("RowDelete");
            }

        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _RowEdit = false;

        /// <summary>
        /// RowEdit
        /// </summary>
        public bool RowEdit
        {
            get { return _RowEdit; }
            set
            {
                if (_RowEdit == value)
                    return;
                _RowEdit = value;
                RaisePropertyChanged("RowEdit");
            }

        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private System.Collections.ObjectModel.ObservableCollection<EvaluationReviewLinkItem> _评审项 = null;

        /// <summary>
        /// 评审项
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<EvaluationReviewLinkItem> 评审项
        {
            get
            {
                return _评审项;
            }
            set
            {
                if (object.Equals(_评审项, value))
                    return;
                _评审项 = value;
                RaisePropertyChanged("评审项");
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _评审项错误 = null;

        /// <summary>
        /// 评审项错误
        /// </summary>
        public string 评审项错误
        {
            get
            {
                return _评审项错误;
            }
            set
            {
                if (string.Equals(_评审项错误, value, System.StringComparison.Ordinal))
                    return;
                _评审项错误 = value;
                RaisePropertyChanged("评审项错误");
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private int _评审项错误数 = 0;

        /// <summary>
        /// 评审项错误数
        /// </summary>
        public int 评审项错误数
        {
            get
            {
                return _评审项错误数;
            }
            set
            {
                if (_评审项错误数 == value)
                    return;
                _评审项错误数 = value;
                RaisePropertyChanged("评审项错误数");
            }
        }
        #endregion

        #region 基础方法
        /// <summary>
        /// 数据行验证过程，供派生类覆盖，用于单列较复杂验证逻辑，搭配AlsoValidateForAttribute特性使用
        /// </summary>
        protected override string ValidateExpr(string columnName)
        {
            // Both conditions must hold. For example, a "合格制"-style type outside the four scoring
            // types leaves 分值 unchecked, whatever its content.
            if ("分值" == columnName && 打分制步骤) 
            {                
                if ("全过程工程咨询服务实施方案" == 评审步骤名称)
                {
                    // Every branch requires a value with DecimalPart 2. Only the comparison bounds
                    // differ. This step allows a score above 0 and at most 30.
                    return ValidateByValidators("分值", new List<ValidatorAttribute>
                    {
                        new RequiredAttribute(),
                        new DecimalNumAttribute() { DecimalPart = 2 },
                        new CompareAttribute() { GreaterThan = 0, LessEqual = 30 }
                    });
                }
                else if("项目总负责人" == 评审步骤名称)
                {
                    // Zero is rejected here: 0 fails GreaterThan = 0, while 7 is the highest
                    // accepted score.
                    return ValidateByValidators("分值", new List<ValidatorAttribute>
                    {
                        new RequiredAttribute(),
                        new DecimalNumAttribute() { DecimalPart = 2 },
                        new CompareAttribute() { GreaterThan = 0, LessEqual = 7 }
                    });
                }
                else if("咨询机构其他人员" == 评审步骤名称)
                {
                    // Accepts a score above 0 and up to 25.
                    return ValidateByValidators("分值", new List<ValidatorAttribute>
                    {
                        new RequiredAttribute(),
                        new DecimalNumAttribute() { DecimalPart = 2 },
                        new CompareAttribute() { GreaterThan = 0, LessEqual = 25 }
                    });
                }
                else if ("业绩" == 评审步骤名称)
                {
                    // This branch uses GreaterEqual, so 0 is a valid score for 业绩, unlike the
                    // strictly positive branches above.
                    return ValidateByValidators("分值", new List<ValidatorAttribute>
                    {
                        new RequiredAttribute(),
                        new DecimalNumAttribute() { DecimalPart = 2 },
                        new CompareAttribute() { GreaterEqual = 0, LessEqual = 6 }
                    });
                }
                else if ("信誉、信用" == 评审步骤名称)
                {
                    // Accepts any score from 0 through 4, with both ends inclusive.
                    return ValidateByValidators("分值", new List<ValidatorAttribute>
                    {
                        new RequiredAttribute(),
                        new DecimalNumAttribute() { DecimalPart = 2 },
                        new CompareAttribute() { GreaterEqual = 0, LessEqual = 4 }
                    });
                }
                else if ("投标报价评分" == 评审步骤名称)
                {
                    // The bid price step has a floor as well as a ceiling: 27.99 fails, while 28
                    // and 100 pass.
                    return ValidateByValidators("分值", new List<ValidatorAttribute>
                    {
                        new RequiredAttribute(),
                        new DecimalNumAttribute() { DecimalPart = 2 },
                        new CompareAttribute() { GreaterEqual = 28, LessEqual = 100 }
                    });
                }
                // Any other scoring step name falls through to this general range: above 0 and at
                // most 100.
                return ValidateByValidators("分值", new List<ValidatorAttribute>
                    {
                        new RequiredAttribute(),
                        new DecimalNumAttribute() { DecimalPart = 2 },
                        new CompareAttribute() { GreaterThan = 0, LessEqual = 100 }
                    });
            }
            // Columns other than 分值, and 分值 on non-scoring steps, produce no error from this
            // override.
            return string.Empty;
        }

        /// <summary>
        /// 属性值已改变后
        /// </summary>
        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
            if (GCache.IsInit)
            {
                if (e.PropertyName == "评审类型" && !string.IsNullOrEmpty(评审类型))
                {
                }
            }
        }
        #endregion
    }
}
