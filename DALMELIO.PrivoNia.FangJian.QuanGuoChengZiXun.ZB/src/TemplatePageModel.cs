/*
 * Page model for a tree of template nodes: it tracks the selected node, exposes that node's HTML
 * page model, and offers commands to import a PDF into a Word node's user directory and to rename
 * a node's bookmark. Setting SelectNode raises change notifications for the dependent page model
 * and both commands so bindings re-read them. Importing runs the file dialog first, then 导入用户文件,
 * which checks the selection again before copying. SumErrorCount totals the tree's errors and
 * stores the total in ErrorCount.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Input;
using DALMELIO.Framework;

namespace DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB
{
    /// <summary>
    /// 范本节点页面：节点树、选中节点的页面模型、导入用户文件、重命名
    /// </summary>
    public class TemplatePageModel : WpfPageModel
    {
        public TemplatePageModel(ObservableCollection<TemplateNode> nodes)
        {
            Nodes = nodes;
        }

        /// <summary>
        /// 节点树
        /// </summary>
        public ObservableCollection<TemplateNode> Nodes { get; }

        private TemplateNode _selectNode;
        /// <summary>
        /// 当前选中节点
        /// </summary>
        public TemplateNode SelectNode
        {
            get => _selectNode;
            set
            {
                // Reselecting the same node raises no notifications, so bindings are not refreshed
                // needlessly.
                if (Equals(_selectNode, value)) return;
                _selectNode = value;
                // Both command getters build a new RelayCommand on each read, so raising their
                // names makes bindings fetch fresh commands whose can-execute checks see the new
                // node.
                RaisePropertyChanged(nameof(SelectPageModel));
                RaisePropertyChanged(nameof(ImportCommand));
                RaisePropertyChanged(nameof(ReNameCommand));
                RaisePropertyChanged(nameof(SelectNode));
            }
        }

        /// <summary>
        /// 选中的Html节点的页面模型
        /// </summary>
        public HtmlPageModel SelectPageModel => SelectNode?.GetPageModel();

        /// <summary>
        /// 导入用户文件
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
                        if (dialog.ShowDialog() == true)
                            导入用户文件(dialog.FileName);
                    }
                    catch (Exception e)
                    {
                        ServiceManager.LogAndShow("导入用户文件失败", e);
                    }
                }, () => SelectNode != null && SelectNode.IsWord());
            }
        }

        /// <summary>
        /// 把文件复制到选中的Word节点的用户目录，作为节点的用户文件
        /// </summary>
        public void 导入用户文件(string file)
        {
            // The method is public, so this guard also covers callers that bypass the command's
            // can-execute check.
            if (SelectNode == null || !SelectNode.IsWord())
            {
                GMessageHelper.ShowWarningInfo("请选择要导入文件的节点！");
                return;
            }
            // The stored name is the node ID plus the source extension, e.g. node ID "N12" and
            // "a.pdf" give "N12.pdf"; any later import for that node targets the same name.
            var userFile = SelectNode.NodeID + Path.GetExtension(file);
            DALMELIO.Framework.GIssuance.File.FileCopy(file, Path.Combine(SelectNode.UserFileDir(), userFile));
            // Only the file name is recorded; the directory comes from UserFileDir.
            SelectNode.UserFile = userFile;
            GMessageHelper.ShowSuccessInfo("导入成功！");
        }

        /// <summary>
        /// 重命名选中节点（书签名称）
        /// </summary>
        public ICommand ReNameCommand
        {
            get
            {
                return new RelayCommand(sender =>
                {
                    try
                    {
                        if (SelectNode == null || !SelectNode.CanReName)
                        {
                            GMessageHelper.ShowWarningInfo("该节点不可重命名！");
                            return;
                        }
                        // The node is captured here so the save handler renames the node that was
                        // selected when the dialog opened, even if the selection changes
                        // meanwhile.
                        var node = SelectNode;
                        var dialog = new frmReName("重命名", node.BookMark);
                        // BookMark is only changed when the dialog raises OnSaved.
                        dialog.OnSaved += (s, e) => node.BookMark = dialog._NewName;
                        GMessageHelper.ShowDialogWithBg(dialog);
                    }
                    catch (Exception e)
                    {
                        ServiceManager.LogAndShow("重命名失败", e);
                    }
                }, () => SelectNode != null && SelectNode.CanReName);
            }
        }

        public override int SumErrorCount()
        {
            // Sums SumErrorCount over the nodes in Nodes; an empty tree gives 0.
            var error = Nodes.Sum(p => p.SumErrorCount());
            // The total is cached in ErrorCount as well as returned.
            ErrorCount = error;
            return error;
        }
    }
}
