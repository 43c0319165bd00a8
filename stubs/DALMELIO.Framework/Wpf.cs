/*
 * 替身（stand-in）：宿主程序库的 WPF 基类，供插件的 XAML 页面继承。
 */
namespace DALMELIO.Framework
{
    public class Page : System.Windows.Controls.Page { }

    public class GDataGrid : System.Windows.Controls.DataGrid { }

    public class GListBox : System.Windows.Controls.ListBox { }
}
