/*
 * Page model for lot base information. Its lot list lives in the shared DataModel<Model>.Current
 * rather than in a field, and it totals 最高限价 validation errors per lot.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using DALMELIO.Framework;
using DALMELIO.GraftRes.Basis;

namespace DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB
{
    public class BidBaseInfoPageModel : WpfPageModel
    {
        public ObservableCollection<BidInfo> 标段信息列表
        {
            get => DataModel<Model>.Current.标段信息列表;
            set
            {
                if (Equals(标段信息列表, value)) return;
                DataModel<Model>.Current.标段信息列表 = value;
                RaisePropertyChanged("标段信息列表");
            }
        }

        /// <summary>
        /// Lots without 标段参数 or 报价明细 are skipped and keep their old ErrorCount. For example, lots
        /// with 2 and 0 errors return 2 and store 2 and 0.
        /// </summary>
        public override int SumErrorCount()
        {
            int iCount = 0;
            foreach (BidInfo item in 标段信息列表)
            {
                if (item.标段参数 == null || item.标段参数.报价明细 == null)
                    continue;
                var iUnitCount = 0;
                foreach (var review in item.标段参数.报价明细)
                    iUnitCount += review.SumValidateErrors(new List<string> { "最高限价" });
                iCount += iUnitCount;
                item.标段参数.ErrorCount = iUnitCount;
            }

            return iCount;
        }
    }
}
