/*
 * Code-behind for the base-info page; its constructor only loads the XAML-defined interface
 * through InitializeComponent.
 */
using DALMELIO.Framework;
using DALMELIO.GraftRes.Basis;

namespace DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB
{
    /// <summary>
    ///     BidBaseInfoPage.xaml 的交互逻辑
    /// </summary>
    public partial class BidBaseInfoPage : Page
    {
        public BidBaseInfoPage()
        {
            InitializeComponent();
        }
    }
}
