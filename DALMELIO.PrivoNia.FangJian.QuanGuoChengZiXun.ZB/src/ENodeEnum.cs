/*
 * Numeric codes for node kinds, split into HTML or Word, node or mark.
 */
namespace DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB
{
    public enum ENodeEnum
    {
        HtmlNode = 0, //Html节点
        HtmlMark = 1, //Html标记
        WordNode = 2, //Word节点
        WordMark = 3  //Word标记
    }
}  
