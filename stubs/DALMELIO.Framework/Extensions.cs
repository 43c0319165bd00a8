/*
 * 替身（stand-in）：宿主程序库的扩展方法（数值转换、合计、MD5、集合操作与行号）。
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace DALMELIO.Framework
{
    public static class Extensions
    {
        public static int ToSafeInt(this string value) => (int)Math.Truncate(value.ToSafeDecimal());

        public static decimal ToSafeDecimal(this string value) =>
            decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out var result) ? result : 0M;

        public static double ToSafeDouble(this string value) =>
            double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out var result) ? result : 0D;

        /// <summary> 数字文本，不带多余的 0 </summary>
        public static string NumString(this decimal value) => value.ToString("0.############", CultureInfo.InvariantCulture);

        /// <summary> 各文本数值之和 </summary>
        public static string SumString(this IEnumerable<string> values) => values.Sum(p => p.ToSafeDecimal()).NumString();

        public static string GetMD5FromString(this string value) =>
            Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(value ?? string.Empty))).ToLowerInvariant();

        /// <summary> 去掉末尾的 trimString </summary>
        public static string TrimEnd(this string value, string trimString, StringComparison comparison)
        {
            while (!string.IsNullOrEmpty(trimString) && value.EndsWith(trimString, comparison))
                value = value.Substring(0, value.Length - trimString.Length);
            return value;
        }

        public static void AddRange<T>(this ObservableCollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items.ToList()) collection.Add(item);
        }

        /// <summary> 删除满足条件的项 </summary>
        public static int Remove<T>(this ObservableCollection<T> collection, Func<T, bool> predicate)
        {
            var items = collection.Where(predicate).ToList();
            foreach (var item in items) collection.Remove(item);
            return items.Count;
        }

        /// <summary> 按顺序重排序号 </summary>
        public static void UpdateRowNum<T>(this ObservableCollection<T> collection) where T : NotifyDataRow
        {
            for (var i = 0; i < collection.Count; i++)
                collection[i].序号 = (i + 1).ToString();
        }

        /// <summary>
        /// 按顺序重排序号，并按层级重排编号：父级编号为 rootParent（或空）的行编号为 1、2…，
        /// 其子行编号为 父编号.1、父编号.2…，子行的父级编号随父行的新编号更新
        /// </summary>
        public static void UpdateRowNum<T>(this ObservableCollection<T> collection, string rootParent) where T : NotifyDataRow
        {
            var renamed = new Dictionary<string, string>();
            var childCount = new Dictionary<string, int>();
            var top = 0;
            for (var i = 0; i < collection.Count; i++)
            {
                var row = collection[i];
                row.序号 = (i + 1).ToString();
                if (string.IsNullOrEmpty(row.父级编号) || row.父级编号 == rootParent)
                {
                    var no = (++top).ToString();
                    if (!string.IsNullOrEmpty(row.编号)) renamed[row.编号] = no;
                    row.编号 = no;
                    childCount[no] = 0;
                }
                else
                {
                    var parent = renamed.TryGetValue(row.父级编号, out var p) ? p : row.父级编号;
                    childCount.TryGetValue(parent, out var n);
                    childCount[parent] = ++n;
                    row.父级编号 = parent;
                    row.编号 = $"{parent}.{n}";
                }
            }
        }

        /// <summary> 为集合中的每一项登记属性改变处理 </summary>
        public static void RegistPropertyChanged<T>(this ObservableCollection<T> collection, PropertyChangedEventHandler handler) where T : INotifyPropertyChanged
        {
            foreach (var item in collection)
            {
                item.PropertyChanged -= handler;
                item.PropertyChanged += handler;
            }
        }
    }
}
