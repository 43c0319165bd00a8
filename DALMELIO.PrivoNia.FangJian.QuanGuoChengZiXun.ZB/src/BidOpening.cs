/*
 * Represents one configurable column of the bid opening record as a data row: a column name, a
 * type chosen from a list of choices, and row-level flags for editing and deleting the row.
 * Setters notify only on real changes. Both flags start as true, so a new row is editable and
 * deletable until a caller turns that off.
 */
using System;
using System.Collections.ObjectModel;
using DALMELIO.Framework;

namespace DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB
{
    public class BidOpening : NotifyDataRow
    {
        private bool a行可编辑 = true;

        public bool RowEdit
        {
            get => a行可编辑;
            set
            {
                if (a行可编辑 == value) return;
                a行可编辑 = value;
                RaisePropertyChanged(nameof(RowEdit));
            }
        }

        private bool a行可删除 = true;

        public bool RowDelete
        {
            get => a行可删除;
            set
            {
                if (a行可删除 == value) return;
                a行可删除 = value;
                RaisePropertyChanged(nameof(RowDelete));
            }
        }

        private string? a类型;

        public string? 类型
        {
            get => a类型;
            set
            {
                if (string.Equals(a类型, value, StringComparison.Ordinal)) return;
                a类型 = value;
                RaisePropertyChanged(nameof(类型));
            }
        }

        private ObservableCollection<string>? a类型集合;

        public ObservableCollection<string>? 类型集合
        {
            get => a类型集合;
            set
            {
                if (Equals(a类型集合, value)) return;
                a类型集合 = value;
                RaisePropertyChanged(nameof(类型集合));
            }
        }

        private string? a列名称;

        /// <summary>
        /// 列名称 declares Required and MaxLength(15). 类型 has no declared rule and is not checked
        /// against 类型集合 here.
        /// </summary>
        [Required]
        [MaxLength(15)]
        public string? 列名称
        {
            get => a列名称;
            set
            {
                if (string.Equals(a列名称, value, StringComparison.Ordinal)) return;
                a列名称 = value;
                RaisePropertyChanged(nameof(列名称));
            }
        }
    }
}
