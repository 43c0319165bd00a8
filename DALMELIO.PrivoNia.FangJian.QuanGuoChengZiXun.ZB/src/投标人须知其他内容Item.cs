/*
 * Holds one editable row of the other bidder-instruction items: a clause number, a clause name and
 * the listed content, all nullable text. Each setter stores the value and raises PropertyChanged
 * only when the new text differs from the old one, so bound views refresh only on real edits.
 */
using System;
using DALMELIO.Framework;

namespace DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB
{
    public class 投标人须知其他内容Item : NotifyModel
    {
        private string? a条款号;

        public string? 条款号
        {
            get => a条款号;
            set
            {
                // Ordinal comparison is an exact character match: "a" replacing "A" still
                // notifies, while null replacing null does not.
                if (string.Equals(a条款号, value, StringComparison.Ordinal)) return;
                a条款号 = value;
                RaisePropertyChanged(nameof(条款号));
            }
        }
        private string? a条款名称;

        public string? 条款名称
        {
            get => a条款名称;
            set
            {
                if (string.Equals(a条款名称, value, StringComparison.Ordinal)) return;
                a条款名称 = value;
                RaisePropertyChanged(nameof(条款名称));
            }
        }
        private string? a编列内容;

        public string? 编列内容
        {
            get => a编列内容;
            set
            {
                if (string.Equals(a编列内容, value, StringComparison.Ordinal)) return;
                a编列内容 = value;
                RaisePropertyChanged(nameof(编列内容));
            }
        }
    }
}
