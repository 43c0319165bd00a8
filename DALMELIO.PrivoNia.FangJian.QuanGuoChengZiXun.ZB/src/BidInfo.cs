/*
 * Extends the shared bid section info with one bindable 标段参数 holding the section's settings. Its
 * setter raises nothing when the new value Equals the current one.
 */
using DALMELIO.Datas;

namespace DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB
{
    //标段信息
    public class BidInfo : BaseBidInfo
    {
        private BidSetting? a标段参数;
        public BidSetting? 标段参数
        {
            get => a标段参数;
            set
            {
                if (Equals(a标段参数, value)) return;
                a标段参数 = value;
                RaisePropertyChanged(nameof(标段参数));
            }
        }
    }
}
