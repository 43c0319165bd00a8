/*
 * Forwards the current row of two data grids to the BaseInfoPageModel in DataContext, setting
 * SelectItem for bids and SelectPriceItem for prices, or null when nothing is selected. Each
 * handler does nothing if DataContext is not that model, and any exception goes to
 * ServiceManager.LogAndShow.
 */
using DALMELIO.Framework;
using System;
using System.Windows;
using System.Windows.Controls;


namespace DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB
{
    public partial class BaseInfoPage : DALMELIO.Framework.Page
    {
        public BaseInfoPage()
        {
            this.InitializeComponent();
        }

        private void Dtlist_SelectedCellsChanged(object sender, System.Windows.Controls.SelectedCellsChangedEventArgs e)
        {
            try
            {
                var model = this.DataContext as BaseInfoPageModel;
                if (model != null)
                {
                    if (this.dtlist.SelectedCells != null && this.dtlist.SelectedCells.Count > 0)
                    {
                        // The direct cast throws if the row item is not a BidInfo, and the catch
                        // then reports it.
                        model.SelectItem = (BidInfo)this.dtlist.SelectedCells[0].Item;
                    }
                    else
                    {
                        model.SelectItem = null;
                    }

                }
            }
            catch (Exception ex)
            {
                ServiceManager.LogAndShow("列表选择操作失败", ex);
            }
        }

        private void dtPriceList_SelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            try
            {
                var model = this.DataContext as BaseInfoPageModel;
                if (model != null)
                {
                    // The selection is read from sender, so a sender that is not a GDataGrid gives
                    // null and clears SelectPriceItem.
                    var select = (sender as GDataGrid)?.SelectedItems;
                    if (select != null && select.Count > 0)
                    {
                        // Unlike the bid grid, "as" yields null for a non-PriceItem row instead of
                        // throwing.
                        model.SelectPriceItem = select[0] as PriceItem;
                    }
                    else
                    {
                        model.SelectPriceItem = null;
                    }

                }
            }
            catch (Exception ex)
            {
                ServiceManager.LogAndShow(ex, "");
            }
        }
    }
}
