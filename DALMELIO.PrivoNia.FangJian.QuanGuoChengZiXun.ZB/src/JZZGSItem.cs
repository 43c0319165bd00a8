/*
 * Holds seven auto-implemented string properties and no logic. Every value is kept as text,
 * including numeric-looking ones such as the maximum score.
 */
namespace DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB
{
    public class JZZGSItem
    {
        public string 序号 { get; set; }
        public string 评审因素 { get; set; }
        public string 评审标准 { get; set; }
        public string 最高分 { get; set; }
        public string 基准值公式 { get; set; }
        public string 扣分公式 { get; set; }
        public string 基准值公式参数 { get; set; }
    }
}
