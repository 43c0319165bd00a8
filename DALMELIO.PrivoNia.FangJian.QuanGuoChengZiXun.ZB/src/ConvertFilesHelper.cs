/*
 * Builds the navigation entries for the signing views, regenerating their merged PDFs from source
 * files the first time. Each public method returns an `ObservableCollection<NavMenu>` whose pages
 * point at fixed PDF paths under the solution work directory. While the shared flag
 * `DataModel<Model>.Current.是否已转换` is false, it closes signature documents and rebuilds each
 * target PDF with `PDFHelper.MergePdfFilesInsertFileName`. It takes the bookmark tree either from
 * template nodes via the recursive `GetOutLines`, or from individual PDFs checked with
 * `File.Exists`. It sets the flag once everything is rebuilt, so later calls only rebuild the menu
 * list.
 */
using DALMELIO.Framework;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using DALMELIO.Datas;

namespace DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB
{
    public class ConvertFilesHelper
    {
        /// <summary>
        /// Produces two entries, 招标文件 and 保证金委托书, in that order. The PDFs are merged only when
        /// 是否已转换 is false; otherwise the existing files are referenced as they are.
        /// </summary>
        public static ObservableCollection<NavMenu> RunConvertFiles()
        {
            ObservableCollection<NavMenu> items = new ObservableCollection<NavMenu>();
            //先将Word和Excel文件生成为PDF
            if (!DataModel<Model>.Current.是否已转换) GSignature.CloseAllDocument();
            var 招标文件WORD = Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, "示范文本", "招标书.pdf");
            if (!DataModel<Model>.Current.是否已转换)
            {
                
                string temp = Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, "temp.pdf");
                // The outline tree for 招标书.pdf comes from the 招标书范本 template nodes; a missing
                // source file makes GetOutLines throw before any merge starts.
                var outlines = GetOutLines(DataModel<Model>.GetInstance().招标书范本, null);
                PDFHelper.MergePdfFilesInsertFileName(temp, 招标文件WORD, outlines,false, false, false);
            }
            // The menu entry is added whether or not a merge ran, so the list has the same shape
            // on every call.
            items.Add(new NavMenu("招标文件", new SignaturePageModel(招标文件WORD, true, true), ""));

            var 保证金委托书 = Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, "示范文本", "保证金委托书.pdf");
            if (!DataModel<Model>.Current.是否已转换)
            {
                string temp = Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, "temp.pdf");
                var outlines = GetOutLines(DataModel<Model>.GetInstance().保证金委托书, null);
                PDFHelper.MergePdfFilesInsertFileName(temp, 保证金委托书, outlines,false, false, false);
            }
            items.Add(new NavMenu("保证金委托书", new SignaturePageModel(保证金委托书, true, true), ""));


            // The flag is set only after both merges return. If a merge throws, the flag stays
            // false and the next call regenerates everything again.
            DataModel<Model>.Current.是否已转换 = true;
            return items;
        }

        /// <summary>
        /// Same as RunConvertFiles, plus a third entry, 答疑文件.pdf, under the 答疑 folder. All three
        /// files are rebuilt together under the single 是否已转换 flag.
        /// </summary>
        public static ObservableCollection<NavMenu> RunConvertDYFiles()
        {
            ObservableCollection<NavMenu> items = new ObservableCollection<NavMenu>();
            //先将Word和Excel文件生成为PDF
            if (!DataModel<Model>.Current.是否已转换) GSignature.CloseAllDocument();
            var 招标文件WORD = Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, "示范文本", "招标书.pdf");
            if (!DataModel<Model>.Current.是否已转换)
            {
                
                string temp = Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, "temp.pdf");
                var outlines = GetOutLines(DataModel<Model>.GetInstance().招标书范本, null);
                PDFHelper.MergePdfFilesInsertFileName(temp, 招标文件WORD, outlines,false, false, false);
            }
            items.Add(new NavMenu("招标文件", new SignaturePageModel(招标文件WORD, true, true), ""));

            var 保证金委托书 = Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, "示范文本", "保证金委托书.pdf");
            if (!DataModel<Model>.Current.是否已转换)
            {
                string temp = Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, "temp.pdf");
                var outlines = GetOutLines(DataModel<Model>.GetInstance().保证金委托书, null);
                PDFHelper.MergePdfFilesInsertFileName(temp, 保证金委托书, outlines,false, false, false);
            }
            items.Add(new NavMenu("保证金委托书", new SignaturePageModel(保证金委托书, true, true), ""));

            var 答疑文件 = Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, "答疑", "答疑文件.pdf");
            if (!DataModel<Model>.Current.是否已转换)
            {
                List<Outline> listoutline = new List<Outline>();

                string temp = Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, "temp.pdf");

                var 答疑说明 = Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, "答疑", "答疑说明.pdf");
                // 答疑说明.pdf is the only bookmark in 答疑文件.pdf and is required; if it is absent, the
                // method throws before any flag is set.
                if (!File.Exists(答疑说明)) throw new Exception($"缺失文件[答疑说明.pdf]");
                listoutline.Add(new Outline() { title = "答疑说明", target = 答疑说明 });
                PDFHelper.MergePdfFilesInsertFileName(temp, 答疑文件, listoutline,false, false, false);
            }
            items.Add(new NavMenu("答疑文件", new SignaturePageModel(答疑文件, true, true), ""));



            DataModel<Model>.Current.是否已转换 = true;
            return items;
        }

        /// <summary>
        /// Builds one entry per item in 标段信息列表, each backed by 签章招标清单.pdf inside the folder named
        /// by that item's GUID. With two sections, for example, the list holds two entries in list
        /// order.
        /// </summary>
        static List<NavMenu> ConvertBQItems()
        {
            List<NavMenu> list = new List<NavMenu>();
            foreach (var item in DataModel<Model>.Current.标段信息列表)
            {
                var outfilePath = Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, "招标清单", item.GUID, "签章招标清单.pdf");

                if (!DataModel<Model>.Current.是否已转换)
                {
                    List<Outline> listoutline = new List<Outline>();

                    string temp = Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, "temp.pdf");

                    var Cover = Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, "招标清单", item.GUID, "封面.pdf");
                    // Bookmark order is cover, then 总说明, then the list. The first two are
                    // optional; if only 招标清单.pdf exists, the merged file has a single bookmark
                    // titled "{标段名称}_招标清单".
                    if(File.Exists(Cover)) listoutline.Add(new Outline() { title = "封面", target = Cover });
                    var zbsm = Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, "招标清单", item.GUID, "总说明.pdf");
                    if (File.Exists(zbsm)) listoutline.Add(new Outline() { title = "总说明", target = zbsm });
                    var src = Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, "招标清单", item.GUID, "招标清单.pdf");
                    // A missing 招标清单.pdf aborts the whole loop. Sections before it may already
                    // have been merged, and the error names the section.
                    if (!File.Exists(src)) throw new Exception($"标段：{item.标段名称}缺失文件[招标清单.pdf]");
                    listoutline.Add(new Outline() { title = $"{item.标段名称}_招标清单", target = src });
                    PDFHelper.MergePdfFilesInsertFileName(temp, outfilePath, listoutline,false, false, false);


                   
                }

                list.Add(new NavMenu($"{item.标段名称}_招标清单", new SignaturePageModel(outfilePath, true, true), ""));
            }
            return list;
        }

        //获取pdf的题列表
        static List<Outline> GetOutLines(ObservableCollection<TemplateNode> nodes, Outline parent)
        {
            // Walks the template tree and returns bookmarks. A visible node that is not a MarkNode
            // becomes one outline whose children nest under it. A visible MarkNode adds no entry
            // of its own; its children are flattened into the current level with the same parent.
            // An invisible node drops its whole subtree.
            List<Outline> list = new List<Outline>();
            foreach (var item in nodes)
            {
                if ((!item.MarkNode) && item.IsVisible)
                {
                    // The source path depends on the node type. An HTML node is first rendered to
                    // PDF beside itself, so "a.html" becomes "a.html.pdf". A Word node with a user
                    // file uses that file. Anything else uses FilePath().
                    string path = item.FilePath();

                    if (item.IsHtml())
                    {
                        path = item.FilePath() + FileExt.PDF;
                       HtmlHelper.SaveHtmlToPDF(item.FilePath(), item.GetPageModel(), path);
                    }
                    else if (item.IsWord() && item.HasUserFile())
                    {
                        path = item.UserFilePath();
                    }

                    // Every referenced file must exist; one missing file fails the whole outline
                    // build.
                    if (!File.Exists(path)) throw new Exception($"缺失文件[{path}]");

                    if (!item.IsVisible)
                        continue;

                    // Parent links back to the enclosing outline (null at the root), and the
                    // recursive call receives this outline as the children's parent.
                    Outline outline = new Outline() { title = item.BookMark, target = path, Parent = parent };

                    if (item.ChildNodes.Count > 0 && item.IsVisible)
                        outline.items = GetOutLines(item.ChildNodes, outline);
                    list.Add(outline);
                }
                else
                {
                    if (item.IsVisible)
                        list.AddRange(GetOutLines(item.ChildNodes, parent));
                }
            }
            return list;
        }


    }
}
