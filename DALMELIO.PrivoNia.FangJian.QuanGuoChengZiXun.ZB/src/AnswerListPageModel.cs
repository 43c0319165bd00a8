/*
 * Lets the user pick a PDF and copies it to a fixed path, 答疑/答疑说明.pdf under the current solution's
 * work directory. ImportCommand opens the file dialog and passes the chosen path to 导入答疑说明. That
 * method copies the file, clears the model's 是否已转换 flag and notifies bindings. SumErrorCount
 * reports exactly one error, with a message in ErrorMsg, while that target file is missing, and
 * zero once it exists.
 */
using System;
using System.IO;
using System.Windows.Input;
using DALMELIO.Framework;

namespace DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB
{
    /// <summary>
    /// 答疑文件：导入答疑说明文件（答疑/答疑说明.pdf）
    /// </summary>
    public class AnswerListPageModel : WpfPageModel
    {
        /// <summary>
        /// 答疑说明文件路径
        /// </summary>
        public string 答疑说明文件 => Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, "答疑", "答疑说明.pdf");

        private string _errorMsg;
        public string ErrorMsg
        {
            get => _errorMsg;
            set
            {
                // The ordinal comparison skips the notification when the text is unchanged, so
                // validation passes that set the same message again raise nothing.
                if (string.Equals(_errorMsg, value, StringComparison.Ordinal)) return;
                _errorMsg = value;
                RaisePropertyChanged(nameof(ErrorMsg));
            }
        }

        /// <summary>
        /// 导入答疑说明文件
        /// </summary>
        public ICommand ImportCommand
        {
            get
            {
                return new RelayCommand(sender =>
                {
                    try
                    {
                        var dialog = new Microsoft.Win32.OpenFileDialog();
                        dialog.Filter = "PDF文件(*.pdf)|*.pdf";
                        // ShowDialog returns a nullable bool, and only an explicit true starts the
                        // import. Cancelling or closing the dialog leaves the project untouched.
                        if (dialog.ShowDialog() == true)
                            导入答疑说明(dialog.FileName);
                    }
                    catch (Exception e)
                    {
                        ServiceManager.LogAndShow("导入答疑说明文件失败", e);
                    }
                }, () => true);
            }
        }

        /// <summary>
        /// 复制为工程的答疑说明文件；已转换的文件随之作废
        /// </summary>
        public void 导入答疑说明(string file)
        {
            DALMELIO.Framework.GIssuance.File.FileCopy(file, 答疑说明文件);
            DataModel<Model>.Current.是否已转换 = false;
            // The path is recomputed on every read. Raising it again prompts bindings to re-read
            // it after the file behind it has been replaced.
            RaisePropertyChanged(nameof(答疑说明文件));
            GMessageHelper.ShowSuccessInfo("导入成功！");
        }

        public override int SumErrorCount()
        {
            // An empty message means the file exists, and the count on the next line is derived
            // from the message rather than from the existence check.
            ErrorMsg = File.Exists(答疑说明文件) ? "" : "尚未导入答疑说明文件，请导入！";
            var error = string.IsNullOrEmpty(ErrorMsg) ? 0 : 1;
            ErrorCount = error;
            return error;
        }
    }
}
