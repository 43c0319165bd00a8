/*
 * 替身（stand-in）：宿主程序库 DALMELIO.Framework 的数据通知与校验基类。
 * 真正的宿主库不可得；这里只有三个插件调用的成员，按 shared/host-standin.md 做实际的校验工作。
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;

namespace DALMELIO.Framework
{
    /// <summary>
    /// 可通知、可校验的模型基类
    /// </summary>
    public class NotifyModel : INotifyPropertyChanged, IDataErrorInfo
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private int _ErrorCount;
        /// <summary> 错误数 </summary>
        [XmlIgnore]
        public int ErrorCount
        {
            get => _ErrorCount;
            set
            {
                if (_ErrorCount == value) return;
                _ErrorCount = value;
                RaisePropertyChanged(nameof(ErrorCount));
            }
        }

        /// <summary>
        /// 发出属性通知，调用 OnPropertyChanged，并为 AlsoValidateFor 指定的属性再发通知
        /// </summary>
        public void RaisePropertyChanged(string propertyName)
        {
            var e = new PropertyChangedEventArgs(propertyName);
            PropertyChanged?.Invoke(this, e);
            OnPropertyChanged(this, e);
            var prop = FindProperty(GetType(), propertyName);
            if (prop == null) return;
            foreach (AlsoValidateForAttribute also in prop.GetCustomAttributes(typeof(AlsoValidateForAttribute), true))
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(also.PropertyName));
        }

        protected virtual void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// 数据行验证过程，供派生类覆盖
        /// </summary>
        protected virtual string ValidateExpr(string columnName)
        {
            return string.Empty;
        }

        /// <summary>
        /// 用给定的验证器校验该列的当前值，返回第一条错误
        /// </summary>
        protected string ValidateByValidators(string columnName, List<ValidatorAttribute> validators)
        {
            var value = FindProperty(GetType(), columnName)?.GetValue(this);
            foreach (var validator in validators)
            {
                var msg = validator.Validate(value?.ToString());
                if (!string.IsNullOrEmpty(msg)) return msg;
            }
            return string.Empty;
        }

        /// <summary>
        /// 列的错误：先看特性验证器（按声明顺序），再看 ValidateExpr
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                var prop = FindProperty(GetType(), columnName);
                if (prop != null)
                {
                    var msg = ValidateByValidators(columnName, prop.GetCustomAttributes(typeof(ValidatorAttribute), true).Cast<ValidatorAttribute>().ToList());
                    if (!string.IsNullOrEmpty(msg)) return msg;
                }
                return ValidateExpr(columnName) ?? string.Empty;
            }
        }

        public string Error => string.Empty;

        /// <summary>
        /// 统计给定列中有错误的列数
        /// </summary>
        public int SumValidateErrors(List<string> columns)
        {
            return columns.Count(c => !string.IsNullOrEmpty(this[c]));
        }

        internal static PropertyInfo FindProperty(Type type, string name)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                var prop = t.GetProperty(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (prop != null) return prop;
            }
            return null;
        }
    }

    /// <summary>
    /// 数据行：序号、编号、父级编号
    /// </summary>
    public class NotifyDataRow : NotifyModel
    {
        private string _序号;
        public string 序号
        {
            get => _序号;
            set
            {
                if (string.Equals(_序号, value, StringComparison.Ordinal)) return;
                _序号 = value;
                RaisePropertyChanged(nameof(序号));
            }
        }

        private string _编号;
        public string 编号
        {
            get => _编号;
            set
            {
                if (string.Equals(_编号, value, StringComparison.Ordinal)) return;
                _编号 = value;
                RaisePropertyChanged(nameof(编号));
            }
        }

        private string _父级编号;
        public string 父级编号
        {
            get => _父级编号;
            set
            {
                if (string.Equals(_父级编号, value, StringComparison.Ordinal)) return;
                _父级编号 = value;
                RaisePropertyChanged(nameof(父级编号));
            }
        }
    }
}
