/*
 * Two extension helpers turn review settings into code strings: 评审类型 gives "4", "3" or a fallback
 * "2", and 分值 gives "0" whenever the parent is 通过制.
 */
namespace DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB
{
    public static class DataInterfaceExtension
    {
        public static string 评审类型(this ScoresComposition item)
        {
            return item.评审类型 == "等级直接打分" ? "4" : item.评审类型 == "等级打分" ? "3" : "2";
        }
        public static string 分值(this EvaluationReviewLinkItem item,ScoresComposition parent)
        {
            return parent.评审类型 == "通过制" ? "0" : item.分值;
        }
    }
}
