/*
 * Supplies cover-page values to an HTML page. The project name and tendering party come from 项目信息,
 * and the section number comes from the first entry of 标段信息列表. Only 封面日期 is editable and
 * validated, as a required field. The parameterless SumErrorCount counts its errors, while the
 * bookmark overload always returns zero.
 */
using DALMELIO.Framework;
using DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB;
using M = DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB.Model;
namespace DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB
{
    public class C00封面PageModel : HtmlPageModel
    {
        /// <summary>
        /// 【项目名称】
        /// </summary>
        public string 项目名称
        {
            get { return DataModel<M>.Current.项目信息.项目名称; }
        }

        /// <summary>
        /// 【标段编号】
        /// </summary>
        public string 标段编号
        {
            // Index 0 needs a non-empty section list, and only the first section's number appears
            // on the cover.
            get { return DataModel<M>.Current.标段信息列表[0].标段编号; }
        }

        /// <summary>
        /// 【招标人名称】
        /// </summary>
        public string 招标人名称
        {
            get { return DataModel<M>.Current.项目信息.招标人名称; }
        }

        /// <summary>
        /// 【封面日期】
        /// </summary>
        [Required]
        public string 封面日期
        {
            get { return DataModel<M>.Current.项目信息.封面日期; }
            set {
                // String == compares values, so re-entering the same date writes nothing and
                // raises no notification.
                if (value == 封面日期) return;
                DataModel<M>.Current.项目信息.封面日期 = value;
                RaisePropertyChanged(nameof(封面日期)); }
        }
        public override int SumErrorCount(string bookmark)
        {
            // This overload takes a bookmark and reports no errors for any of them. The page's
            // real check is the parameterless overload below.
            return 0;
        }

        public override int SumErrorCount()
        {
            var vc = new System.Collections.Generic.List<string> { nameof(封面日期) };

            return SumValidateErrors(vc);
        }
    }
}
