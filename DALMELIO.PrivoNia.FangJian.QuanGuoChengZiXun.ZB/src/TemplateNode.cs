/*
 * Models one node in a tree of template document pages, holding ids, file names, edit permissions
 * and child nodes; the tree is walked recursively to total validation errors. An Html node that is
 * not a mark builds its HtmlPageModel lazily on first read of PageModel and records the model's id
 * in PageModelGuid. When that id changes, OnPropertyChanged copies it to the child mark nodes,
 * which never build a model of their own and look up the shared one by id in GetPageModel.
 * ValidateExpr checks on disk that the template file and imported user file exist. SumErrorCount
 * adds child totals to either UserFile errors or page-model errors, depending on the node kind.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml.Serialization;
using DALMELIO.Framework;
using DALMELIO.GraftRes.Basis;

namespace DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB
{
    public class TemplateNode : WpfPageModel
    {
        public string NodeID
        {
            get => _NodeID;
            set
            {
                if (string.Equals(_NodeID, value, StringComparison.Ordinal)) return;
                _NodeID = value;
                RaisePropertyChanged("NodeID");
            }
        }

        public string NodePID
        {
            get => _NodePID;
            set
            {
                if (string.Equals(_NodePID, value, StringComparison.Ordinal)) return;
                _NodePID = value;
                RaisePropertyChanged("NodePID");
            }
        }

        public string 标段唯一标识
        {
            get => _标段唯一标识;
            set
            {
                if (string.Equals(_标段唯一标识, value, StringComparison.Ordinal)) return;
                _标段唯一标识 = value;
                RaisePropertyChanged("标段唯一标识");
            }
        }

        public bool MarkNode
        {
            get => _MarkNode;
            set
            {
                if (_MarkNode == value) return;
                _MarkNode = value;
                // PageModel is raised as well because its getter builds a model only when MarkNode
                // is false, so views bound to it must read it again.
                RaisePropertyChanged("PageModel");
                RaisePropertyChanged("MarkNode");
            }
        }

        public string BookMark
        {
            get => _BookMark;
            set
            {
                if (string.Equals(_BookMark, value, StringComparison.Ordinal)) return;
                _BookMark = value;
                RaisePropertyChanged("BookMark");
            }
        }

        public string SetVisibleName
        {
            get => _SetVisibleName;
            set
            {
                if (string.Equals(_SetVisibleName, value, StringComparison.Ordinal)) return;
                _SetVisibleName = value;
                RaisePropertyChanged("SetVisibleName");
            }
        }

        public string File
        {
            get => _File;
            set
            {
                if (string.Equals(_File, value, StringComparison.Ordinal)) return;
                _File = value;
                RaisePropertyChanged("File");
            }
        }

        public string UserFile
        {
            get => _UserFile;
            set
            {
                if (string.Equals(_UserFile, value, StringComparison.Ordinal)) return;
                _UserFile = value;
                RaisePropertyChanged("UserFile");
            }
        }

        public bool MustImportUserFile
        {
            get => _MustImportUserFile;
            set
            {
                if (_MustImportUserFile == value) return;
                _MustImportUserFile = value;
                RaisePropertyChanged("MustImportUserFile");
            }
        }

        public string UserFileExt
        {
            get => _UserFileExt;
            set
            {
                if (string.Equals(_UserFileExt, value, StringComparison.Ordinal)) return;
                _UserFileExt = value;
                RaisePropertyChanged("UserFileExt");
            }
        }

        public bool Move
        {
            get => _Move;
            set
            {
                if (_Move == value) return;
                _Move = value;
                RaisePropertyChanged("Move");
            }
        }

        public bool Delete
        {
            get => _Delete;
            set
            {
                if (_Delete == value) return;
                _Delete = value;
                RaisePropertyChanged("Delete");
            }
        }

        public bool CanReName
        {
            get => _CanReName;
            set
            {
                if (_CanReName == value) return;
                _CanReName = value;
                RaisePropertyChanged("CanReName");
            }
        }

        public bool InsertNode
        {
            get => _InsertNode;
            set
            {
                if (_InsertNode == value) return;
                _InsertNode = value;
                RaisePropertyChanged("InsertNode");
            }
        }

        public bool InsertChdNode
        {
            get => _InsertChdNode;
            set
            {
                if (_InsertChdNode == value) return;
                _InsertChdNode = value;
                RaisePropertyChanged("InsertChdNode");
            }
        }

        public ObservableCollection<TemplateNode> ChildNodes
        {
            get => _ChildNodes;
            set
            {
                if (Equals(_ChildNodes, value)) return;
                _ChildNodes = value;
                RaisePropertyChanged("ChildNodes");
            }
        }

        public bool IsVisible
        {
            get => _IsVisible;
            set
            {
                if (_IsVisible == value) return;
                _IsVisible = value;
                RaisePropertyChanged("IsVisible");
            }
        }

        /// <summary>
        /// The page model is not written with the node. After loading, a non-mark Html node builds
        /// it again on its next read of this property.
        /// </summary>
        [XmlIgnore]
        public HtmlPageModel PageModel
        {
            get
            {
                // The model is built at most once per node, because later reads find it non-null.
                // Mark nodes never reach this branch and get their model through GetPageModel
                // instead.
                if (_PageModel == null)
                    if (this.IsHtml() && !MarkNode)
                    {
                        _PageModel = this.TryGetPageModel();
                        // The same id is what OnPropertyChanged hands down to child mark nodes.
                        PageModelGuid = _PageModel?._page_model_id;
                    }

                return _PageModel;
            }
            set
            {
                if (Equals(_PageModel, value)) return;
                _PageModel = value;
                RaisePropertyChanged("PageModel");
            }
        }


        /// <summary>
        ///     文件guid
        /// </summary>
        private string PageModelGuid
        {
            get => _PageModelGuid;
            set
            {
                if (string.Equals(_PageModelGuid, value, StringComparison.Ordinal)) return;
                _PageModelGuid = value;
                RaisePropertyChanged("PageModelGuid");
            }
        }

        /// <summary>
        /// Non-Html nodes always get null. A non-mark node gets its lazily built PageModel. A mark
        /// node's PageModel stays null unless it is assigned, so the node falls back to the _Caches
        /// entry keyed by the PageModelGuid inherited from its parent; the as-cast yields null if
        /// that entry is not an HtmlPageModel.
        /// </summary>
        public HtmlPageModel GetPageModel()
        {
            if (!this.IsHtml()) return null;
            return PageModel ?? _Caches[PageModelGuid] as HtmlPageModel;
        }

        protected override void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(sender, e);
            // Only direct children that are Html mark nodes receive the id, so bookmarks under a
            // page share their parent's page model.
            if (e.PropertyName == "PageModelGuid")
            {
                foreach (var nodeItem in ChildNodes)
                    if (nodeItem.IsHtml() && nodeItem.MarkNode)
                        nodeItem.PageModelGuid = PageModelGuid;
            }
        }

        /// <summary>
        /// File fails only when a template file is named but absent on disk. For UserFile, a
        /// mandatory import fails when the file is either not named or absent ("尚未导入用户文件"). An
        /// optional import fails only when a file is named but absent ("导入的用户文件丢失").
        /// </summary>
        protected override string ValidateExpr(string columnName)
        {
            if (columnName == "File")
            {
                //节点有文件，但是没有找到
                if (this.HasFile() && !System.IO.File.Exists(this.FilePath()))
                    return "模板文件不存在";
            }

            if (columnName == "UserFile")
            {
                //节点必须导入用户文件
                if (MustImportUserFile)
                {
                    if (!this.HasUserFile() || !System.IO.File.Exists(this.UserFilePath()))
                        return "尚未导入用户文件";
                }
                else
                {
                    //可选导入用户文件，但是导入了，而又没有找到
                    if (this.HasUserFile() && !System.IO.File.Exists(this.UserFilePath()))
                        return "导入的用户文件丢失";
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Errors are totalled bottom-up. For example, a visible Word node whose two children
        /// return 1 and 2, and which has one UserFile error, returns 4 and stores 4 in ErrorCount.
        /// The File check never adds to this total.
        /// </summary>
        public override int SumErrorCount()
        {
            // A hidden node returns 0 without visiting its subtree and leaves its ErrorCount
            // unchanged.
            if (!IsVisible) return 0;
            // 先取本节点的页面模型，其标识随之传给子书签节点
            GetPageModel();
            var iCount = 0;
            //累计所有页码的错误项，用于验证
            if (ChildNodes != null)
            {
                foreach (var item in ChildNodes)
                    iCount += item.SumErrorCount();
            }

            switch (this.NodeEnum())
            {
                case ENodeEnum.WordNode:
                    iCount += SumValidateErrors(new List<string> { nameof(UserFile) });
                    ErrorCount = iCount;
                    break;
                case ENodeEnum.HtmlNode:
                    if (GetPageModel() != null)
                        iCount += GetPageModel().SumErrorCount();
                    ErrorCount = iCount;
                    break;
                // For a mark, ErrorCount gets only the errors scoped to its BookMark, without the
                // child total, and that count is not added to the value returned to the parent.
                case ENodeEnum.HtmlMark:
                    if (GetPageModel() != null)
                        ErrorCount = GetPageModel().SumErrorCount(BookMark);
                    break;
            }

            return iCount;
        }


        private string _NodeID;
        private string _NodePID;
        private string _标段唯一标识;
        private bool _MarkNode;
        private string _BookMark;
        private string _SetVisibleName;
        private string _File;
        private string _UserFile;
        private bool _MustImportUserFile;
        private string _UserFileExt;
        private bool _Move;
        private bool _Delete;
        private bool _CanReName;
        private bool _InsertNode;
        private bool _InsertChdNode;

        /// <summary>
        /// ChildNodes starts as an empty collection, so leaf nodes loop over nothing.
        /// </summary>
        private ObservableCollection<TemplateNode> _ChildNodes = new ObservableCollection<TemplateNode>();

        private bool _IsVisible = true;
        private HtmlPageModel _PageModel;
        private string _PageModelGuid;
    }
}
