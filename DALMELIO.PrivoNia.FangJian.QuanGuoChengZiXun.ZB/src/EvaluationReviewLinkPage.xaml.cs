/*
 * Code-behind for a page whose data context is an EvaluationReviewLinkPageModel. On load it gives
 * the model an empty selection list. Each change in the grid's cell selection rebuilds that list
 * from the grid's selected rows and sets the single selected item. A double-click on the grid
 * hands control to the model's Show. A recursive helper walks nested panels, blanking text boxes
 * and counting the ones held in borders.
 */
using DALMELIO.Framework;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB
{
    public partial class EvaluationReviewLinkPage : DALMELIO.Framework.Page
    {
        /// <summary>
        /// Running totals kept by TextBoxIsNullOrEmpty; they build up across calls, since no code
        /// shown here resets them.
        /// </summary>
        int textboxCount = 0;
        int textboxNullCount = 0;
        public EvaluationReviewLinkPage()
        {
            InitializeComponent();
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                var model = DataContext as EvaluationReviewLinkPageModel;
                if (model != null)
                {
                    // Leaves the model with an empty, non-null selection before the grid reports
                    // its first selection change.
                    model.SelectedItems = new List<EvaluationReviewLinkItem>();
                }
            }
            catch (Exception ex)
            {
                ServiceManager.LogAndShow(ex, "");
            }
        }
        private void Dtlist_SelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            try
            {
                var model = DataContext as EvaluationReviewLinkPageModel;
                if (model != null)
                {
                    // A new list replaces the old one on every change instead of being cleared.
                    // Selected rows that are not EvaluationReviewLinkItem are added as null.
                    model.SelectedItems = new List<EvaluationReviewLinkItem>();
                    // If the sender is not a GDataGrid, the loop source is null, and the resulting
                    // exception is logged by the catch below.
                    foreach (var i in (sender as GDataGrid)?.SelectedItems)
                    {
                        model.SelectedItems.Add((i as EvaluationReviewLinkItem));
                    }
                    model.SelectedItem = (sender as GDataGrid)?.SelectedItem as EvaluationReviewLinkItem;
                }
            }
            catch (Exception ex)
            {
                ServiceManager.LogAndShow(ex, "");
            }
        }

        private void dtlist_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            (DataContext as EvaluationReviewLinkPageModel).Show();
        }

        private void TextBoxIsNullOrEmpty(UIElementCollection uiControls)
        {
            foreach (UIElement item in uiControls)
            {
                if (item is TextBox)
                {
                    (item as TextBox).Text = "";
                }
                else if (item is Grid)
                {
                    // Recurses into Grid and StackPanel children, so text boxes at any nesting
                    // depth are blanked.
                    TextBoxIsNullOrEmpty((item as Grid).Children);
                }
                else if (item is StackPanel)
                {
                    TextBoxIsNullOrEmpty((item as StackPanel).Children);
                }
                else if (item is Border)
                {
                    var b = item as Border;
                    // A text box wrapped in a Border is counted, not cleared. An empty one adds to
                    // the null count, and every one adds to the total.
                    if (b.Child is TextBox)
                    {
                        if (string.IsNullOrEmpty((b.Child as TextBox).Text)) textboxNullCount++;
                        textboxCount++;
                    }
                }
            }
        }
    }
}
