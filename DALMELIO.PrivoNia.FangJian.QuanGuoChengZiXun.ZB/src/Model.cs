/*
 * Holds one data model's project, bid, pricing and evaluation settings, plus two trees of template
 * nodes. The constructor ties every property-change notification to clearing 是否已转换.
 * SetVisibilityByBookMark walks a node tree recursively, switching IsVisible on every node whose
 * SetVisibleName matches and on all of that node's descendants.
 */
using DALMELIO.Framework;
using System.Collections.ObjectModel;
using DALMELIO.Datas;
using System.ComponentModel;

namespace DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB
{
    public class Model : DataModel<Model>
    {
        public Model()
        {
            // Any property change, whichever one, sets 是否已转换 back to false.
            PropertyChanged += new PropertyChangedEventHandler((sender, e) =>
            {
                是否已转换 = false;
            });
        }
        /// <summary>
        /// 项目信息
        /// </summary>
        public ProjectInfo 项目信息 { get; set; }
        /// <summary> 标段信息 </summary>
        public ObservableCollection<BidInfo> 标段信息列表 { get; set; }
        /// <summary> 标段信息 </summary>
        public ObservableCollection<BaseBidInfo> 标段信息集合 { get; set; }
        /// <summary> 报价明细设置表 </summary>
        public ObservableCollection<PriceItem> 报价明细设置表 { get; set; }
        /// <summary> 评标参数 </summary>
        public EvaluationSettingInfo 评标参数 { get; set; }
        /// <summary> 评审类型列表 </summary>
        public ObservableCollection<string> 评审类型列表 { get; set; }
        /// <summary> 报价方式列表 </summary>
        public ObservableCollection<string> 报价方式列表 { get; set; }
        /// <summary> 唱标类型默认列表 </summary>
        public ObservableCollection<string> 唱标类型默认列表 { get; set; }
        /// <summary> 投标报价评分步骤默认值 </summary>
        public ScoresComposition 投标报价评分步骤默认值 { get; set; }
        /// <summary> 评审步骤列表 </summary>
        public ObservableCollection<ScoresComposition> 评审步骤 { get; set; }
        /// <summary> 开标一览表列表 </summary>
        public ObservableCollection<BidOpening> 开标一览表 { get; set; }

        /// <summary>
        /// 招标书范本节点
        /// </summary>
        public ObservableCollection<TemplateNode> 招标书范本 { get; set; }

        /// <summary>
        /// 保证金委托书范本节点
        /// </summary>
        public ObservableCollection<TemplateNode> 保证金委托书 { get; set; }


        /// <summary>
        /// Every matching node anywhere in the tree is handled, not only the first one found. For
        /// example, with A (name "x") → B → C and name "x", A is set, then B and C are set through
        /// the inherited flag.
        /// </summary>
        public void SetVisibilityByBookMark(ObservableCollection<TemplateNode> Nodes, string name, bool IsVisible, bool isChildrenNode = false)
        {
            foreach (TemplateNode node in Nodes)
            {
                bool isChildern = false;
                // When isChildrenNode is true, an ancestor matched, so the node is set whatever
                // its own name is.
                if (node.SetVisibleName == name || isChildrenNode)
                {
                    node.IsVisible = IsVisible;
                    // isChildern becomes true only for a matched node that has children; this is
                    // what passes the match down to its subtree.
                    if (node.ChildNodes.Count > 0)
                    {
                        isChildern = true;
                    }
                }
                // Unmatched nodes still recurse with false, so deeper nodes with the name are
                // still found.
                if (node.ChildNodes.Count > 0)
                {
                    SetVisibilityByBookMark(node.ChildNodes, name, IsVisible, isChildern);
                }
            }
        }
    }
}
