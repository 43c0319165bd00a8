/*
 * A page model that exposes two text fields of the current document's 项目信息 for binding. Getters
 * read DataModel<M>.Current on every call, so the page always reflects whichever model is current.
 * Setters write through to it and notify, and both error counts are fixed at zero.
 */
using DALMELIO.Framework;
using M = DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB.Model;

namespace DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB
{
    public class 一投标函及投标函附录PageModel : HtmlPageModel
    {
        /// <summary>
        /// 【投标总报价组成约定内容】
        /// </summary>
        public string 投标总报价组成约定内容
        {
            get { return DataModel<M>.Current.项目信息.投标总报价组成约定内容; }
            set {
                // Returning on an equal value avoids a redundant change notification to bound
                // views.
                if (value == 投标总报价组成约定内容) return;
                DataModel<M>.Current.项目信息.投标总报价组成约定内容 = value;
                RaisePropertyChanged(nameof(投标总报价组成约定内容)); }
        }
        /// <summary>
        /// 【投标总报价组成备注】
        /// </summary>
        public string 投标总报价组成备注
        {
            get { return DataModel<M>.Current.项目信息.投标总报价组成备注; }
            set {
                if (value == 投标总报价组成备注) return;
                DataModel<M>.Current.项目信息.投标总报价组成备注 = value;
                RaisePropertyChanged(nameof(投标总报价组成备注)); }
        }
        /// <summary>
        /// No checks are counted for this page.
        /// </summary>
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
