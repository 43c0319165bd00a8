/*
 * A plain holder of public string fields with no methods; it carries values but checks or converts
 * none of them.
 */
namespace DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB
{
    public class EvaluationFileStruct
    {
        public string 创建日期;
        public string 工具版本号;
        public string 地区标识;
        public string 评标办法唯一标识;
        public string 评标办法类型;
        public string 评标办法;
        public string Setting;
        public string Steps;
    }
}
