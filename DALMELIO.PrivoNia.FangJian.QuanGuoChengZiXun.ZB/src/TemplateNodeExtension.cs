/*
 * Extension methods on TemplateNode sort a node into html or Word kinds by its File extension,
 * build file paths under the current solution's work directory, and map a node to an HtmlPageModel
 * subclass. NodeEnum drives IsHtml and IsWord, and FileDir uses the same ".html" test to pick a
 * folder. FilePath and UserFilePath throw when the matching name is empty. TryGetPageModel scans
 * the executing assembly once into a shared static cache, then instantiates the type whose name
 * matches the file name.
 */
using DALMELIO.Framework;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB {
  public static class TemplateNodeExtension {
    /// <summary>
    /// Maps a type's short name to the type; filled on the first TryGetPageModel call for a node
    /// with a file and reused by every later call.
    /// </summary>
    static Dictionary<string, Type> _pagemodels;

    public static ENodeEnum NodeEnum(this TemplateNode node) {
      // The ToLower makes ".HTML" match too; a null File gives a null extension, so such a node
      // falls through to the Word kinds.
      if (Path.GetExtension(node.File)?.ToLower() == ".html")
        return node.MarkNode ? ENodeEnum.HtmlMark : ENodeEnum.HtmlNode;
      else
        return node.MarkNode ? ENodeEnum.WordMark : ENodeEnum.WordNode;
    }

    /// <summary>
    /// 拓展方法: 检查节点对应文件是否是html文件
    /// </summary>
    public static bool IsHtml(this TemplateNode node) {
      return node.NodeEnum() == ENodeEnum.HtmlMark ||
        node.NodeEnum() == ENodeEnum.HtmlNode;
    }

    /// <summary>
    /// 拓展方法: 检查节点对应文件是否是word文件
    /// </summary>
    public static bool IsWord(this TemplateNode node) {
      return node.NodeEnum() == ENodeEnum.WordMark ||
        node.NodeEnum() == ENodeEnum.WordNode;
    }

    /// <summary>
    /// 拓展方法: 检查节点是否指引文件
    /// </summary>
    public static bool HasFile(this TemplateNode node) {
      return !string.IsNullOrEmpty(node.File);
    }

    /// <summary>
    /// 拓展方法: 节点的文件目录
    /// </summary>
    public static string FileDir(this TemplateNode node) {
      // No null check here, so callers should ensure HasFile first; a null File makes ToLower
      // throw.
      if (Path.GetExtension(node.File).ToLower() == ".html") //范本
        return Path.Combine(
          ServiceManager.SlnService.CurrentSln.WorkDir, "示范文本", "范本"
          );
      else //模板
        return Path.Combine(
          ServiceManager.SlnService.CurrentSln.WorkDir, "示范文本", "模板"
          );
    }

    /// <summary>
    /// 拓展方法: 节点文件路径
    /// </summary>
    public static string FilePath(this TemplateNode node) {
      if (!node.HasFile())
        throw new Exception("节点未配置文件");

      return Path.Combine(node.FileDir(), node.File);
    }

    /// <summary>
    /// 拓展方法: 检查节点是否有用户文件
    /// </summary>
    public static bool HasUserFile(this TemplateNode node) {
      return !string.IsNullOrEmpty(node.UserFile);
    }

    /// <summary>
    /// 拓展方法: 返回用户目录
    /// </summary>
    public static string UserFileDir(this TemplateNode node) {
      return Path.Combine(
        ServiceManager.SlnService.CurrentSln.WorkDir, "示范文本", "附件"
        );
    }

    /// <summary>
    /// 拓展方法: 返回用户文件路径
    /// </summary>
    public static string UserFilePath(this TemplateNode node) {
      if (!node.HasUserFile())
        throw new Exception("节点尚未导入用户文件");

      return Path.Combine(node.UserFileDir(), node.UserFile);
    }

    /// <summary>
    /// 拓展方法: 检查节点用户文件是否支持提取
    /// </summary>
    public static bool CanUpdate(this TemplateNode node) {
      return !string.IsNullOrEmpty(node.UserFileExt);
    }

    /// <summary>
    /// 拓展方法: 返回节点对应pageModel的类名
    /// </summary>
    public static string PageModelClassName(this TemplateNode node) {
      var filename = Path.GetFileNameWithoutExtension(node.File);
      // "IndexPage.html" gives "IndexPageModel", and "Index.html" gives "IndexPageModel" as well.
      return filename.EndsWith("Page") ?
        $"{filename}Model" : $"{filename}PageModel";
    }

    /// <summary>
    /// 拓展方法: 返回节点对应的页面模型实例
    /// </summary>
    public static HtmlPageModel TryGetPageModel(this TemplateNode node) {
      if (node.HasFile()) {
        if (_pagemodels == null) {
          var baseType = typeof(HtmlPageModel);
          _pagemodels = new Dictionary<string, Type>();
          var types = Assembly.GetExecutingAssembly().GetTypes();
          foreach (var type in types) {
            // Only types named "...PageModel" that derive, directly or through any ancestor, from
            // HtmlPageModel are cached; Add throws if two such types share a short name.
            if (!type.Name.EndsWith("PageModel")) continue;
            var base_type = type.BaseType;
            while (base_type != null) {
              if (base_type == baseType) {
                _pagemodels.Add(type.Name, type);
                break;
              }
              base_type = base_type.BaseType;
            }
          }
        }

        var clsname = node.PageModelClassName();
        // Returns null when no cached type matches; a match is built with its parameterless
        // constructor.
        if (!string.IsNullOrEmpty(clsname) && _pagemodels.ContainsKey(clsname))
          return Activator.CreateInstance(_pagemodels[clsname]) as HtmlPageModel;
      }

      return null;
    }

  }
}
