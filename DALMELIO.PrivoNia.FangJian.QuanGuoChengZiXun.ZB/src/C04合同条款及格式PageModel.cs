/*
 * Exposes the contract-terms page's fields as bindable properties over the shared 项目信息 object
 * reached through DataModel<Model>.Current, and holds no values of its own. Each getter reads
 * straight from that object. Each setter first reads the current value through its own getter and
 * returns early when nothing changed. Otherwise it writes the new value into 项目信息 and only then
 * calls RaisePropertyChanged with the property's name. Text fields are compared ordinally, while
 * the five List<string> fields are compared with Object.Equals. The two SumErrorCount overloads
 * pass SumValidateErrors the same three names, 项目投资估算额, 签约酬金 and 取费基价, which are exactly the
 * properties that carry DecimalNum attributes.
 */
using DALMELIO.Framework;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB
{
    /// <summary>
    /// The getters reach DataModel&lt;Model&gt;.Current.项目信息 on every call instead of capturing it.
    /// An instance can therefore exist before that object does, but any read or write made while
    /// Current or 项目信息 is null throws NullReferenceException at the member access.
    /// </summary>
    public class C04合同条款及格式PageModel : HtmlPageModel
    {
        /// <summary>
        /// The setter shape below is repeated by every settable text property. The early return on
        /// an equal value skips both the write and RaisePropertyChanged. string.Equals with
        /// StringComparison.Ordinal compares characters exactly, so "Abc" and "abc" count as
        /// different values, and two nulls count as equal.
        /// </summary>
        public string 委托人名称
        {
            // Because no copy is cached, replacing the object behind Current changes what this
            // property returns at once. Nothing in this class raises a notification for that swap.
            get { return DataModel<Model>.Current.项目信息.委托人名称; }
            set
            {
                // The comparison goes through the getter, so a change made directly on 项目信息
                // elsewhere is taken into account. Assigning the value already held is a no-op.
                if (string.Equals(委托人名称, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.委托人名称 = value;
                // The notification comes after the write, so a listener that reacts by reading
                // 委托人名称 gets the new value from 项目信息 rather than the old one.
                RaisePropertyChanged("委托人名称");
            }
        }
        public string 受托人名称
        {
            get { return DataModel<Model>.Current.项目信息.受托人名称; }
            set
            {
                if (string.Equals(受托人名称, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.受托人名称 = value;
                // The property name is passed as a string literal, not nameof, so renaming the
                // property without editing the literal leaves its notifications carrying the old
                // name.
                RaisePropertyChanged("受托人名称");
            }
        }
        /// <summary>
        /// With no setter, this class cannot change 项目名称 and never raises a notification for it.
        /// The page shows whatever 项目信息 holds at the moment the getter is read.
        /// </summary>
        public string 项目名称
        {
            get { return DataModel<Model>.Current.项目信息.项目名称; }
        }
        public string 建设地点
        {
            get { return DataModel<Model>.Current.项目信息.建设地点; }
            set
            {
                if (string.Equals(建设地点, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.建设地点 = value;
                RaisePropertyChanged("建设地点");
            }
        }
        /// <summary>
        /// No attribute constrains this text, so any string, including empty or null, is written as
        /// given once it differs ordinally from the stored value.
        /// </summary>
        public string 工程规模
        {
            get { return DataModel<Model>.Current.项目信息.工程规模; }
            set
            {
                if (string.Equals(工程规模, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.工程规模 = value;
                RaisePropertyChanged("工程规模");
            }
        }
        /// <summary>
        /// The value stays a string, so the setter treats "1.50" and "1.5" as distinct: switching
        /// between them writes and notifies whatever these attributes allow. This name is one of
        /// the three passed by SumErrorCount.
        /// </summary>
        [DecimalNum(IntegerPart = 9, DecimalPart = 6)]
        [Compare(GreaterThan = 0)]
        public string 项目投资估算额
        {
            get { return DataModel<Model>.Current.项目信息.项目投资估算额; }
            set
            {
                // The setter itself does no parsing or range check. An input such as "0" or "abc"
                // is written to 项目信息 and announced, because nothing in this setter rejects it.
                if (string.Equals(项目投资估算额, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.项目投资估算额 = value;
                RaisePropertyChanged("项目投资估算额");
            }
        }
        public string 全过程工程咨询服务目标
        {
            get { return DataModel<Model>.Current.项目信息.全过程工程咨询服务目标; }
            set
            {
                if (string.Equals(全过程工程咨询服务目标, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.全过程工程咨询服务目标 = value;
                RaisePropertyChanged("全过程工程咨询服务目标");
            }
        }
        /// <summary>
        /// For List&lt;string&gt;, Object.Equals is reference equality. Assigning a new list with
        /// the same items still writes and notifies. Editing the current list in place and
        /// assigning that same instance back returns early and raises nothing.
        /// </summary>
        public List<string> 合同条款招标范围
        {
            // The getter hands out the list held by 项目信息 itself, so a caller that edits the
            // returned list changes the shared model without any notification from this class.
            get { return DataModel<Model>.Current.项目信息.合同条款招标范围; }
            set
            {
                if (Object.Equals(合同条款招标范围, value)) return;
                DataModel<Model>.Current.项目信息.合同条款招标范围 = value;
                RaisePropertyChanged("合同条款招标范围");
            }
        }
        /// <summary>
        /// The per-service text fields below sit beside the 合同条款招标范围 list but are stored
        /// separately. Setting the list neither clears nor fills them, and setting one of them
        /// leaves the list untouched.
        /// </summary>
        public string 合同条款招标范围_项目策划内容
        {
            get { return DataModel<Model>.Current.项目信息.合同条款招标范围_项目策划内容; }
            set
            {
                if (string.Equals(合同条款招标范围_项目策划内容, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.合同条款招标范围_项目策划内容 = value;
                RaisePropertyChanged("合同条款招标范围_项目策划内容");
            }
        }
        /// <summary>
        /// Kept independent of the 工程设计负责人 fields; no code here requires one to be filled when the
        /// other is.
        /// </summary>
        public string 合同条款招标范围_工程设计内容
        {
            get { return DataModel<Model>.Current.项目信息.合同条款招标范围_工程设计内容; }
            set
            {
                if (string.Equals(合同条款招标范围_工程设计内容, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.合同条款招标范围_工程设计内容 = value;
                RaisePropertyChanged("合同条款招标范围_工程设计内容");
            }
        }
        public string 合同条款招标范围_招标代理内容
        {
            get { return DataModel<Model>.Current.项目信息.合同条款招标范围_招标代理内容; }
            set
            {
                if (string.Equals(合同条款招标范围_招标代理内容, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.合同条款招标范围_招标代理内容 = value;
                RaisePropertyChanged("合同条款招标范围_招标代理内容");
            }
        }
        /// <summary>
        /// Like its siblings, this text is stored whether or not the matching service appears in
        /// 合同条款招标范围, since no setter consults that list.
        /// </summary>
        public string 合同条款招标范围_造价咨询内容
        {
            get { return DataModel<Model>.Current.项目信息.合同条款招标范围_造价咨询内容; }
            set
            {
                if (string.Equals(合同条款招标范围_造价咨询内容, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.合同条款招标范围_造价咨询内容 = value;
                RaisePropertyChanged("合同条款招标范围_造价咨询内容");
            }
        }
        public string 合同条款招标范围_工程监理内容
        {
            get { return DataModel<Model>.Current.项目信息.合同条款招标范围_工程监理内容; }
            set
            {
                if (string.Equals(合同条款招标范围_工程监理内容, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.合同条款招标范围_工程监理内容 = value;
                RaisePropertyChanged("合同条款招标范围_工程监理内容");
            }
        }
        public string 合同条款招标范围_项目管理内容
        {
            get { return DataModel<Model>.Current.项目信息.合同条款招标范围_项目管理内容; }
            set
            {
                if (string.Equals(合同条款招标范围_项目管理内容, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.合同条款招标范围_项目管理内容 = value;
                RaisePropertyChanged("合同条款招标范围_项目管理内容");
            }
        }
        /// <summary>
        /// The catch-all scope text has a matching 其他酬金内容 and a 合同条款其他服务期限 pair further down, and
        /// each of these is set on its own.
        /// </summary>
        public string 合同条款招标范围_其他内容
        {
            get { return DataModel<Model>.Current.项目信息.合同条款招标范围_其他内容; }
            set
            {
                if (string.Equals(合同条款招标范围_其他内容, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.合同条款招标范围_其他内容 = value;
                RaisePropertyChanged("合同条款招标范围_其他内容");
            }
        }
        /// <summary>
        /// Same reference-equality rule as 合同条款招标范围. Assigning null while a list is held writes
        /// null into 项目信息, so later readers get null, not an empty list.
        /// </summary>
        public List<string> 技术要求
        {
            get { return DataModel<Model>.Current.项目信息.技术要求; }
            set
            {
                if (Object.Equals(技术要求, value)) return;
                DataModel<Model>.Current.项目信息.技术要求 = value;
                RaisePropertyChanged("技术要求");
            }
        }
        /// <summary>
        /// Each role below has three separate strings (name, ID number, certificate number), with
        /// no attribute or cross-check here tying the three together.
        /// </summary>
        public string 项目总负责人姓名
        {
            get { return DataModel<Model>.Current.项目信息.项目总负责人姓名; }
            set
            {
                if (string.Equals(项目总负责人姓名, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.项目总负责人姓名 = value;
                RaisePropertyChanged("项目总负责人姓名");
            }
        }
        /// <summary>
        /// Held as a string, so leading zeros and letters keep their exact form. Because the
        /// comparison is ordinal, changing only the case of a letter, for example 'x' to 'X', still
        /// writes and notifies.
        /// </summary>
        public string 项目总负责人身份证号码
        {
            get { return DataModel<Model>.Current.项目信息.项目总负责人身份证号码; }
            set
            {
                if (string.Equals(项目总负责人身份证号码, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.项目总负责人身份证号码 = value;
                RaisePropertyChanged("项目总负责人身份证号码");
            }
        }
        public string 项目总负责人注册证书号
        {
            get { return DataModel<Model>.Current.项目信息.项目总负责人注册证书号; }
            set
            {
                if (string.Equals(项目总负责人注册证书号, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.项目总负责人注册证书号 = value;
                RaisePropertyChanged("项目总负责人注册证书号");
            }
        }
        /// <summary>
        /// The list's entries are plain strings with no count or uniqueness rule here, so
        /// duplicates are stored as given.
        /// </summary>
        public List<string> 项目团队主要成员
        {
            get { return DataModel<Model>.Current.项目信息.项目团队主要成员; }
            set
            {
                if (Object.Equals(项目团队主要成员, value)) return;
                DataModel<Model>.Current.项目信息.项目团队主要成员 = value;
                RaisePropertyChanged("项目团队主要成员");
            }
        }
        /// <summary>
        /// The 项目策划 lead's fields mirror the 项目总负责人 triple above, and none of the setters copies
        /// values between roles.
        /// </summary>
        public string 项目策划负责人姓名
        {
            get { return DataModel<Model>.Current.项目信息.项目策划负责人姓名; }
            set
            {
                if (string.Equals(项目策划负责人姓名, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.项目策划负责人姓名 = value;
                RaisePropertyChanged("项目策划负责人姓名");
            }
        }
        public string 项目策划负责人身份证号码
        {
            get { return DataModel<Model>.Current.项目信息.项目策划负责人身份证号码; }
            set
            {
                if (string.Equals(项目策划负责人身份证号码, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.项目策划负责人身份证号码 = value;
                RaisePropertyChanged("项目策划负责人身份证号码");
            }
        }
        /// <summary>
        /// This name uses 注册证号 where the other roles use 注册证书号. The notification literal repeats
        /// this exact spelling, so anything binding by name must use it too.
        /// </summary>
        public string 项目策划负责人注册证号
        {
            get { return DataModel<Model>.Current.项目信息.项目策划负责人注册证号; }
            set
            {
                if (string.Equals(项目策划负责人注册证号, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.项目策划负责人注册证号 = value;
                RaisePropertyChanged("项目策划负责人注册证号");
            }
        }
        /// <summary>
        /// Nothing links this triple to 合同条款招标范围_工程设计内容, so it can be filled whether or not design
        /// is in scope.
        /// </summary>
        public string 工程设计负责人姓名
        {
            get { return DataModel<Model>.Current.项目信息.工程设计负责人姓名; }
            set
            {
                if (string.Equals(工程设计负责人姓名, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.工程设计负责人姓名 = value;
                RaisePropertyChanged("工程设计负责人姓名");
            }
        }
        public string 工程设计负责人身份证号码
        {
            get { return DataModel<Model>.Current.项目信息.工程设计负责人身份证号码; }
            set
            {
                if (string.Equals(工程设计负责人身份证号码, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.工程设计负责人身份证号码 = value;
                RaisePropertyChanged("工程设计负责人身份证号码");
            }
        }
        public string 工程设计负责人注册证书号
        {
            get { return DataModel<Model>.Current.项目信息.工程设计负责人注册证书号; }
            set
            {
                if (string.Equals(工程设计负责人注册证书号, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.工程设计负责人注册证书号 = value;
                RaisePropertyChanged("工程设计负责人注册证书号");
            }
        }
        /// <summary>
        /// The 总监理工程师 triple follows the same pattern as the other roles.
        /// </summary>
        public string 总监理工程师姓名
        {
            get { return DataModel<Model>.Current.项目信息.总监理工程师姓名; }
            set
            {
                if (string.Equals(总监理工程师姓名, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.总监理工程师姓名 = value;
                RaisePropertyChanged("总监理工程师姓名");
            }
        }
        /// <summary>
        /// This name ends in 身份证号 rather than the 身份证号码 used elsewhere, and the notification
        /// literal matches this spelling.
        /// </summary>
        public string 总监理工程师身份证号
        {
            get { return DataModel<Model>.Current.项目信息.总监理工程师身份证号; }
            set
            {
                if (string.Equals(总监理工程师身份证号, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.总监理工程师身份证号 = value;
                RaisePropertyChanged("总监理工程师身份证号");
            }
        }
        public string 总监理工程师注册证书号
        {
            get { return DataModel<Model>.Current.项目信息.总监理工程师注册证书号; }
            set
            {
                if (string.Equals(总监理工程师注册证书号, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.总监理工程师注册证书号 = value;
                RaisePropertyChanged("总监理工程师注册证书号");
            }
        }
        /// <summary>
        /// The 招标代理 lead triple has no link to 合同条款招标范围_招标代理内容 or 招标代理酬金内容 in this class.
        /// </summary>
        public string 招标代理负责人姓名
        {
            get { return DataModel<Model>.Current.项目信息.招标代理负责人姓名; }
            set
            {
                if (string.Equals(招标代理负责人姓名, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.招标代理负责人姓名 = value;
                RaisePropertyChanged("招标代理负责人姓名");
            }
        }
        public string 招标代理负责人身份证号码
        {
            get { return DataModel<Model>.Current.项目信息.招标代理负责人身份证号码; }
            set
            {
                if (string.Equals(招标代理负责人身份证号码, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.招标代理负责人身份证号码 = value;
                RaisePropertyChanged("招标代理负责人身份证号码");
            }
        }
        public string 招标代理负责人注册证书号
        {
            get { return DataModel<Model>.Current.项目信息.招标代理负责人注册证书号; }
            set
            {
                if (string.Equals(招标代理负责人注册证书号, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.招标代理负责人注册证书号 = value;
                RaisePropertyChanged("招标代理负责人注册证书号");
            }
        }
        /// <summary>
        /// The 造价咨询 lead triple is stored independently like the others. Its ID-number and
        /// certificate setters follow below with the same ordinal comparison.
        /// </summary>
        public string 造价咨询负责人姓名
        {
            get { return DataModel<Model>.Current.项目信息.造价咨询负责人姓名; }
            set
            {
                if (string.Equals(造价咨询负责人姓名, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.造价咨询负责人姓名 = value;
                RaisePropertyChanged("造价咨询负责人姓名");
            }
        }
        public string 造价咨询负责人身份证号码
        {
            get { return DataModel<Model>.Current.项目信息.造价咨询负责人身份证号码; }
            set
            {
                if (string.Equals(造价咨询负责人身份证号码, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.造价咨询负责人身份证号码 = value;
                RaisePropertyChanged("造价咨询负责人身份证号码");
            }
        }
        public string 造价咨询负责人注册证书号
        {
            get { return DataModel<Model>.Current.项目信息.造价咨询负责人注册证书号; }
            set
            {
                if (string.Equals(造价咨询负责人注册证书号, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.造价咨询负责人注册证书号 = value;
                RaisePropertyChanged("造价咨询负责人注册证书号");
            }
        }
        /// <summary>
        /// The 项目管理 lead triple is the last role block; the fee, period and party fields follow.
        /// </summary>
        public string 项目管理负责人姓名
        {
            get { return DataModel<Model>.Current.项目信息.项目管理负责人姓名; }
            set
            {
                if (string.Equals(项目管理负责人姓名, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.项目管理负责人姓名 = value;
                RaisePropertyChanged("项目管理负责人姓名");
            }
        }
        public string 项目管理负责人身份证号码
        {
            get { return DataModel<Model>.Current.项目信息.项目管理负责人身份证号码; }
            set
            {
                if (string.Equals(项目管理负责人身份证号码, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.项目管理负责人身份证号码 = value;
                RaisePropertyChanged("项目管理负责人身份证号码");
            }
        }
        public string 项目管理负责人注册证书号
        {
            get { return DataModel<Model>.Current.项目信息.项目管理负责人注册证书号; }
            set
            {
                if (string.Equals(项目管理负责人注册证书号, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.项目管理负责人注册证书号 = value;
                RaisePropertyChanged("项目管理负责人注册证书号");
            }
        }
        /// <summary>
        /// Carries the same 13-integer, 2-decimal DecimalNum limits as 取费基价. Unlike 项目投资估算额 it has
        /// no Compare attribute, so no lower bound is declared for it.
        /// </summary>
        [DecimalNum(IntegerPart = 13, DecimalPart = 2)]
        public string 签约酬金
        {
            get { return DataModel<Model>.Current.项目信息.签约酬金; }
            set
            {
                // The value is compared as text, so "100" and "100.00" count as a change even
                // though they name the same amount.
                if (string.Equals(签约酬金, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.签约酬金 = value;
                RaisePropertyChanged("签约酬金");
            }
        }
        /// <summary>
        /// Shares its attribute limits with 签约酬金 and is the third name passed by SumErrorCount.
        /// </summary>
        [DecimalNum(IntegerPart = 13, DecimalPart = 2)]
        public string 取费基价
        {
            get { return DataModel<Model>.Current.项目信息.取费基价; }
            set
            {
                if (string.Equals(取费基价, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.取费基价 = value;
                RaisePropertyChanged("取费基价");
            }
        }
        /// <summary>
        /// 总费率 has no DecimalNum attribute and is not among the names passed by SumErrorCount.
        /// </summary>
        public string 总费率
        {
            get { return DataModel<Model>.Current.项目信息.总费率; }
            set
            {
 
                if (string.Equals(总费率, value, StringComparison.Ordinal)) return;
                
                DataModel<Model>.Current.项目信息.总费率 = value;
 
                RaisePropertyChanged("总费率");
            }
        }
        /// <summary>
        /// 相应统筹酬金 is not recalculated here when 取费基价 or 总费率 change, because none of those setters
        /// touches another field. All three are entered independently.
        /// </summary>
        public string 相应统筹酬金
        {
            get { return DataModel<Model>.Current.项目信息.相应统筹酬金; }
            set
            {
                if (string.Equals(相应统筹酬金, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.相应统筹酬金 = value;
                RaisePropertyChanged("相应统筹酬金");
            }
        }
        /// <summary>
        /// This is the fourth list property, and it shares the reference-equality rule for
        /// List&lt;string&gt;.
        /// </summary>
        public List<string> 相应统筹酬金类型
        {
            get { return DataModel<Model>.Current.项目信息.相应统筹酬金类型; }
            set
            {
                if (Object.Equals(相应统筹酬金类型, value)) return;
                DataModel<Model>.Current.项目信息.相应统筹酬金类型 = value;
                RaisePropertyChanged("相应统筹酬金类型");
            }
        }
        /// <summary>
        /// These seven 酬金内容 fields are independent strings. None of them is summed into or checked
        /// against 签约酬金 here.
        /// </summary>
        public string 项目策划酬金内容
        {
            get { return DataModel<Model>.Current.项目信息.项目策划酬金内容; }
            set
            {
                if (string.Equals(项目策划酬金内容, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.项目策划酬金内容 = value;
                RaisePropertyChanged("项目策划酬金内容");
            }
        }
        public string 工程设计酬金内容
        {
            get { return DataModel<Model>.Current.项目信息.工程设计酬金内容; }
            set
            {
                if (string.Equals(工程设计酬金内容, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.工程设计酬金内容 = value;
                RaisePropertyChanged("工程设计酬金内容");
            }
        }
        public string 工程监理酬金内容
        {
            get { return DataModel<Model>.Current.项目信息.工程监理酬金内容; }
            set
            {
                if (string.Equals(工程监理酬金内容, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.工程监理酬金内容 = value;
                RaisePropertyChanged("工程监理酬金内容");
            }
        }
        public string 招标代理酬金内容
        {
            get { return DataModel<Model>.Current.项目信息.招标代理酬金内容; }
            set
            {
                if (string.Equals(招标代理酬金内容, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.招标代理酬金内容 = value;
                RaisePropertyChanged("招标代理酬金内容");
            }
        }
        public string 造价咨询酬金内容
        {
            get { return DataModel<Model>.Current.项目信息.造价咨询酬金内容; }
            set
            {
                if (string.Equals(造价咨询酬金内容, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.造价咨询酬金内容 = value;
                RaisePropertyChanged("造价咨询酬金内容");
            }
        }
        public string 项目管理酬金内容
        {
            get { return DataModel<Model>.Current.项目信息.项目管理酬金内容; }
            set
            {
                if (string.Equals(项目管理酬金内容, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.项目管理酬金内容 = value;
                RaisePropertyChanged("项目管理酬金内容");
            }
        }
        /// <summary>
        /// This is the last of the seven fee-content fields, matching the 其他 scope text above.
        /// </summary>
        public string 其他酬金内容
        {
            get { return DataModel<Model>.Current.项目信息.其他酬金内容; }
            set
            {
                if (string.Equals(其他酬金内容, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.其他酬金内容 = value;
                RaisePropertyChanged("其他酬金内容");
            }
        }
        /// <summary>
        /// Period dates are kept as text and compared ordinally, so two spellings of the same day
        /// are different values, and switching between them writes and notifies.
        /// </summary>
        public string 全过程工程咨询服务期限开始日期
        {
            get { return DataModel<Model>.Current.项目信息.全过程工程咨询服务期限开始日期; }
            set
            {
                if (string.Equals(全过程工程咨询服务期限开始日期, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.全过程工程咨询服务期限开始日期 = value;
                RaisePropertyChanged("全过程工程咨询服务期限开始日期");
            }
        }
        /// <summary>
        /// Neither date setter reads the other, so an end earlier than the start is stored without
        /// any check here.
        /// </summary>
        public string 全过程工程咨询服务期限截止日期
        {
            get { return DataModel<Model>.Current.项目信息.全过程工程咨询服务期限截止日期; }
            set
            {
                if (string.Equals(全过程工程咨询服务期限截止日期, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.全过程工程咨询服务期限截止日期 = value;
                RaisePropertyChanged("全过程工程咨询服务期限截止日期");
            }
        }
        /// <summary>
        /// This is the fifth list property and uses the same reference comparison as the other
        /// four.
        /// </summary>
        public List<string> 合同条款服务期限要求
        {
            get { return DataModel<Model>.Current.项目信息.合同条款服务期限要求; }
            set
            {
                if (Object.Equals(合同条款服务期限要求, value)) return;
                DataModel<Model>.Current.项目信息.合同条款服务期限要求 = value;
                RaisePropertyChanged("合同条款服务期限要求");
            }
        }
        /// <summary>
        /// Each service has its own start and end pair, separate from the overall period above.
        /// Setting the overall dates does not change these, and nothing checks that they fall
        /// inside it.
        /// </summary>
        public string 合同条款项目策划服务期限开始日期
        {
            get { return DataModel<Model>.Current.项目信息.合同条款项目策划服务期限开始日期; }
            set
            {
                if (string.Equals(合同条款项目策划服务期限开始日期, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.合同条款项目策划服务期限开始日期 = value;
                RaisePropertyChanged("合同条款项目策划服务期限开始日期");
            }
        }
        public string 合同条款项目策划服务期限截止日期
        {
            get { return DataModel<Model>.Current.项目信息.合同条款项目策划服务期限截止日期; }
            set
            {
                if (string.Equals(合同条款项目策划服务期限截止日期, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.合同条款项目策划服务期限截止日期 = value;
                RaisePropertyChanged("合同条款项目策划服务期限截止日期");
            }
        }
        public string 合同条款工程设计服务期限开始日期
        {
            get { return DataModel<Model>.Current.项目信息.合同条款工程设计服务期限开始日期; }
            set
            {
                if (string.Equals(合同条款工程设计服务期限开始日期, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.合同条款工程设计服务期限开始日期 = value;
                RaisePropertyChanged("合同条款工程设计服务期限开始日期");
            }
        }
        public string 合同条款工程设计服务期限截止日期
        {
            get { return DataModel<Model>.Current.项目信息.合同条款工程设计服务期限截止日期; }
            set
            {
                if (string.Equals(合同条款工程设计服务期限截止日期, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.合同条款工程设计服务期限截止日期 = value;
                RaisePropertyChanged("合同条款工程设计服务期限截止日期");
            }
        }
        public string 合同条款工程监理服务期限开始日期
        {
            get { return DataModel<Model>.Current.项目信息.合同条款工程监理服务期限开始日期; }
            set
            {
                if (string.Equals(合同条款工程监理服务期限开始日期, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.合同条款工程监理服务期限开始日期 = value;
                RaisePropertyChanged("合同条款工程监理服务期限开始日期");
            }
        }
        public string 合同条款工程监理服务期限截止日期
        {
            get { return DataModel<Model>.Current.项目信息.合同条款工程监理服务期限截止日期; }
            set
            {
                if (string.Equals(合同条款工程监理服务期限截止日期, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.合同条款工程监理服务期限截止日期 = value;
                RaisePropertyChanged("合同条款工程监理服务期限截止日期");
            }
        }
        /// <summary>
        /// The pair order here follows 工程监理 before 招标代理, as in the fee fields. The scope fields
        /// list 招标代理 first, but no code depends on either order.
        /// </summary>
        public string 合同条款招标代理服务期限开始日期
        {
            get { return DataModel<Model>.Current.项目信息.合同条款招标代理服务期限开始日期; }
            set
            {
                if (string.Equals(合同条款招标代理服务期限开始日期, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.合同条款招标代理服务期限开始日期 = value;
                RaisePropertyChanged("合同条款招标代理服务期限开始日期");
            }
        }
        public string 合同条款招标代理服务期限截止日期
        {
            get { return DataModel<Model>.Current.项目信息.合同条款招标代理服务期限截止日期; }
            set
            {
                if (string.Equals(合同条款招标代理服务期限截止日期, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.合同条款招标代理服务期限截止日期 = value;
                RaisePropertyChanged("合同条款招标代理服务期限截止日期");
            }
        }
        public string 合同条款造价咨询服务期限开始日期
        {
            get { return DataModel<Model>.Current.项目信息.合同条款造价咨询服务期限开始日期; }
            set
            {
                if (string.Equals(合同条款造价咨询服务期限开始日期, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.合同条款造价咨询服务期限开始日期 = value;
                RaisePropertyChanged("合同条款造价咨询服务期限开始日期");
            }
        }
        public string 合同条款造价咨询服务期限截止日期
        {
            get { return DataModel<Model>.Current.项目信息.合同条款造价咨询服务期限截止日期; }
            set
            {
                if (string.Equals(合同条款造价咨询服务期限截止日期, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.合同条款造价咨询服务期限截止日期 = value;
                RaisePropertyChanged("合同条款造价咨询服务期限截止日期");
            }
        }
        public string 合同条款项目管理服务期限开始日期
        {
            get { return DataModel<Model>.Current.项目信息.合同条款项目管理服务期限开始日期; }
            set
            {
                if (string.Equals(合同条款项目管理服务期限开始日期, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.合同条款项目管理服务期限开始日期 = value;
                RaisePropertyChanged("合同条款项目管理服务期限开始日期");
            }
        }
        public string 合同条款项目管理服务期限截止日期
        {
            get { return DataModel<Model>.Current.项目信息.合同条款项目管理服务期限截止日期; }
            set
            {
                if (string.Equals(合同条款项目管理服务期限截止日期, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.合同条款项目管理服务期限截止日期 = value;
                RaisePropertyChanged("合同条款项目管理服务期限截止日期");
            }
        }
        /// <summary>
        /// This pair for other services closes the per-service periods and has no check against
        /// 合同条款招标范围_其他内容.
        /// </summary>
        public string 合同条款其他服务期限开始日期
        {
            get { return DataModel<Model>.Current.项目信息.合同条款其他服务期限开始日期; }
            set
            {
                if (string.Equals(合同条款其他服务期限开始日期, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.合同条款其他服务期限开始日期 = value;
                RaisePropertyChanged("合同条款其他服务期限开始日期");
            }
        }
        public string 合同条款其他服务期限截止日期
        {
            get { return DataModel<Model>.Current.项目信息.合同条款其他服务期限截止日期; }
            set
            {
                if (string.Equals(合同条款其他服务期限截止日期, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.合同条款其他服务期限截止日期 = value;
                RaisePropertyChanged("合同条款其他服务期限截止日期");
            }
        }
        /// <summary>
        /// The signing time is held as free text with no format attribute.
        /// </summary>
        public string 合同订立时间
        {
            get { return DataModel<Model>.Current.项目信息.合同订立时间; }
            set
            {
                if (string.Equals(合同订立时间, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.合同订立时间 = value;
                RaisePropertyChanged("合同订立时间");
            }
        }
        public string 合同订立地点
        {
            get { return DataModel<Model>.Current.项目信息.合同订立地点; }
            set
            {
                if (string.Equals(合同订立地点, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.合同订立地点 = value;
                RaisePropertyChanged("合同订立地点");
            }
        }
        /// <summary>
        /// Both counts are text with no numeric attribute. Nothing here checks them against each
        /// other, so 合同一式份数 "4" with 双方各执份数 "3" is stored as given.
        /// </summary>
        public string 合同一式份数
        {
            get { return DataModel<Model>.Current.项目信息.合同一式份数; }
            set
            {
                if (string.Equals(合同一式份数, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.合同一式份数 = value;
                RaisePropertyChanged("合同一式份数");
            }
        }
        public string 双方各执份数
        {
            get { return DataModel<Model>.Current.项目信息.双方各执份数; }
            set
            {
                if (string.Equals(双方各执份数, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.双方各执份数 = value;
                RaisePropertyChanged("双方各执份数");
            }
        }
        /// <summary>
        /// 合同双方约定内容 is free text that is stored unchanged apart from the ordinal no-change check.
        /// </summary>
        public string 合同双方约定内容
        {
            get { return DataModel<Model>.Current.项目信息.合同双方约定内容; }
            set
            {
                if (string.Equals(合同双方约定内容, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.合同双方约定内容 = value;
                RaisePropertyChanged("合同双方约定内容");
            }
        }
        /// <summary>
        /// From here the fields come in 委托人/受托人 pairs. Each setter writes only its own side, so
        /// giving both parties the same value takes two assignments.
        /// </summary>
        public string 委托人住所
        {
            get { return DataModel<Model>.Current.项目信息.委托人住所; }
            set
            {
                if (string.Equals(委托人住所, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.委托人住所 = value;
                RaisePropertyChanged("委托人住所");
            }
        }
        public string 受托人住所
        {
            get { return DataModel<Model>.Current.项目信息.受托人住所; }
            set
            {
                if (string.Equals(受托人住所, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.受托人住所 = value;
                RaisePropertyChanged("受托人住所");
            }
        }
        /// <summary>
        /// Kept as text with no attribute, so leading zeros survive and non-digit input is stored
        /// as given.
        /// </summary>
        public string 委托人邮政编码
        {
            get { return DataModel<Model>.Current.项目信息.委托人邮政编码; }
            set
            {
                if (string.Equals(委托人邮政编码, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.委托人邮政编码 = value;
                RaisePropertyChanged("委托人邮政编码");
            }
        }
        public string 受托人邮政编码
        {
            get { return DataModel<Model>.Current.项目信息.受托人邮政编码; }
            set
            {
                if (string.Equals(受托人邮政编码, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.受托人邮政编码 = value;
                RaisePropertyChanged("受托人邮政编码");
            }
        }
        /// <summary>
        /// Paired with 受托人法定代表人姓名 below, and neither setter reads the other.
        /// </summary>
        public string 委托人法定代表人姓名
        {
            get { return DataModel<Model>.Current.项目信息.委托人法定代表人姓名; }
            set
            {
                if (string.Equals(委托人法定代表人姓名, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.委托人法定代表人姓名 = value;
                RaisePropertyChanged("委托人法定代表人姓名");
            }
        }
        public string 受托人法定代表人姓名
        {
            get { return DataModel<Model>.Current.项目信息.受托人法定代表人姓名; }
            set
            {
                if (string.Equals(受托人法定代表人姓名, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.受托人法定代表人姓名 = value;
                RaisePropertyChanged("受托人法定代表人姓名");
            }
        }
        public string 委托人开户银行
        {
            get { return DataModel<Model>.Current.项目信息.委托人开户银行; }
            set
            {
                if (string.Equals(委托人开户银行, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.委托人开户银行 = value;
                RaisePropertyChanged("委托人开户银行");
            }
        }
        public string 受托人开户银行
        {
            get { return DataModel<Model>.Current.项目信息.受托人开户银行; }
            set
            {
                if (string.Equals(受托人开户银行, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.受托人开户银行 = value;
                RaisePropertyChanged("受托人开户银行");
            }
        }
        /// <summary>
        /// Account numbers stay strings, which keeps long digit runs and leading zeros exact where
        /// a numeric type could drop them.
        /// </summary>
        public string 委托人账号
        {
            get { return DataModel<Model>.Current.项目信息.委托人账号; }
            set
            {
                if (string.Equals(委托人账号, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.委托人账号 = value;
                RaisePropertyChanged("委托人账号");
            }
        }
        public string 受托人账号
        {
            get { return DataModel<Model>.Current.项目信息.受托人账号; }
            set
            {
                if (string.Equals(受托人账号, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.受托人账号 = value;
                RaisePropertyChanged("受托人账号");
            }
        }
        public string 委托人电话
        {
            get { return DataModel<Model>.Current.项目信息.委托人电话; }
            set
            {
                if (string.Equals(委托人电话, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.委托人电话 = value;
                RaisePropertyChanged("委托人电话");
            }
        }
        public string 受托人电话
        {
            get { return DataModel<Model>.Current.项目信息.受托人电话; }
            set
            {
                if (string.Equals(受托人电话, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.受托人电话 = value;
                RaisePropertyChanged("受托人电话");
            }
        }
        /// <summary>
        /// The fax fields complete the party pairs and are the last data properties before the
        /// error-count overrides.
        /// </summary>
        public string 委托人传真
        {
            get { return DataModel<Model>.Current.项目信息.委托人传真; }
            set
            {
                if (string.Equals(委托人传真, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.委托人传真 = value;
                RaisePropertyChanged("委托人传真");
            }
        }
        public string 受托人传真
        {
            get { return DataModel<Model>.Current.项目信息.受托人传真; }
            set
            {
                if (string.Equals(受托人传真, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.受托人传真 = value;
                RaisePropertyChanged("受托人传真");
            }
        }
        /// <summary>
        /// Builds a new list of three property names on each call and returns SumValidateErrors'
        /// result for it. The bookmark argument is not consulted, so this makes the same call as
        /// the parameterless overload.
        /// </summary>
        public override int SumErrorCount(string bookmark)
        {
            // These are exactly the properties with DecimalNum attributes. Giving another property
            // such an attribute does not add it here, and its name must be added to both overloads
            // if it is to be passed.
            List<string> allow = new List<string>();
            allow.Add("项目投资估算额");
            allow.Add("签约酬金");
            allow.Add("取费基价");
 
            // The names are matched only as strings, so a misspelt entry would not refer to the
            // intended property.
            return SumValidateErrors(allow);
        }
        /// <summary>
        /// This list duplicates the one in the bookmark overload. If only one copy is edited, the
        /// two overloads pass different names and their counts can differ.
        /// </summary>
        public override int SumErrorCount()
        {
            List<string> allow = new List<string>();
            allow.Add("项目投资估算额");
            allow.Add("签约酬金");
            allow.Add("取费基价");
 
            return SumValidateErrors(allow);
        }
    }
}
