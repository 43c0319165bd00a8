/*
 * A plain record of three string properties, 序号, 代码文本 and 代码值, with no logic or validation.
 */
using DALMELIO.Framework;
using DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB;

namespace DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB
{
    public class PersonnelTitleCode
    {
        public string 序号 { get; set; }
        public string 代码文本 { get; set; }
        public string 代码值 { get; set; }
    }
}
