/*
 * Page model for an editable table of BidOpening rows kept in the shared DataModel<Model>.Current,
 * with add and delete commands and a validation count. Adding a row builds its type choices from
 * the distinct non-empty 报价名称 values of 报价明细设置表, followed by 唱标类型默认列表. Deleting removes the
 * selected row after guards and a confirmation. SumErrorCount adds up per-row errors on 类型 and
 * 列名称, counts duplicates as one more error, and stores the total in ErrorCount.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using DALMELIO.Framework;

namespace DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB
{
    /// <summary>
    /// 开标一览表
    /// </summary>
    internal class BidOpeningPageModel : WpfPageModel
    {
        private string _errorMsg;
        public string ErrorMsg
        {
            get { return _errorMsg; }
            set
            {
                // The comparison is ordinal, and the event is raised only on a real change, so
                // resetting an empty message to "" raises nothing.
                if (string.Equals(_errorMsg, value, StringComparison.Ordinal)) return;
                _errorMsg = value;
                this.RaisePropertyChanged(nameof(ErrorMsg));
            }
        }

        #region 属性
        /// <summary>
        /// 开标一览表数据源
        /// </summary>
        public ObservableCollection<BidOpening> DataSource
        {
            get
            {
                // There is no backing field: reads and writes go straight to the shared model, so
                // a replacement made elsewhere shows here without a change notification.
                return DataModel<Model>.Current.开标一览表;
            }
            set
            {
                if (Equals(DataSource, value)) return;
                DataModel<Model>.Current.开标一览表 = value;
                // Both command getters build a new RelayCommand on each read, so raising them
                // makes bindings fetch commands that see the new list.
                this.RaisePropertyChanged(nameof(this.AddCommand));
                this.RaisePropertyChanged(nameof(this.DelCommand));
                this.RaisePropertyChanged(nameof(this.DataSource));
            }
        }

        private BidOpening _selectItem;
        /// <summary>
        /// 当前选中条目
        /// </summary>
        public BidOpening SelectItem
        {
            get { return _selectItem; }
            set
            {
                if (Equals(_selectItem, value)) return;
                _selectItem = value;
                // DelCommand's can-execute depends on the selection, so bindings re-fetch it
                // whenever the selection changes.
                this.RaisePropertyChanged(nameof(DelCommand));
                this.RaisePropertyChanged(nameof(SelectItem));
            }
        }
        #endregion

        #region 命令
        /// <summary>
        /// 添加
        /// </summary>
        public ICommand AddCommand
        {
            get
            {
                return new RelayCommand(sender =>
                {
                    try
                    {
                        var listbz = new ObservableCollection<string>(
                            DataModel<Model>.Current.报价明细设置表.Where(p => !string.IsNullOrEmpty(p.报价名称))
                                .Select(p => p.报价名称).Distinct());
                        listbz.AddRange(DataModel<Model>.Current.唱标类型默认列表);
                        // Each new row starts with an empty name and type "其他". Both values are
                        // exempt from the duplicate checks, so several fresh rows add no error
                        // there. Each row gets its own copy of the choices.
                        DataSource.Add(new BidOpening() {列名称 = "", 类型 = "其他", 类型集合 = new ObservableCollection<string>(listbz)});
                        DataSource.UpdateRowNum();
                    }
                    catch (Exception e)
                    {
                        ServiceManager.LogAndShow("添加信息操作失败", e);
                    }
                }, () =>
                {
                    return true;
                });
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        public ICommand DelCommand
        {
            get
            {
                return new RelayCommand(sender =>
                {
                    try
                    {
                        if (this.SelectItem == null)
                        {
                            GMessageHelper.ShowWarningInfo("未选中数据，请选择！");
                            return;
                        }
                        // Rows whose RowDelete is false are kept and named in the warning.
                        if (!this.SelectItem.RowDelete)
                        {
                            GMessageHelper.ShowWarningInfo($"{this.SelectItem.列名称} 不可删除！");
                            return;
                        }
                        if (GMessageHelper.Question("确定删除吗？"))
                        {
                            this.DataSource.Remove(this.SelectItem);
                            DataSource.UpdateRowNum();
                            // Clearing the selection also re-raises DelCommand, so it turns
                            // disabled.
                            this.SelectItem = null;
                        }
                    }
                    catch (Exception e)
                    {
                        ServiceManager.LogAndShow("删除条目操作失败", e);
                    }
                }, () =>
                {
                    // These two checks repeat the guards above, so those warnings show only when
                    // the command runs while this returns false.
                    return (this.SelectItem != null && this.SelectItem.RowDelete);
                });
            }
        }
        #endregion

        public override int SumErrorCount()
        {
            int error = 0;
            foreach (var o in this.DataSource)
            {
                error += o.SumValidateErrors(new List<string>() { "类型", "列名称" });
            }

            ErrorMsg = "";
            // Example: types A, A, 其他, 其他 give group A a count of 2, so it is flagged, while the
            // 其他 group is skipped.
            var dop = DataSource.GroupBy(p => p.类型).Where(g => g.Count() > 1 && g.Key != "其他");
            if (dop.Count() > 0) ErrorMsg = "类型存在重复项，请检查修改！";

            dop = DataSource.GroupBy(p => p.列名称).Where(g => g.Count() > 1 && !string.IsNullOrEmpty(g.Key));
            // When both kinds of duplicate exist, this message replaces the type message, and only
            // one extra error is counted.
            if (dop.Count() > 0) ErrorMsg = "列名称存在重复项，请检查修改！";

            if (!string.IsNullOrEmpty(ErrorMsg))
            {
                error++;
            }

            ErrorCount = error;
            return error;
        }
    }
}
