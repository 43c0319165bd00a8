/*
 * Defines one row of the bid price table, holding the price item's identity, its pricing mode and
 * explanation, the ceiling price, and two row-level edit and delete flags. Each setter skips
 * unchanged values by ordinal comparison and raises change notifications, including for properties
 * derived from the changed one. 单位 has no storage of its own and is computed from 报价方式.
 * ValidateExpr applies the rules for 最高限价, picking validators from the current 报价名称 and 报价方式.
 */
using DALMELIO.Datas;
using DALMELIO.Framework;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;

namespace DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB
{
    /// <summary>
    /// 报价项
    /// </summary>
    public class BidPriceItem : NotifyDataRow
    {
        #region 属性相关

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _报价ID = null;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _报价名称 = null;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _报价方式 = null;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _报价方式说明 = null;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private string _最高限价 = null;

        /// <summary>
        /// Unlike ScoresComposition, whose RowDelete and RowEdit default to false, a new bid price
        /// row starts out deletable and editable.
        /// </summary>
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _RowDelete = true;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private bool _RowEdit = true;

        /// <summary>
        /// 报价ID
        /// </summary>
        public string 报价ID
        {
            get
            {
                return _报价ID;
            }
            set
            {
                // The ordinal comparison treats null and equal strings as unchanged, so bindings
                // are not notified when the same value is set again.
                if (string.Equals(_报价ID, value, System.StringComparison.Ordinal))
                    return;
                _报价ID = value;
                RaisePropertyChanged("报价ID");
            }
        }

        /// <summary>
        /// 报价名称
        /// </summary>
        public string 报价名称
        {
            get
            {
                return _报价名称;
            }
            set
            {
                if (string.Equals(_报价名称, value, System.StringComparison.Ordinal))
                    return;
                _报价名称 = value;
                RaisePropertyChanged("报价名称");
            }
        }

        /// <summary>
        /// 报价方式
        /// </summary>
        [AlsoValidateFor("报价方式说明")]
        [AlsoValidateFor("最高限价")]
        public string 报价方式
        {
            get
            {
                return _报价方式;
            }
            set
            {
                if (string.Equals(_报价方式, value, System.StringComparison.Ordinal))
                    return;
                _报价方式 = value;
                // 单位 is computed from 报价方式 and has no field or setter path of its own, so it must
                // be announced here or bound unit labels would keep showing the old unit.
                RaisePropertyChanged("单位");
                RaisePropertyChanged("报价方式");
            }
        }

        /// <summary>
        /// 报价方式说明
        /// </summary>
        public string 报价方式说明
        {
            get
            {
                return _报价方式说明;
            }
            set
            {
                if (string.Equals(_报价方式说明, value, System.StringComparison.Ordinal))
                    return;
                _报价方式说明 = value;
                RaisePropertyChanged("报价方式说明");
            }
        }

        /// <summary>
        /// 最高限价
        /// </summary>
        public string 最高限价
        {
            get
            {
                return _最高限价;
            }
            set
            {
                if (string.Equals(_最高限价, value, System.StringComparison.Ordinal))
                    return;
                _最高限价 = value;
                RaisePropertyChanged("最高限价");
            }
        }


        /// <summary>
        /// 单位
        /// 
        /// </summary>
        public string 单位
        {
            get
            {
                // The unit depends only on the pricing mode: "金额报价" yields "元", and every other
                // mode, including null, yields an empty string.
                return 报价方式 == "金额报价" ? "元" : "";
            }
            set
            {
                if (string.Equals(单位, value, System.StringComparison.Ordinal))
                    return;
                RaisePropertyChanged("单位");
            }
        }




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




        #endregion

        #region 基础方法
        /// <summary>
        /// 数据行验证过程，供派生类覆盖，用于单列较复杂验证逻辑，搭配AlsoValidateForAttribute特性使用
        /// </summary>
        protected override string ValidateExpr(string columnName)
        {
            // Only 最高限价 gets custom rules here. The validators are built fresh on every call from
            // the current 报价名称 and 报价方式. The AlsoValidateFor attributes on 报价方式 link this column
            // to changes of the mode.
            if ("最高限价" == columnName)
            {
                List<ValidatorAttribute> validators = new List<ValidatorAttribute>();
                // A ceiling price is required only on the row named "投标总报价". Other rows get no
                // Required rule here.
                if ("投标总报价" == 报价名称)
                    validators.Add(new RequiredAttribute());
                // If 报价方式 matches none of the four cases, no format rule is added, and the list
                // may be empty.
                switch (报价方式)
                {
                    case "金额报价":
                        validators.Add(new CompareAttribute() { GreaterThan = 0 });
                        // For example, 报价名称 "投标总报价" with "金额报价" yields Required, a
                        // greater-than-zero comparison, and a decimal format with IntegerPart 13
                        // and DecimalPart 2.
                        validators.Add(new DecimalNumAttribute() { IntegerPart = 13, DecimalPart = 2 });
                        break;
                    case "折扣率报价":
                    case "下浮率报价":
                    case "其他方式报价":
                        // The three non-amount modes treat 最高限价 as free text and only cap its
                        // length at 2000.
                        validators.Add(new MaxLengthAttribute(2000));
                        break;
                }
                return ValidateByValidators(nameof(最高限价), validators);
            }
            // Every column other than 最高限价 gets an empty result from this override.
            return string.Empty;
        }
        #endregion
    }
}
