/*
 * 替身（stand-in）：宿主程序库的校验特性。每个验证器校验一列的文本，返回错误信息或空串。
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace DALMELIO.Framework
{
    /// <summary>
    /// Each validator returns an error message or an empty string for one column's text. The number
    /// checks let empty text pass and ignore leading zeros when counting integer digits, so 007
    /// counts as one digit. Compare lets through any text that is not an invariant-culture decimal,
    /// and it tests only the bounds that are not NaN.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public abstract class ValidatorAttribute : Attribute
    {
        public abstract string Validate(string value);
    }

    public class RequiredAttribute : ValidatorAttribute
    {
        public override string Validate(string value) => string.IsNullOrEmpty(value) ? "不能为空" : string.Empty;
    }

    public class MaxLengthAttribute : ValidatorAttribute
    {
        public MaxLengthAttribute(int length) { Length = length; }
        public int Length { get; }
        public override string Validate(string value) => value != null && value.Length > Length ? $"长度不能超过{Length}个字符" : string.Empty;
    }

    public class DecimalNumAttribute : ValidatorAttribute
    {
        /// <summary> 整数部分最多位数，0 为不限 </summary>
        public int IntegerPart { get; set; }
        /// <summary> 小数部分最多位数，0 为不限 </summary>
        public int DecimalPart { get; set; }

        public override string Validate(string value)
        {
            if (string.IsNullOrEmpty(value)) return string.Empty;
            var m = Regex.Match(value, @"^[-+]?(\d+)(?:\.(\d+))?$");
            if (!m.Success) return "必须为数字";
            if (IntegerPart > 0 && m.Groups[1].Value.TrimStart('0').Length > IntegerPart) return $"整数部分不能超过{IntegerPart}位";
            if (DecimalPart > 0 && m.Groups[2].Value.Length > DecimalPart) return $"小数部分不能超过{DecimalPart}位";
            return string.Empty;
        }
    }

    public class IntegerNumAttribute : ValidatorAttribute
    {
        /// <summary> 最多位数，0 为不限 </summary>
        public int IntegerPart { get; set; }

        public override string Validate(string value)
        {
            if (string.IsNullOrEmpty(value)) return string.Empty;
            var m = Regex.Match(value, @"^[-+]?(\d+)$");
            if (!m.Success) return "必须为整数";
            if (IntegerPart > 0 && m.Groups[1].Value.TrimStart('0').Length > IntegerPart) return $"不能超过{IntegerPart}位";
            return string.Empty;
        }
    }

    public class CompareAttribute : ValidatorAttribute
    {
        public double GreaterThan { get; set; } = double.NaN;
        public double GreaterEqual { get; set; } = double.NaN;
        public double LessEqual { get; set; } = double.NaN;

        public override string Validate(string value)
        {
            if (!decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out var num)) return string.Empty;
            if (!double.IsNaN(GreaterThan) && num <= (decimal)GreaterThan) return $"必须大于{(decimal)GreaterThan}";
            if (!double.IsNaN(GreaterEqual) && num < (decimal)GreaterEqual) return $"必须大于或等于{(decimal)GreaterEqual}";
            if (!double.IsNaN(LessEqual) && num > (decimal)LessEqual) return $"必须小于或等于{(decimal)LessEqual}";
            return string.Empty;
        }
    }

    /// <summary>
    /// 属性改变时一并通知（重新校验）的另一属性
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class AlsoValidateForAttribute : Attribute
    {
        public AlsoValidateForAttribute(string propertyName) { PropertyName = propertyName; }
        public string PropertyName { get; }
    }
}
