/*
 * Each change in the grid's selected cells sets the page model's SelectItem to the first selected
 * row's item, or to null when nothing is selected, and any failure is logged and shown.
 */
using DALMELIO.Datas;
using DALMELIO.Framework;
using System;
using System.Windows;
using System.Windows.Controls;

namespace DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB
{
    public partial class BidOpeningPage : DALMELIO.Framework.Page
    {
        public BidOpeningPage()
        {
            InitializeComponent();
        }

        private void Dtlist_SelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            try
            {
                // If the DataContext is missing or is another type, the selection change is
                // ignored.
                BidOpeningPageModel model = this.DataContext as BidOpeningPageModel;
                if (model != null)
                {
                    // Only the first selected cell's row counts; if that item is not a BidOpening,
                    // the cast throws and the catch handles it.
                    if (this.dtlist.SelectedCells != null &&
                        this.dtlist.SelectedCells.Count > 0)
                        model.SelectItem = (BidOpening)this.dtlist.SelectedCells[0].Item;
                    else
                        model.SelectItem = null;
                }
            }
            catch (Exception ex)
            {
                ServiceManager.LogAndShow("列表选择操作失败", ex);
            }

        }
    }
}
