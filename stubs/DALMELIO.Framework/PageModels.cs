/*
 * 替身（stand-in）：宿主程序库的页面模型与导航（菜单、流程、工具、命令、进度条）。无视图：宿主只记账。
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using System.Xml.Serialization;

namespace DALMELIO.Framework
{
    /// <summary>
    /// Every page model puts itself, under a fresh GUID id, into one static cache that holds only
    /// weak references, so a lookup gives null once the model is collected. Menus, flows and pages
    /// sum their error counts inside DataTracker.Quiet. The tree page counts only menus that are
    /// visible along with every ancestor named by the slash-separated header prefix. Selecting a
    /// menu makes its page the work pad and marks it bound. ProgressBarTasker runs its work on the
    /// calling thread; when 显示错误 is set it logs and shows an exception, and otherwise lets it out.
    /// </summary>
    public class WpfPageModel : NotifyModel
    {
        /// <summary> 页面模型标识 </summary>
        [XmlIgnore]
        public string _page_model_id = Guid.NewGuid().ToString();

        /// <summary> 页面模型缓存（标识 → 页面模型） </summary>
        protected static readonly PageModelCache _Caches = new PageModelCache();

        public WpfPageModel()
        {
            _Caches.Add(this);
        }

        private bool _IsBinded;
        /// <summary> 是否已绑定到视图 </summary>
        [XmlIgnore]
        public bool IsBinded
        {
            get => _IsBinded;
            set
            {
                if (_IsBinded == value) return;
                _IsBinded = value;
                RaisePropertyChanged(nameof(IsBinded));
            }
        }

        public virtual int SumErrorCount()
        {
            return 0;
        }
    }

    /// <summary>
    /// 页面模型缓存：未知或空的标识得到 null
    /// </summary>
    public class PageModelCache
    {
        private readonly Dictionary<string, WeakReference<WpfPageModel>> _items = new Dictionary<string, WeakReference<WpfPageModel>>();

        internal void Add(WpfPageModel model)
        {
            lock (_items) _items[model._page_model_id] = new WeakReference<WpfPageModel>(model);
        }

        public WpfPageModel this[string id]
        {
            get
            {
                lock (_items)
                    return id != null && _items.TryGetValue(id, out var wr) && wr.TryGetTarget(out var model) ? model : null;
            }
        }
    }

    public class HtmlPageModel : WpfPageModel
    {
        /// <summary> 书签范围内的错误数 </summary>
        public virtual int SumErrorCount(string bookmark)
        {
            return 0;
        }
    }

    public class NavMenu
    {
        public NavMenu(string header, WpfPageModel pageModel = null, string icon = null)
        {
            Header = header;
            PageModel = pageModel;
            Icon = icon;
        }

        /// <summary> 标题，以 / 分级 </summary>
        public string Header { get; }
        public WpfPageModel PageModel { get; }
        public string Icon { get; }
        public Func<bool> Visible { get; set; } = () => true;
    }

    public class NavFlow
    {
        public NavFlow(string header, WpfPageModel pageModel)
        {
            Header = header;
            PageModel = pageModel;
        }

        public string Header { get; }
        public WpfPageModel PageModel { get; }
        public Action<NavFlow> Command { get; set; }
        public Func<bool> Enabled { get; set; } = () => true;
        public Func<bool> Visible { get; set; } = () => true;

        public int SumErrorCount() => DataTracker.Quiet(() => PageModel?.SumErrorCount() ?? 0);
    }

    public delegate void ToolCommand(object sender);

    public class NavTool
    {
        public NavTool(string header)
        {
            Header = header;
        }

        public string Header { get; }
        public string IcoImage { get; set; }
        public ToolCommand Command { get; set; }
        public Func<bool> Enabled { get; set; } = () => true;
    }

    /// <summary>
    /// 导航树页面：菜单树与当前工作区
    /// </summary>
    public class NavTreeMainPageModel : WpfPageModel
    {
        public NavTreeMainPageModel(ObservableCollection<NavMenu> navTree)
        {
            _NavTree = navTree;
        }

        private ObservableCollection<NavMenu> _NavTree;
        public ObservableCollection<NavMenu> NavTree
        {
            get => _NavTree;
            set
            {
                if (Equals(_NavTree, value)) return;
                _NavTree = value;
                RaisePropertyChanged(nameof(NavTree));
            }
        }

        private WpfPageModel _WorkPad;
        public WpfPageModel WorkPad
        {
            get => _WorkPad;
            set
            {
                if (Equals(_WorkPad, value)) return;
                _WorkPad = value;
                RaisePropertyChanged(nameof(WorkPad));
            }
        }

        private NavMenu _SelectMenu;
        /// <summary> 选中的菜单，其页面成为工作区 </summary>
        public NavMenu SelectMenu
        {
            get => _SelectMenu;
            set
            {
                if (Equals(_SelectMenu, value)) return;
                DataTracker.Quiet(() =>
                {
                    _SelectMenu = value;
                    WorkPad = value?.PageModel;
                    if (WorkPad != null) WorkPad.IsBinded = true;
                    RaisePropertyChanged(nameof(SelectMenu));
                });
            }
        }

        /// <summary> 菜单可见：自身及各级上级菜单（标题以 / 分级）都可见 </summary>
        public bool IsVisible(NavMenu menu)
        {
            var index = menu.Header.LastIndexOf('/');
            if (!menu.Visible()) return false;
            if (index < 0) return true;
            var parent = NavTree.FirstOrDefault(p => p.Header == menu.Header.Substring(0, index));
            return parent == null || IsVisible(parent);
        }

        public override int SumErrorCount()
        {
            return DataTracker.Quiet(() => NavTree.Where(p => p.PageModel != null && IsVisible(p)).Sum(p => p.PageModel.SumErrorCount()));
        }
    }

    /// <summary>
    /// 签章页面：一份 PDF，用户可在其上签章
    /// </summary>
    public class SignaturePageModel : WpfPageModel
    {
        public SignaturePageModel(string file, bool 允许签章, bool 显示工具栏)
        {
            File = file;
            this.允许签章 = 允许签章;
            this.显示工具栏 = 显示工具栏;
        }

        public string File { get; }
        public bool 允许签章 { get; }
        public bool 显示工具栏 { get; }

        /// <summary> 用户点击签章：在 PDF 上盖章并保存 </summary>
        public void 签章()
        {
            if (!允许签章) throw new InvalidOperationException("此文件不允许签章");
            GSignature.Seal(File, GIssuance.Security.CA锁内企业名称);
        }
    }

    /// <summary>
    /// 生成文件页面：用户选择输出文件后执行生成动作
    /// </summary>
    public class IssuancePageModel : WpfPageModel
    {
        private readonly Action<string> _action;

        public IssuancePageModel(Action<string> action, string title)
        {
            _action = action;
            Title = title;
        }

        public string Title { get; }

        /// <summary> 用户选定输出文件，点击生成 </summary>
        public void 生成(string file)
        {
            _action(file);
        }
    }

    public class RelayCommand : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Func<bool> _canExecute;

        public RelayCommand(Action<object> execute, Func<bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => _canExecute?.Invoke() ?? true;

        public void Execute(object parameter) => _execute(parameter);
    }

    /// <summary>
    /// 进度条任务：无窗口，工作执行完毕才返回
    /// </summary>
    public class ProgressBarTasker
    {
        public ProgressBarTasker(string title, int consumingTime)
        {
            Title = title;
            ConsumingTime = consumingTime;
        }

        public string Title { get; }
        public int ConsumingTime { get; set; }
        public int Percent { get; set; }

        /// <param name="显示错误">是否由进度条记录并显示工作中的异常</param>
        public void StartAsync(Action action, bool 显示错误)
        {
            try
            {
                action();
            }
            catch (Exception ex) when (显示错误)
            {
                ServiceManager.LogAndShow($"{Title}失败", ex);
            }
        }
    }
}
