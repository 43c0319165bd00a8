/*
 * A dialog that edits a name. It opens with the old name in the text box. OK stores the typed text
 * in _NewName, raises OnSaved and closes. Closing by any route sets DialogResult from whether OK
 * got past its check.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using DALMELIO.Framework;

namespace DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB
{
    /// <summary>
    /// frmReName.xaml 的交互逻辑
    /// </summary>
    public partial class frmReName : Window
    {
        public string _OldName;
        public string _NewName;
        /// <summary>
        /// This is set only by a successful OK, so Cancel or the close box yields a false
        /// DialogResult.
        /// </summary>
        private bool Result = false;

        public frmReName(string msg, string oldName)
        {
            InitializeComponent();
            _OldName = oldName;
            txt_NewName.Text = oldName;
        }
        public event EventHandler OnSaved;

        private void btn_OK_Click(object sender, RoutedEventArgs e)
        {
            // Empty text shows a warning and leaves the dialog open.
            if (string.IsNullOrEmpty(txt_NewName.Text))
            {
                GMessageHelper.ShowWarningInfo("文件名称输入不合法？");
            }
            else
            {
                // _NewName is assigned before OnSaved fires, so handlers can read it.
                Result = true;
                _NewName = txt_NewName.Text;
                OnSaved?.Invoke(this, new EventArgs());
                this.Close();
            }
        }

        private void btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            this.DialogResult = Result;
        }
    }
}
