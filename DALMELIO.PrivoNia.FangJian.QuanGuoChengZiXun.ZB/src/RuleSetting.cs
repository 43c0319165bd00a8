/*
 * Defines one row of the judge score summary rule table: a range given by 下区间 and 上区间, plus the
 * number of highest and lowest scores to drop in it, all stored as text. Validation comes from the
 * attributes on each field and from ValidateExpr, which requires the lower bound to be below the
 * upper one. SumErrorCount picks which fields count for a row. The position flags 第一条 and
 * CanDelete are set from outside and drive the derived 中间条目, 最后一条 and 非最后一条.
 */
using System;
using System.Collections.Generic;
using DALMELIO.Framework;

namespace DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB
{
    public class RuleSetting : NotifyModel
    {
        private string? a下区间;
        /// <summary>
        /// The bounds declare IntegerPart = 4, while the drop counts below use IntegerNum with no
        /// argument. Each bound names the other in AlsoValidateFor, tying the pair to the cross
        /// check that ValidateExpr reports only under 上区间.
        /// </summary>
        [Required]
        [Compare(GreaterEqual = 0)]
        [IntegerNum(IntegerPart = 4)]
        [AlsoValidateFor(nameof(上区间))]
        public string? 下区间
        {
            get => a下区间;
            set
            {
                if (string.Equals(a下区间, value, StringComparison.Ordinal)) return;
                a下区间 = value;
                RaisePropertyChanged(nameof(下区间));
            }
        }

        private string? a上区间;
        [Required]
        [Compare(GreaterEqual = 0)]
        [IntegerNum(IntegerPart = 4)]
        [AlsoValidateFor(nameof(下区间))]
        public string? 上区间
        {
            get => a上区间;
            set
            {
                if (string.Equals(a上区间, value, StringComparison.Ordinal)) return;
                a上区间 = value;
                RaisePropertyChanged(nameof(上区间));
            }
        }
        private string? a去掉最高数目;
        [Required]
        [Compare(GreaterEqual = 0)]
        [IntegerNum]
        public string? 去掉最高数目
        {
            get => a去掉最高数目;
            set
            {
                if (string.Equals(a去掉最高数目, value, StringComparison.Ordinal)) return;
                a去掉最高数目 = value;
                RaisePropertyChanged(nameof(去掉最高数目));
            }
        }
        private string? a去掉最低数目;
        [Required]
        [Compare(GreaterEqual = 0)]
        [IntegerNum]
        public string? 去掉最低数目
        {
            get => a去掉最低数目;
            set
            {
                if (string.Equals(a去掉最低数目, value, StringComparison.Ordinal)) return;
                a去掉最低数目 = value;
                RaisePropertyChanged(nameof(去掉最低数目));
            }
        }
        private bool a第一条;
        // 区间编辑索引0
        public bool 第一条
        {
            get => a第一条;
            set
            {
                // 第一条 enters the 最后一条 formula, so 最后一条 and its inverse 非最后一条 are renotified along
                // with 第一条. 中间条目 depends only on CanDelete and is not renotified here.
                if (a第一条 == value) return;
                a第一条 = value;
                RaisePropertyChanged(nameof(最后一条));
                RaisePropertyChanged(nameof(非最后一条));
                RaisePropertyChanged(nameof(第一条));
            }
        }

        // 区间编辑的中间条目
        public bool 中间条目 => CanDelete;

        /// <summary>
        /// 是区间编辑的最后一条
        /// </summary>
        public bool 最后一条
        {
            get
            {
                // Only a row that is neither first nor deletable counts as last. A row with both
                // flags set reads as first and middle at once, since 中间条目 simply mirrors
                // CanDelete.
                return !CanDelete && !第一条;
            }
        }
        /// <summary>
        /// 不是区间编辑的最后一条
        /// </summary>
        public bool 非最后一条 => !最后一条;

        private bool a可删除;
        public bool CanDelete
        {
            get => a可删除;
            set
            {
                if (a可删除 == value) return;
                a可删除 = value;
                RaisePropertyChanged(nameof(中间条目));
                RaisePropertyChanged(nameof(最后一条));
                RaisePropertyChanged(nameof(非最后一条));
                RaisePropertyChanged(nameof(CanDelete));
            }
        }
        protected override string? ValidateExpr(string? columnName)
        {
            // The bounds are compared after ToSafeInt, and the message appears only under 上区间.
            // With 下区间 "20" and 上区间 "15", 20 >= 15 returns the message; every other case returns
            // an empty string.
            if (columnName == nameof(上区间) && 下区间.ToSafeInt() >= 上区间.ToSafeInt())
            {
                return "必须大于下区间";
            }

            return string.Empty;
        }
        public int SumErrorCount(bool isLast)
        {
            var list = new List<string?>() { nameof(去掉最高数目), nameof(去掉最低数目) };
            // For example, SumErrorCount(true) sums errors for 去掉最高数目, 去掉最低数目 and 下区间, and
            // SumErrorCount(false) sums them for the two counts and 上区间.
            list.Add(isLast ? nameof(下区间) : nameof(上区间));
            return base.SumValidateErrors(list);
        }
    }
}
