/*
 * Code-behind for the bid evaluation setup page. It copies grid and list selections into the page
 * model taken from DataContext, and keeps the two radio buttons and the model's 评标价得分方式 string in
 * step in both directions. On load it subscribes to the model's PropertyChanged, checks the button
 * that matches the stored method, and hands the model's JudgeRuleItem_PropertyChanged and
 * CalcRuleItem_PropertyChanged handlers to the two rule settings. A radio click writes the string
 * and raises a notification, which comes back through PageModel_PropertyChanged. Every handler
 * does nothing when DataContext is not an EvaluationSettingPageModel.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using DALMELIO.Framework;
using DALMELIO.Datas;
namespace DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB
{
    /// <summary>
    // 评标设置步骤 页面
    /// </summary>
    public partial class EvaluationSettingPage : DALMELIO.Framework.Page
    {
        public EvaluationSettingPage()
        {
            InitializeComponent();
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                EvaluationSettingPageModel vm = DataContext as EvaluationSettingPageModel;
                if (vm != null)
                {
                    // The subscription comes before the initial switch, so the notification raised
                    // by the Checked handler during that switch already reaches
                    // PageModel_PropertyChanged.
                    vm.PropertyChanged += PageModel_PropertyChanged;

                    // Any value other than the two strings leaves both buttons unchecked. Setting
                    // IsChecked here fires pbj_Checked, which writes the same string back into the
                    // model.
                    switch (vm.评标价得分方式)
                    {
                        case "方法一":
                            pbj1.IsChecked = true;
                            break;
                        case "方法二":
                            pbj2.IsChecked = true;
                            break;
                    }

                    vm.评委打分汇总规则设置.RegistPropertyChanged(vm.JudgeRuleItem_PropertyChanged);
                    vm.平均值计算规则设置.RegistPropertyChanged(vm.CalcRuleItem_PropertyChanged);
                }
            }
            catch (Exception ex)
            {
                // Load errors are only logged, while the selection handlers below also show them.
                ServiceManager.LogError(ex);
            }
        }

        private void Dtlist_SelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            try
            {
                EvaluationSettingPageModel vm = DataContext as EvaluationSettingPageModel;
                if (vm != null)
                {
                    // Only the row item of the first selected cell is used, and an empty selection
                    // clears SelectItem. If the item is not a ScoresComposition, the cast throws
                    // and the error goes to LogAndShow.
                    if (dtlist.SelectedCells != null && dtlist.SelectedCells.Count > 0)
                        vm.SelectItem = (ScoresComposition)(dtlist.SelectedCells[0].Item);
                    else
                        vm.SelectItem = null;
                }
            }
            catch (Exception ex)
            {
                ServiceManager.LogAndShow(ex, string.Empty);
            }
        }

        private void JudgeListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                EvaluationSettingPageModel vm = DataContext as EvaluationSettingPageModel;
                if (vm != null)
                {
                    // SelectedValue is cast directly to RuleSetting, and a null value clears
                    // SelectJudge.
                    if (judgeList.SelectedValue != null)
                        vm.SelectJudge = (RuleSetting)judgeList.SelectedValue;
                    else
                        vm.SelectJudge = null;
                }
            }
            catch (Exception ex)
            {
                ServiceManager.LogAndShow(ex, string.Empty);
            }
        }

        private void listBidder_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                EvaluationSettingPageModel vm = DataContext as EvaluationSettingPageModel;
                if (vm != null)
                {
                    vm.SelectBidder = listBidder.SelectedValue as RuleSetting2;
                }
            }
            catch (Exception ex)
            {
                ServiceManager.LogAndShow(ex, string.Empty);
            }
        }

        private void PageModel_PropertyChanged(object sender
            , System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                EvaluationSettingPageModel vm = sender as EvaluationSettingPageModel;
                if (vm != null)
                {
                    // Only this property is acted on. The literal must match the name that nameof
                    // produces in pbj_Checked.
                    if (e.PropertyName == "评标价得分方式")
                    {
                        switch (vm.评标价得分方式)
                        {
                            case "方法一":
                                pbj1.IsChecked = true;
                                break;
                            case "方法二":
                                pbj2.IsChecked = true;
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ServiceManager.LoggerFacade.Error(ex);
            }
        }


      
        // 评标价得分方式
        private void pbj_Checked(object sender, RoutedEventArgs e)
        {
            // Both buttons share this handler, and the button's Name decides which string is
            // stored.
            RadioButton rb = (RadioButton)sender;
            rb.IsChecked = true;
            EvaluationSettingPageModel vm = DataContext as EvaluationSettingPageModel;
            if (vm != null)
            {
                #region
                switch (rb.Name)
                {
                    case "pbj1":
                        vm.评标价得分方式 = "方法一";
                        break;
                    case "pbj2":
                        vm.评标价得分方式 = "方法二";
                        break;
                }
                // The notification returns through PageModel_PropertyChanged, which checks the
                // button that is already checked, so no second Checked event follows.
                vm.RaisePropertyChanged(nameof(vm.评标价得分方式)); //发出各评分方式字段的属性通知用于联动 
                #endregion
            }
            // The other button is cleared by hand so that only one stays checked. For example,
            // clicking pbj2 stores 方法二 and unchecks pbj1.
            if (pbj1.Name != rb.Name)
                pbj1.IsChecked = false;
            if (pbj2.Name != rb.Name)
                pbj2.IsChecked = false;
        }
    }
}
