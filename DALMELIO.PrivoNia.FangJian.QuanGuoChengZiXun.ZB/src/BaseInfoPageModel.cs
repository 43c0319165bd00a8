/*
 * Edits the project's base information, its list of bid sections and the shared quote-item table.
 * All of these live on DataModel<Model>.Current, so other pages read the same objects. Scalar
 * properties pass straight through to 项目信息 and raise a notification only when the value differs
 * under ordinal comparison. Adding or removing a quote item, or editing its name or method, calls
 * 同步报价明细, which rebuilds each section's quote rows to match the table while reusing rows it
 * already has. SumErrorCount combines attribute validation of the project fields and of each quote
 * item with list-level checks on the sections, and stores the total in ErrorCount.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using DALMELIO.Framework;

namespace DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB
{
    /// <summary>
    /// 项目基本信息
    /// </summary>
    public class BaseInfoPageModel : WpfPageModel
    {
        public BaseInfoPageModel()
        {
            // PriceItem_PropertyChanged is registered against the quote table at construction.
            // AddPriceCommand attaches the same handler to each item it creates, and
            // DelPriceCommand detaches it before removal.
            报价明细设置表.RegistPropertyChanged(PriceItem_PropertyChanged);
        }

        #region 项目信息
        /// <summary>
        /// [Required] marks the field for SumValidateErrors, which SumErrorCount runs over this and
        /// the other six project-field names.
        /// </summary>
        [Required]
        public string 项目名称
        {
            get => DataModel<Model>.Current.项目信息.项目名称;
            set
            {
                // The comparison goes through the getter, so it reads the model's current value,
                // and a no-op assignment raises no notification.
                if (string.Equals(项目名称, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.项目名称 = value;
                RaisePropertyChanged(nameof(项目名称));
            }
        }

        [Required]
        public string 招标人名称
        {
            get => DataModel<Model>.Current.项目信息.招标人名称;
            set
            {
                if (string.Equals(招标人名称, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.招标人名称 = value;
                RaisePropertyChanged(nameof(招标人名称));
            }
        }

        [Required]
        public string 代收代退保证金单位
        {
            get => DataModel<Model>.Current.项目信息.代收代退保证金单位;
            set
            {
                if (string.Equals(代收代退保证金单位, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.代收代退保证金单位 = value;
                RaisePropertyChanged(nameof(代收代退保证金单位));
            }
        }

        /// <summary>
        /// 投标有效期（日历天）
        /// </summary>
        [Required]
        [IntegerNum]
        [Compare(GreaterThan = 0)]
        public string 投标有效期
        {
            // The value is kept as text. IntegerNum and Compare(GreaterThan = 0) make, for
            // example, "90" valid, while "0" or "-5" counts as a validation error.
            get => DataModel<Model>.Current.项目信息.投标有效期;
            set
            {
                if (string.Equals(投标有效期, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.投标有效期 = value;
                RaisePropertyChanged(nameof(投标有效期));
            }
        }

        /// <summary>
        /// 设置最高投标限价的两种选择
        /// </summary>
        public List<string> 设置最高投标限价列表 { get; } = new List<string> { "有，随招标文件一起发布", "无" };

        /// <summary>
        /// Only presence is validated here. Nothing in this class checks that the value is one of
        /// the two options in 设置最高投标限价列表.
        /// </summary>
        [Required]
        public string 设置最高投标限价
        {
            get => DataModel<Model>.Current.项目信息.设置最高投标限价;
            set
            {
                if (string.Equals(设置最高投标限价, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.设置最高投标限价 = value;
                RaisePropertyChanged(nameof(设置最高投标限价));
            }
        }

        [Required]
        public string 评标办法类型
        {
            get => DataModel<Model>.Current.项目信息.评标办法类型;
            set
            {
                if (string.Equals(评标办法类型, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.评标办法类型 = value;
                RaisePropertyChanged(nameof(评标办法类型));
            }
        }

        [Required]
        public string 评标办法
        {
            get => DataModel<Model>.Current.项目信息.评标办法;
            set
            {
                if (string.Equals(评标办法, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.评标办法 = value;
                RaisePropertyChanged(nameof(评标办法));
            }
        }

        private string _errorMsg;
        public string ErrorMsg
        {
            get => _errorMsg;
            set
            {
                if (string.Equals(_errorMsg, value, StringComparison.Ordinal)) return;
                _errorMsg = value;
                RaisePropertyChanged(nameof(ErrorMsg));
            }
        }
        #endregion

        #region 标段信息
        /// <summary>
        /// 标段信息列表
        /// </summary>
        public ObservableCollection<BidInfo> 标段信息列表
        {
            get => DataModel<Model>.Current.标段信息列表;
            set
            {
                // Replacing the whole list also re-raises both command properties, so bindings
                // fetch freshly built commands whose delegates read the new list.
                if (Equals(标段信息列表, value)) return;
                DataModel<Model>.Current.标段信息列表 = value;
                RaisePropertyChanged(nameof(AddCommand));
                RaisePropertyChanged(nameof(DelCommand));
                RaisePropertyChanged(nameof(标段信息列表));
            }
        }

        /// <summary>
        /// Holds the selection only and is not stored in the model. DelCommand reads it both to
        /// decide what to remove and to enable itself.
        /// </summary>
        private BidInfo _selectItem;
        /// <summary>
        /// 当前选中标段
        /// </summary>
        public BidInfo SelectItem
        {
            get => _selectItem;
            set
            {
                if (Equals(_selectItem, value)) return;
                _selectItem = value;
                // Each read of DelCommand builds a new RelayCommand whose CanExecute tests
                // SelectItem. Raising the property makes bound buttons pick up a command that
                // matches the current selection.
                RaisePropertyChanged(nameof(DelCommand));
                RaisePropertyChanged(nameof(SelectItem));
            }
        }

        /// <summary>
        /// 添加标段
        /// </summary>
        public ICommand AddCommand
        {
            get
            {
                return new RelayCommand(sender =>
                {
                    try
                    {
                        // Each new section gets a fresh GUID and an empty name and number. Those
                        // empty fields are what SumErrorCount reports until they are filled in.
                        标段信息列表.Add(new BidInfo { GUID = Guid.NewGuid().ToString(), 标段名称 = "", 标段编号 = "" });
                        // Syncing at once gives the new section a quote row for every item already
                        // in the table.
                        同步报价明细();
                    }
                    catch (Exception e)
                    {
                        ServiceManager.LogAndShow("添加信息操作失败", e);
                    }
                }, () => true);
            }
        }

        /// <summary>
        /// 删除标段
        /// </summary>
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
                            GMessageHelper.ShowWarningInfo("未选中数据，请选择！");
                            return;
                        }
                        // At least one section must remain. With a single section left, the delete
                        // is refused even though it is selected.
                        if (标段信息列表.Count <= 1)
                        {
                            GMessageHelper.ShowWarningInfo("至少保留一个标段！");
                            return;
                        }
                        if (GMessageHelper.Question("确定删除吗？"))
                        {
                            标段信息列表.Remove(SelectItem);
                            // Clearing the selection goes through the setter, which also refreshes
                            // DelCommand so its CanExecute becomes false.
                            SelectItem = null;
                        }
                    }
                    catch (Exception e)
                    {
                        ServiceManager.LogAndShow("删除条目操作失败", e);
                    }
                }, () => SelectItem != null);
            }
        }
        #endregion

        #region 报价明细
        /// <summary>
        /// 报价明细设置表
        /// </summary>
        public ObservableCollection<PriceItem> 报价明细设置表
        {
            get => DataModel<Model>.Current.报价明细设置表;
            set
            {
                if (Equals(报价明细设置表, value)) return;
                DataModel<Model>.Current.报价明细设置表 = value;
                RaisePropertyChanged(nameof(AddPriceCommand));
                RaisePropertyChanged(nameof(DelPriceCommand));
                RaisePropertyChanged(nameof(报价明细设置表));
            }
        }

        private PriceItem _selectPriceItem;
        /// <summary>
        /// 当前选中报价项
        /// </summary>
        public PriceItem SelectPriceItem
        {
            get => _selectPriceItem;
            set
            {
                if (Equals(_selectPriceItem, value)) return;
                _selectPriceItem = value;
                RaisePropertyChanged(nameof(DelPriceCommand));
                RaisePropertyChanged(nameof(SelectPriceItem));
            }
        }

        /// <summary>
        /// 添加报价项
        /// </summary>
        public ICommand AddPriceCommand
        {
            get
            {
                return new RelayCommand(sender =>
                {
                    try
                    {
                        var item = new PriceItem
                        {
                            报价ID = Guid.NewGuid().ToString(),
                            报价名称 = "",
                            报价方式 = "",
                            报价方式列表 = DataModel<Model>.Current.报价方式列表,
                        };
                        // The handler keeps every section's rows in step when the user later edits
                        // this item's name or method.
                        item.PropertyChanged += PriceItem_PropertyChanged;
                        报价明细设置表.Add(item);
                        // UpdateRowNum is called after every insert into or removal from this
                        // table.
                        报价明细设置表.UpdateRowNum();
                        同步报价明细();
                    }
                    catch (Exception e)
                    {
                        ServiceManager.LogAndShow("添加信息操作失败", e);
                    }
                }, () => true);
            }
        }

        /// <summary>
        /// 删除报价项
        /// </summary>
        public ICommand DelPriceCommand
        {
            get
            {
                return new RelayCommand(sender =>
                {
                    try
                    {
                        if (SelectPriceItem == null)
                        {
                            GMessageHelper.ShowWarningInfo("未选中数据，请选择！");
                            return;
                        }
                        // Rows with RowDelete false are protected. CanExecute applies the same
                        // test, so the warning appears only if the command is invoked despite it.
                        if (!SelectPriceItem.RowDelete)
                        {
                            GMessageHelper.ShowWarningInfo($"{SelectPriceItem.报价名称} 不可删除！");
                            return;
                        }
                        if (GMessageHelper.Question("确定删除吗？"))
                        {
                            // The handler is unhooked before removal, so the removed item can no
                            // longer trigger section syncs.
                            SelectPriceItem.PropertyChanged -= PriceItem_PropertyChanged;
                            报价明细设置表.Remove(SelectPriceItem);
                            报价明细设置表.UpdateRowNum();
                            SelectPriceItem = null;
                            // Syncing after removal drops that item's row from every section's
                            // quote list.
                            同步报价明细();
                        }
                    }
                    catch (Exception e)
                    {
                        ServiceManager.LogAndShow("删除条目操作失败", e);
                    }
                }, () => SelectPriceItem != null && SelectPriceItem.RowDelete);
            }
        }

        /// <summary>
        /// This handler runs for each item it is attached to. Only the two fields copied into
        /// section rows trigger a rebuild, so edits such as 分值 cause no work.
        /// </summary>
        private void PriceItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(PriceItem.报价名称) || e.PropertyName == nameof(PriceItem.报价方式))
                同步报价明细();
        }

        /// <summary>
        /// 各标段的报价明细与报价明细设置表保持一致（报价ID、报价名称、报价方式），已填的最高限价保留
        /// </summary>
        private void 同步报价明细()
        {
            // Every section is brought into line with the table in table order: one row per quote
            // item, with no rows for items that have been deleted.
            foreach (var bid in 标段信息列表)
            {
                // Sections that have no settings object get a new BidSetting, so the lines below
                // never dereference a null 标段参数.
                bid.标段参数 ??= new BidSetting();
                // A section with no rows yet is treated as an empty old list, so every row in it
                // is newly created.
                var old = bid.标段参数.报价明细 ?? new ObservableCollection<BidPriceItem>();
                var list = new ObservableCollection<BidPriceItem>();
                foreach (var price in 报价明细设置表)
                {
                    // Rows are matched by 报价ID, not by position or name, so a renamed or reordered
                    // item keeps its row object. For example, with table [A, B] and old rows [B',
                    // A'], the result is [A', B'] with refreshed names and methods.
                    var row = old.FirstOrDefault(p => p.报价ID == price.报价ID) ?? new BidPriceItem { 报价ID = price.报价ID };
                    // Reused rows are updated in place. A pure rename is therefore already visible
                    // through the old collection, even when it is not replaced below.
                    row.报价名称 = price.报价名称;
                    row.报价方式 = price.报价方式;
                    list.Add(row);
                }
                list.UpdateRowNum();
                // The collection is replaced only when its row sequence differs by default
                // equality, for example after an add, a delete or a reorder. A rename keeps the
                // same row objects in the same order, so the collection is left as is.
                if (!old.SequenceEqual(list)) bid.标段参数.报价明细 = list;
            }
        }
        #endregion

        public override int SumErrorCount()
        {
            // Attribute validation of the seven project fields makes up the first part of the
            // count.
            int error = SumValidateErrors(new List<string> { nameof(项目名称), nameof(招标人名称), nameof(代收代退保证金单位), nameof(投标有效期), nameof(设置最高投标限价), nameof(评标办法类型), nameof(评标办法) });
            foreach (var o in 报价明细设置表)
            {
                // Each quote item validates its own name, method and method-description fields.
                error += o.SumValidateErrors(new List<string> { "报价名称", "报价方式", "报价方式说明" });
            }

            // The message is reset first so a resolved problem clears it. An empty list takes
            // priority over the check for blank names or numbers.
            ErrorMsg = "";
            if (标段信息列表.Count == 0)
                ErrorMsg = "至少有一个标段，请添加！";
            else if (标段信息列表.Any(p => string.IsNullOrEmpty(p.标段名称) || string.IsNullOrEmpty(p.标段编号)))
                ErrorMsg = "标段名称、标段编号不能为空，请填写！";

            if (!string.IsNullOrEmpty(ErrorMsg))
            {
                // All section-list problems together add at most one to the count, however many
                // sections are incomplete.
                error++;
            }

            // The total is kept in ErrorCount as well as returned.
            ErrorCount = error;
            return error;
        }
    }
}
