/*
 * Carries the bid section settings a view binds to: an error text for the price details and the
 * list of BidPriceItem rows itself. Only assigning a different list instance raises 报价明细, because
 * ObservableCollection compares by reference; adding or editing rows comes through the
 * collection's own events instead.
 */
using System;
using System.Collections.ObjectModel;
using DALMELIO.Framework;

namespace DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB
{
    public class BidSetting : NotifyModel
    {
        private string? a报价明细错误;
        public string? 报价明细错误
        {
            get => a报价明细错误;
            set
            {
                if (string.Equals(a报价明细错误, value, StringComparison.Ordinal)) return;
                a报价明细错误 = value;
                RaisePropertyChanged(nameof(报价明细错误));
            }
        }
        private ObservableCollection<BidPriceItem>? a报价明细;
        public ObservableCollection<BidPriceItem>? 报价明细
        {
            get => a报价明细;
            set
            {
                if (Equals(a报价明细, value)) return;
                a报价明细 = value;
                RaisePropertyChanged(nameof(报价明细));
            }
        }
    }
}
