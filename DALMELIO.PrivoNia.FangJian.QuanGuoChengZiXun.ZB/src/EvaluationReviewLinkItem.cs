/*
 * Defines data-bound rows for evaluation setup. EvaluationReviewLinkItem holds one scoring
 * criterion with its text, score, grade list and per-person score strings. ReviewItem holds one
 * grade with its bounds, and EvaluationAbolishItem holds one clause that voids a bid. Every setter
 * returns early when the new value equals the stored one; otherwise it stores the value and raises
 * a change under the property's own name, so bindings refresh only on real changes. Only two
 * checks are coded here: EvaluationReviewLinkItem validates 分值, and only while 分值可编辑 is on, and
 * EvaluationAbolishItem counts errors only on its clause text.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using DALMELIO.Framework;
using DALMELIO.GraftRes.Basis;

namespace DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB
{
    /// <summary>
    /// One criterion row. Whether an empty or out-of-range 分值 counts as an error depends entirely
    /// on 分值可编辑, so flipping that flag changes what validation reports for this row.
    /// </summary>
    public class EvaluationReviewLinkItem : NotifyDataRow
    {
        //评审因素 评审标准  分值 打分明细
        [MaxLength(500)]
        [Required]
        public g7string 评审因素
        {
            get => _评审因素;
            set
            {
                if (Equals(_评审因素, value)) return;
                _评审因素 = value;
                RaisePropertyChanged("评审因素");
            }
        }

        [MaxLength(2000)]
        public g7string 评审标准
        {
            get => _评审标准;
            set
            {
                if (Equals(_评审标准, value)) return;
                _评审标准 = value;
                RaisePropertyChanged("评审标准");
            }
        }

        public string 分值
        {
            get => _分值;
            set
            {
                if (string.Equals(_分值, value, StringComparison.Ordinal)) return;
                _分值 = value;
                RaisePropertyChanged("分值");
            }
        }

        /// <summary>
        /// Equals here compares collection references. Assigning a different collection notifies
        /// even when its items match, while adding or removing items inside the current collection
        /// raises nothing for this property.
        /// </summary>
        public ObservableCollection<ReviewItem> 等级分值
        {
            get => _等级分值;
            set
            {
                if (Equals(_等级分值, value)) return;
                _等级分值 = value;
                RaisePropertyChanged("等级分值");
            }
        }

        public bool 分值可编辑
        {
            get => _分值可编辑;
            set
            {
                if (_分值可编辑 == value) return;
                _分值可编辑 = value;
                RaisePropertyChanged("分值可编辑");
            }
        }

        public bool RowEdit
        {
            get => _RowEdit;
            set
            {
                if (_RowEdit == value) return;
                _RowEdit = value;
                RaisePropertyChanged("RowEdit");
            }
        }

        public bool RowDelete
        {
            get => _RowDelete;
            set
            {
                if (_RowDelete == value) return;
                _RowDelete = value;
                RaisePropertyChanged("RowDelete");
            }
        }

        //最低分值  每级打分明细
        [DecimalNum]
        [Required]
        public string 最低分
        {
            get => _最低分;
            set
            {
                if (string.Equals(_最低分, value, StringComparison.Ordinal)) return;
                _最低分 = value;
                RaisePropertyChanged("最低分");
            }
        }

        /// <summary>
        /// 等级打分明细 按照人员
        /// </summary>
        [Required]
        public string 等级打分明细
        {
            get => _等级打分明细;

            set
            {
                if (string.Equals(_等级打分明细, value, StringComparison.Ordinal)) return;
                _等级打分明细 = value;
                RaisePropertyChanged("等级打分明细");
            }
        }

        /// <summary>
        /// 等级直接打分 人员1  等级一_分值1,等级一_分值2,，... |等级二_分值1,等级二_分值2,，...，人员2 |等级一_分值1,等级二_分值2..
        /// </summary>
        public string 等级直接打分等级打分明细
        {
            get => _等级直接打分等级打分明细;
            set
            {
                if (string.Equals(_等级直接打分等级打分明细, value, StringComparison.Ordinal)) return;
                _等级直接打分等级打分明细 = value;
                RaisePropertyChanged("等级直接打分等级打分明细");
            }
        }

        /// <summary>
        /// 等级打分 人员1 |总分1,总分2,..，人员2 |总分1，总分2
        /// </summary>
        public string 等级打分等级打分明细
        {
            get => _等级打分等级打分明细;
            set
            {
                if (string.Equals(_等级打分等级打分明细, value, StringComparison.Ordinal)) return;
                _等级打分等级打分明细 = value;
                RaisePropertyChanged("等级打分等级打分明细");
            }
        }

        /// <summary>
        /// Only the 分值 column is checked, and only while 分值可编辑 is true; every other column name
        /// gets an empty string from this override. The checks require a value, DecimalPart 2, and
        /// a number greater than 0 and at most 100. For example, "0" and "100.5" fail, while "100"
        /// passes.
        /// </summary>
        protected override string ValidateExpr(string columnName)
        {
            return columnName == "分值" && 分值可编辑
                ? ValidateByValidators("分值",
                    new List<ValidatorAttribute>
                    {
                        new RequiredAttribute(), new DecimalNumAttribute {DecimalPart = 2},
                        new CompareAttribute {GreaterThan = 0.0, LessEqual = 100.0}
                    })
                : string.Empty;
        }

        private g7string _评审因素;

        private g7string _评审标准;
        private string _分值;
        private ObservableCollection<ReviewItem> _等级分值;
        /// <summary>
        /// This defaults to false, so 分值 is not validated until editing of the score is switched
        /// on.
        /// </summary>
        private bool _分值可编辑;
        /// <summary>
        /// Rows start editable and deletable until a caller turns these flags off.
        /// </summary>
        private bool _RowEdit = true;
        private bool _RowDelete = true;

        private string _最低分;
        private string _等级打分明细;
        private string _等级直接打分等级打分明细;
        private string _等级打分等级打分明细;
        public string PFDMapUrl
        {
            get => _PFDMapUrl;
            set
            {
                if (string.Equals(_PFDMapUrl, value, StringComparison.Ordinal)) return;
                _PFDMapUrl = value;
                RaisePropertyChanged("PFDMapUrl");
            }
        }
        string _PFDMapUrl;
    }

    /// <summary>
    /// One grade level. 最高分 and 最低分 are plain strings, so nothing here checks that they are numbers
    /// or that the highest is not below the lowest.
    /// </summary>
    public class ReviewItem : NotifyModel
    {
        /// <summary>
        ///     序号
        /// </summary>
        public string 序号
        {
            get => _序号;
            set
            {
                if (string.Equals(_序号, value, StringComparison.Ordinal)) return;
                _序号 = value;
                RaisePropertyChanged("序号");
            }
        }

        /// <summary>
        /// 等级
        /// </summary>
        public string 等级
        {
            get => _等级;
            set
            {
                if (string.Equals(_等级, value, StringComparison.Ordinal)) return;
                _等级 = value;
                RaisePropertyChanged("等级");
            }
        }

        /// <summary>
        ///     最高分
        /// </summary>
        public string 最高分
        {
            get => _最高分;
            set
            {
                if (string.Equals(_最高分, value, StringComparison.Ordinal)) return;
                _最高分 = value;
                RaisePropertyChanged("最高分");
            }
        }

        /// <summary>
        ///     最低分
        /// </summary>
        public string 最低分
        {
            get => _最低分;
            set
            {
                if (string.Equals(_最低分, value, StringComparison.Ordinal)) return;
                _最低分 = value;
                RaisePropertyChanged("最低分");
            }
        }

        private string _序号;

        private string _等级;

        private string _最高分;

        private string _最低分;
    }

    public class EvaluationAbolishItem
        : NotifyModel
    {  /// <summary>
       ///     序号
       /// </summary>
        public string 序号
        {
            get => _序号;
            set
            {
                if (string.Equals(_序号, value, StringComparison.Ordinal)) return;
                _序号 = value;
                RaisePropertyChanged("序号");
            }
        }

        [Required]
        [MaxLength(250)]
        public string 无效标条款内容
        {
            get => _无效标条款内容;
            set
            {
                if (string.Equals(_无效标条款内容, value, StringComparison.Ordinal)) return;
                _无效标条款内容 = value;
                RaisePropertyChanged("无效标条款内容");
            }
        }



        private string _序号;
        private string _无效标条款内容;

        /// <summary>
        /// Only 无效标条款内容 is passed to SumValidateErrors, so 序号 never adds to the count. The result
        /// is the count that call reports for that single column.
        /// </summary>
        public int SumErrorCount()
        {
            return SumValidateErrors(new List<string> { "无效标条款内容" });
        }
    }
}
