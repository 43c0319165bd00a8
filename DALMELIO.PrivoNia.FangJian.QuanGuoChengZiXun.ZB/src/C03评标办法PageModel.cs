/*
 * Presents the current model's review steps, project info and bid-evaluation parameters as
 * properties for a page about the bid-evaluation method, and counts that page's validation errors.
 * Score totals are found by exact review-step name, and their score strings are converted with
 * ToSafeDecimal. K2 and the flag for whether company and lead-person performance can both be
 * earned write through to the project info and raise change notifications. The two SumErrorCount
 * overloads choose which of those two properties to validate, based on the performance score total
 * and whether base-price method two is selected. The class declares no fields; every property
 * reads or writes Model.Current.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Windows.Controls;
using DALMELIO.Framework;
using System.Collections.ObjectModel;

namespace DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB
{
    public class C03评标办法PageModel : HtmlPageModel
    {
        public List<ScoresComposition> 通过制评审步骤
        {
            get
            {
                return Model.Current.评审步骤.Where(p => p.评审类型 == "通过制").ToList();
            }
        }

        public string 投标有效期
        {
            get
            {
                return Model.Current.项目信息.投标有效期;
            }
        }

        public decimal 全过程工程咨询服务实施方案总分
        {
            get
            {
                // Takes the first review step whose name matches exactly, then converts its score
                // string to a decimal; the five score-total properties below follow the same
                // pattern with other step names.
                return Model.Current.评审步骤.FirstOrDefault(p => p.评审步骤名称 == "全过程工程咨询服务实施方案").分值.ToSafeDecimal();
            }
        }
        public decimal 项目总负责人总分
        {
            get
            {
                return Model.Current.评审步骤.FirstOrDefault(p => p.评审步骤名称 == "项目总负责人").分值.ToSafeDecimal();
            }
        }
        public decimal 咨询机构其他人员总分
        {
            get
            {
                return Model.Current.评审步骤.FirstOrDefault(p => p.评审步骤名称 == "咨询机构其他人员").分值.ToSafeDecimal();
            }
        }
        public decimal 业绩总分
        {
            get
            {
                return Model.Current.评审步骤.FirstOrDefault(p => p.评审步骤名称 == "业绩").分值.ToSafeDecimal();
            }
        }
        public decimal 荣誉信用总分
        {
            get
            {
                return Model.Current.评审步骤.FirstOrDefault(p => p.评审步骤名称 == "信誉、信用").分值.ToSafeDecimal();
            }
        }

        public decimal 投标报价总分
        {
            get
            {
                return Model.Current.评审步骤.FirstOrDefault(p => p.评审步骤名称 == "投标报价评分").分值.ToSafeDecimal();
            }
        }

        public decimal 商务标总分
        {
            get
            {
                // Sums the scores of every step whose review type is 打分制 and which is not flagged
                // as a technical-bid step, so technical steps and pass/fail steps are left out;
                // for example, scores "10" and "5.5" give 15.5.
                IEnumerable<string> 商务标评审步骤 = Model.Current.评审步骤.Where(p => p.评审类型 == "打分制" && !p.是否技术标评审).Select(a => a.分值);
                decimal num = 0;
                foreach (var item in 商务标评审步骤)
                {
                    num = num + item.ToSafeDecimal();
                }
                return num;
            }
        }

        public decimal 全过程工程咨询服务团队总分
        {
            get
            {
                // Adds the lead-person and other-staff totals and rounds to two decimals, with
                // midpoints rounded away from zero; for example, 20 + 15.125 gives 35.125, which
                // becomes 35.13.
                return Math.Round(项目总负责人总分 + 咨询机构其他人员总分, 2, MidpointRounding.AwayFromZero);
            }
        }

        public List<ScoresComposition> 全过程工程咨询服务实施方案评审步骤
        {
            get
            {
                return Model.Current.评审步骤.Where(p => p.评审步骤名称 == "全过程工程咨询服务实施方案").ToList();
            }
        }

        public ObservableCollection<EvaluationReviewLinkItem> 项目总负责人评审项
        {
            get
            {
                // Materializes the steps with this name and takes the element at index 0, so only
                // the first matching step's review items are returned; the next three properties
                // do the same for their step names.
                return Model.Current.评审步骤.Where(p => p.评审步骤名称 == "项目总负责人").ToList()[0].评审项;
            }
        }

        public ObservableCollection<EvaluationReviewLinkItem> 咨询机构其他人员评审项
        {
            get
            {
                return Model.Current.评审步骤.Where(p => p.评审步骤名称 == "咨询机构其他人员").ToList()[0].评审项;
            }
        }

        public ObservableCollection<EvaluationReviewLinkItem> 业绩评审项
        {
            get
            {
                return Model.Current.评审步骤.Where(p => p.评审步骤名称 == "业绩").ToList()[0].评审项;
            }
        }

        public ObservableCollection<EvaluationReviewLinkItem> 荣誉信用评审项
        {
            get
            {
                return Model.Current.评审步骤.Where(p => p.评审步骤名称 == "信誉、信用").ToList()[0].评审项;
            }
        }

        public bool 基准价方法一
        {
            get
            {
                return Model.Current.评标参数.基准价方法一;
            }
        }

        public bool 基准价方法二
        {
            get
            {
                return Model.Current.评标参数.基准价方法二;
            }
        }

        public bool 基准价方法三
        {
            get
            {
                return Model.Current.评标参数.基准价方法三;
            }
        }

        [DecimalNum]
        [Compare(GreaterThan = 0)]
        [Required]
        public string K2
        {
            get
            {
                return Model.Current.项目信息.K2;
            }
            set
            {
                // The ordinal comparison skips both the write and the notification when the text
                // is unchanged, so bound views are not refreshed for a no-op assignment.
                if (string.Equals(K2, value, StringComparison.Ordinal))
                    return;
                Model.Current.项目信息.K2 = value;
                RaisePropertyChanged("K2");
            }
        }

        public string 上浮扣分
        {
            get
            {
                return Model.Current.评标参数.上浮扣分;
            }
        }
        public string 下浮扣分
        {
            get
            {
                return Model.Current.评标参数.下浮扣分;
            }
        }

        public string 评标价得分方式
        {
            get
            {
                return Model.Current.评标参数.评标价得分方式;
            }
        }

        public string 评标价得分方式二上浮扣分
        {
            get
            {
                return Model.Current.评标参数.评标价得分方式二上浮扣分;
            }
        }
        public string 评标价得分方式二下浮扣分
        {
            get
            {
                return Model.Current.评标参数.评标价得分方式二下浮扣分;
            }
        }

        public string 企业业绩和项目总负责人业绩是否可以兼得
        {
            get
            {
                return Model.Current.项目信息.企业业绩和项目总负责人业绩是否可以兼得;
            }
            set
            {
                // Same no-op guard as K2: an unchanged value neither touches the project info nor
                // raises PropertyChanged.
                if (string.Equals(企业业绩和项目总负责人业绩是否可以兼得, value, StringComparison.Ordinal))
                    return;
                Model.Current.项目信息.企业业绩和项目总负责人业绩是否可以兼得 = value;
                RaisePropertyChanged("企业业绩和项目总负责人业绩是否可以兼得");
            }
        }


        /// <summary>
        /// Only the 评标办法前附表 bookmark contributes property names; any other bookmark leaves the list
        /// empty before it is passed to SumValidateErrors.
        /// </summary>
        public override int SumErrorCount(string bookmark)
        {
            List<string> list = new List<string>();
            switch (bookmark)
            {
                case "评标办法前附表":
                    // The performance flag is validated only when the 业绩 step carries a nonzero
                    // score, so projects without performance scoring are not charged an error for
                    // it.
                    if (业绩总分 != 0)
                    {
                        list.Add("企业业绩和项目总负责人业绩是否可以兼得");
                    }
                    // K2 is checked only when base-price method two is selected.
                    if (基准价方法二)
                    {
                        list.Add("K2");
                        list.Add("K2");
                    }
                    break;
            }

            // Distinct collapses the repeated K2 entries, so each property name reaches
            // SumValidateErrors once.
            return SumValidateErrors(list.Distinct().ToList());
        }

        /// <summary>
        /// Applies the same two conditions as the bookmark overload, but without filtering by
        /// bookmark.
        /// </summary>
        public override int SumErrorCount()
        {
            List<string> list = new List<string>();
            if (业绩总分 != 0)
            {
                list.Add("企业业绩和项目总负责人业绩是否可以兼得");
            }

            if (基准价方法二)
            {
                list.Add("K2");
                list.Add("K2");
            }

            return SumValidateErrors(list.Distinct().ToList());
        }
    }
}
