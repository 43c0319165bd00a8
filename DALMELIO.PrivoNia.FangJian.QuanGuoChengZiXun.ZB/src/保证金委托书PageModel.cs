/*
 * Exposes fields of DataModel<M>.Current for page binding, holding no state of its own. 标段名称 and
 * 标段编号 come read-only from the first entry of 标段信息列表, and 代收代退保证金单位 comes read-only from 项目信息.
 * Three editable 项目信息 fields write through with change notification, and both SumErrorCount
 * overloads return zero.
 */
using DALMELIO.Framework;
using DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB;
using M = DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB.Model;

namespace DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB
{
    public class 保证金委托书PageModel : HtmlPageModel
    {
        /// <summary>
        /// 【标段名称】
        /// </summary>
        public string 标段名称
        {
            // This always reads index 0, so an empty 标段信息列表 makes the getter throw, and later
            // entries are never shown.
            get { return DataModel<M>.Current.标段信息列表[0].标段名称; }
        }

        /// <summary>
        /// 【标段编号】
        /// </summary>
        public string 标段编号
        {
            get { return DataModel<M>.Current.标段信息列表[0].标段编号; }
        }
        /// <summary>
        /// 【代收代退保证金单位】
        /// </summary>
        public string 代收代退保证金单位
        {
            // There is no setter, so the page cannot change this value.
            get { return DataModel<M>.Current.项目信息.代收代退保证金单位; }
        }

        /// <summary>
        /// 【委托单位】
        /// </summary>
        public string 委托单位
        {
            get { return DataModel<M>.Current.项目信息.委托单位; }
            set {
                // The equality check reads through the getter, so assigning an unchanged value
                // raises no PropertyChanged.
                if (value == 委托单位) return;
                DataModel<M>.Current.项目信息.委托单位 = value;
                RaisePropertyChanged(nameof(委托单位)); }
        }

        /// <summary>
        /// 【委托单位法定代表人】
        /// </summary>
        public string 委托单位法定代表人
        {
            get { return DataModel<M>.Current.项目信息.委托单位法定代表人; }
            set {
                if (value == 委托单位法定代表人) return;
                DataModel<M>.Current.项目信息.委托单位法定代表人 = value;
                RaisePropertyChanged(nameof(委托单位法定代表人)); }
        }
        /// <summary>
        /// 【委托书日期】
        /// </summary>
        public string 委托书日期
        {
            get { return DataModel<M>.Current.项目信息.委托书日期; }
            set {
                if (value == 委托书日期) return;
                DataModel<M>.Current.项目信息.委托书日期 = value;
                RaisePropertyChanged(nameof(委托书日期)); }
        }
        public override int SumErrorCount(string bookmark)
        {
            return 0;
        }

        public override int SumErrorCount()
        {
            return 0;
        }
    }
}
