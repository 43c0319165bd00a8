/*
 * 项目信息：页面模型读写的项目字段，均为直接保存的值。每个 setter 先比较，值不同时才保存并通知自身属性名。
 */
using System;
using System.Collections.Generic;
using DALMELIO.Framework;

namespace DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB
{
    /// <summary>
    /// 项目信息
    /// </summary>
    public class ProjectInfo : NotifyModel
    {
        /// <summary>
        /// Backing field for K2. Within this class only the setter below writes it, so every change
        /// passes through its comparison. A new instance holds null until something assigns it.
        /// </summary>
        private string? aK2;
        public string? K2
        {
            get => aK2;
            set
            {
                // The ordinal comparison is case-sensitive and ignores culture. Setting "a" and
                // then "A" counts as a change and continues. Setting null over null returns early.
                // Null and "" are different values, so setting "" over null stores it and calls
                // RaisePropertyChanged once.
                if (string.Equals(aK2, value, StringComparison.Ordinal)) return;
                aK2 = value;
                // The field is written before this call. Anything RaisePropertyChanged triggers
                // that reads K2 therefore already sees the new value. Swapping the two lines would
                // expose the old value during the call.
                RaisePropertyChanged(nameof(K2));
            }
        }
        private string? a代收代退保证金单位;
        public string? 代收代退保证金单位
        {
            get => a代收代退保证金单位;
            set
            {
                // Whitespace counts as content. "X" followed by "X " is a change and is stored
                // exactly as given. Nothing in this class trims or normalises input.
                if (string.Equals(a代收代退保证金单位, value, StringComparison.Ordinal)) return;
                a代收代退保证金单位 = value;
                // nameof ties the passed name to the property itself. Renaming the property also
                // renames the string, so the notified name cannot drift from the member it
                // describes.
                RaisePropertyChanged(nameof(代收代退保证金单位));
            }
        }
        private string? a企业业绩和项目总负责人业绩是否可以兼得;
        public string? 企业业绩和项目总负责人业绩是否可以兼得
        {
            get => a企业业绩和项目总负责人业绩是否可以兼得;
            set
            {
                // This yes/no-style field is text, not bool, so no set of allowed answers is
                // enforced. Whatever string the caller passes is stored and compared as is,
                // including null.
                if (string.Equals(a企业业绩和项目总负责人业绩是否可以兼得, value, StringComparison.Ordinal)) return;
                a企业业绩和项目总负责人业绩是否可以兼得 = value;
                RaisePropertyChanged(nameof(企业业绩和项目总负责人业绩是否可以兼得));
            }
        }
        private string? a全过程工程咨询服务期限开始日期;
        public string? 全过程工程咨询服务期限开始日期
        {
            get => a全过程工程咨询服务期限开始日期;
            set
            {
                // Dates in this class are plain strings and are never parsed. "yyyy-MM-dd" and
                // "yyyy/MM/dd" forms of the same day compare unequal, so switching format stores
                // the new text and notifies.
                if (string.Equals(a全过程工程咨询服务期限开始日期, value, StringComparison.Ordinal)) return;
                a全过程工程咨询服务期限开始日期 = value;
                RaisePropertyChanged(nameof(全过程工程咨询服务期限开始日期));
            }
        }
        private string? a全过程工程咨询服务期限截止日期;
        public string? 全过程工程咨询服务期限截止日期
        {
            get => a全过程工程咨询服务期限截止日期;
            set
            {
                // The end date is independent of the start date. No check keeps it on or after the
                // start, and setting one date never notifies the other. Any pairing rule must live
                // in the code that reads both.
                if (string.Equals(a全过程工程咨询服务期限截止日期, value, StringComparison.Ordinal)) return;
                a全过程工程咨询服务期限截止日期 = value;
                RaisePropertyChanged(nameof(全过程工程咨询服务期限截止日期));
            }
        }
        private string? a全过程工程咨询服务目标;
        public string? 全过程工程咨询服务目标
        {
            get => a全过程工程咨询服务目标;
            set
            {
                if (string.Equals(a全过程工程咨询服务目标, value, StringComparison.Ordinal)) return;
                a全过程工程咨询服务目标 = value;
                RaisePropertyChanged(nameof(全过程工程咨询服务目标));
            }
        }
        private string? a其他酬金内容;
        public string? 其他酬金内容
        {
            get => a其他酬金内容;
            set
            {
                // Free text with no length limit. An empty string is a real value distinct from
                // null, so clearing and then un-setting the field produces two separate
                // notifications.
                if (string.Equals(a其他酬金内容, value, StringComparison.Ordinal)) return;
                a其他酬金内容 = value;
                RaisePropertyChanged(nameof(其他酬金内容));
            }
        }
        private string? a双方各执份数;
        public string? 双方各执份数
        {
            get => a双方各执份数;
            set
            {
                // A count held as text: "2" and "02" compare unequal ordinally, so changing
                // between them notifies even though the number is the same. Non-numeric text is
                // also accepted, because nothing parses it.
                if (string.Equals(a双方各执份数, value, StringComparison.Ordinal)) return;
                a双方各执份数 = value;
                RaisePropertyChanged(nameof(双方各执份数));
            }
        }
        private string? a取费基价;
        public string? 取费基价
        {
            get => a取费基价;
            set
            {
                // This amount is stored as text. "100" followed by "100.00" is treated as a
                // change. Any arithmetic on it has to parse the string first and handle failure
                // itself, since this setter accepts anything.
                if (string.Equals(a取费基价, value, StringComparison.Ordinal)) return;
                a取费基价 = value;
                RaisePropertyChanged(nameof(取费基价));
            }
        }
        private string? a受托人传真;
        public string? 受托人传真
        {
            get => a受托人传真;
            set
            {
                // This group of trustee contact fields, from fax to postal code, has one setter
                // per field. Filling in a whole form raises one notification per field whose text
                // actually changed and none for fields set to their current text.
                if (string.Equals(a受托人传真, value, StringComparison.Ordinal)) return;
                a受托人传真 = value;
                RaisePropertyChanged(nameof(受托人传真));
            }
        }
        private string? a受托人住所;
        public string? 受托人住所
        {
            get => a受托人住所;
            set
            {
                if (string.Equals(a受托人住所, value, StringComparison.Ordinal)) return;
                a受托人住所 = value;
                RaisePropertyChanged(nameof(受托人住所));
            }
        }
        private string? a受托人名称;
        public string? 受托人名称
        {
            get => a受托人名称;
            set
            {
                if (string.Equals(a受托人名称, value, StringComparison.Ordinal)) return;
                a受托人名称 = value;
                // A name is compared ordinally, so the same name in full-width and half-width
                // characters, or with a different letter case, counts as different text and
                // notifies.
                RaisePropertyChanged(nameof(受托人名称));
            }
        }
        private string? a受托人开户银行;
        public string? 受托人开户银行
        {
            get => a受托人开户银行;
            set
            {
                if (string.Equals(a受托人开户银行, value, StringComparison.Ordinal)) return;
                a受托人开户银行 = value;
                RaisePropertyChanged(nameof(受托人开户银行));
            }
        }
        private string? a受托人法定代表人姓名;
        public string? 受托人法定代表人姓名
        {
            get => a受托人法定代表人姓名;
            set
            {
                if (string.Equals(a受托人法定代表人姓名, value, StringComparison.Ordinal)) return;
                a受托人法定代表人姓名 = value;
                RaisePropertyChanged(nameof(受托人法定代表人姓名));
            }
        }
        private string? a受托人电话;
        public string? 受托人电话
        {
            get => a受托人电话;
            set
            {
                if (string.Equals(a受托人电话, value, StringComparison.Ordinal)) return;
                a受托人电话 = value;
                RaisePropertyChanged(nameof(受托人电话));
            }
        }
        private string? a受托人账号;
        public string? 受托人账号
        {
            get => a受托人账号;
            set
            {
                // An account number kept as a string keeps its leading zeros and any length. A
                // numeric type would drop the zeros or overflow on long numbers.
                if (string.Equals(a受托人账号, value, StringComparison.Ordinal)) return;
                a受托人账号 = value;
                RaisePropertyChanged(nameof(受托人账号));
            }
        }
        private string? a受托人邮政编码;
        public string? 受托人邮政编码
        {
            get => a受托人邮政编码;
            set
            {
                // Postal codes stay strings, so a code beginning with 0 is stored unchanged. No
                // format or length rule is applied here.
                if (string.Equals(a受托人邮政编码, value, StringComparison.Ordinal)) return;
                a受托人邮政编码 = value;
                RaisePropertyChanged(nameof(受托人邮政编码));
            }
        }
        private string? a合同一式份数;
        public string? 合同一式份数
        {
            get => a合同一式份数;
            set
            {
                if (string.Equals(a合同一式份数, value, StringComparison.Ordinal)) return;
                // This count and 双方各执份数 are separate fields with no link. Setting one neither
                // updates nor notifies the other, even if they are meant to agree.
                a合同一式份数 = value;
                RaisePropertyChanged(nameof(合同一式份数));
            }
        }
        private string? a合同双方约定内容;
        public string? 合同双方约定内容
        {
            get => a合同双方约定内容;
            set
            {
                if (string.Equals(a合同双方约定内容, value, StringComparison.Ordinal)) return;
                a合同双方约定内容 = value;
                RaisePropertyChanged(nameof(合同双方约定内容));
            }
        }
        private string? a合同条款其他服务期限开始日期;
        public string? 合同条款其他服务期限开始日期
        {
            get => a合同条款其他服务期限开始日期;
            set
            {
                if (string.Equals(a合同条款其他服务期限开始日期, value, StringComparison.Ordinal)) return;
                // Each service area in this group has its own start and end pair. Every date goes
                // through the same independent ordinal check, so setting all of them to their
                // current values raises nothing.
                a合同条款其他服务期限开始日期 = value;
                RaisePropertyChanged(nameof(合同条款其他服务期限开始日期));
            }
        }
        private string? a合同条款其他服务期限截止日期;
        public string? 合同条款其他服务期限截止日期
        {
            get => a合同条款其他服务期限截止日期;
            set
            {
                if (string.Equals(a合同条款其他服务期限截止日期, value, StringComparison.Ordinal)) return;
                a合同条款其他服务期限截止日期 = value;
                RaisePropertyChanged(nameof(合同条款其他服务期限截止日期));
            }
        }
        private string? a合同条款工程监理服务期限开始日期;
        public string? 合同条款工程监理服务期限开始日期
        {
            get => a合同条款工程监理服务期限开始日期;
            set
            {
                // Same string-date rule as the other pairs: an empty string is stored and notified
                // as a value, distinct from null.
                if (string.Equals(a合同条款工程监理服务期限开始日期, value, StringComparison.Ordinal)) return;
                a合同条款工程监理服务期限开始日期 = value;
                RaisePropertyChanged(nameof(合同条款工程监理服务期限开始日期));
            }
        }
        private string? a合同条款工程监理服务期限截止日期;
        public string? 合同条款工程监理服务期限截止日期
        {
            get => a合同条款工程监理服务期限截止日期;
            set
            {
                if (string.Equals(a合同条款工程监理服务期限截止日期, value, StringComparison.Ordinal)) return;
                a合同条款工程监理服务期限截止日期 = value;
                RaisePropertyChanged(nameof(合同条款工程监理服务期限截止日期));
            }
        }
        private string? a合同条款工程设计服务期限开始日期;
        public string? 合同条款工程设计服务期限开始日期
        {
            get => a合同条款工程设计服务期限开始日期;
            set
            {
                if (string.Equals(a合同条款工程设计服务期限开始日期, value, StringComparison.Ordinal)) return;
                a合同条款工程设计服务期限开始日期 = value;
                RaisePropertyChanged(nameof(合同条款工程设计服务期限开始日期));
            }
        }
        private string? a合同条款工程设计服务期限截止日期;
        public string? 合同条款工程设计服务期限截止日期
        {
            get => a合同条款工程设计服务期限截止日期;
            set
            {
                if (string.Equals(a合同条款工程设计服务期限截止日期, value, StringComparison.Ordinal)) return;
                a合同条款工程设计服务期限截止日期 = value;
                RaisePropertyChanged(nameof(合同条款工程设计服务期限截止日期));
            }
        }
        private string? a合同条款招标代理服务期限开始日期;
        public string? 合同条款招标代理服务期限开始日期
        {
            get => a合同条款招标代理服务期限开始日期;
            set
            {
                // Tender-agency dates follow the same pattern. An empty start with a filled end is
                // a state this class allows.
                if (string.Equals(a合同条款招标代理服务期限开始日期, value, StringComparison.Ordinal)) return;
                a合同条款招标代理服务期限开始日期 = value;
                RaisePropertyChanged(nameof(合同条款招标代理服务期限开始日期));
            }
        }
        private string? a合同条款招标代理服务期限截止日期;
        public string? 合同条款招标代理服务期限截止日期
        {
            get => a合同条款招标代理服务期限截止日期;
            set
            {
                if (string.Equals(a合同条款招标代理服务期限截止日期, value, StringComparison.Ordinal)) return;
                a合同条款招标代理服务期限截止日期 = value;
                RaisePropertyChanged(nameof(合同条款招标代理服务期限截止日期));
            }
        }
        /// <summary>
        /// Holds a reference to the caller's list, not a copy, because List&lt;string&gt; is a
        /// reference type. Items the caller later adds to that same list show through the getter
        /// without any notification.
        /// </summary>
        private List<string>? a合同条款招标范围;
        public List<string>? 合同条款招标范围
        {
            get => a合同条款招标范围;
            set
            {
                // Equals(object, object) on a List<string> that does not override Equals compares
                // references. A new list with identical items counts as a change and notifies.
                // Re-assigning the same instance after Add returns early. Null over null also
                // returns early.
                if (Equals(a合同条款招标范围, value)) return;
                a合同条款招标范围 = value;
                // Only a list assignment notifies. A caller that edits the list in place and wants
                // listeners told must assign a different instance, since this property has no
                // collection-change path.
                RaisePropertyChanged(nameof(合同条款招标范围));
            }
        }
        private string? a合同条款招标范围_其他内容;
        public string? 合同条款招标范围_其他内容
        {
            get => a合同条款招标范围_其他内容;
            set
            {
                // The free-text "other" entry is not tied to the list above. It keeps its value
                // whether or not the list contains a matching entry, and removing an item from the
                // list does not clear it.
                if (string.Equals(a合同条款招标范围_其他内容, value, StringComparison.Ordinal)) return;
                a合同条款招标范围_其他内容 = value;
                RaisePropertyChanged(nameof(合同条款招标范围_其他内容));
            }
        }
        private string? a合同条款招标范围_工程监理内容;
        public string? 合同条款招标范围_工程监理内容
        {
            get => a合同条款招标范围_工程监理内容;
            set
            {
                if (string.Equals(a合同条款招标范围_工程监理内容, value, StringComparison.Ordinal)) return;
                a合同条款招标范围_工程监理内容 = value;
                RaisePropertyChanged(nameof(合同条款招标范围_工程监理内容));
            }
        }
        private string? a合同条款招标范围_工程设计内容;
        public string? 合同条款招标范围_工程设计内容
        {
            get => a合同条款招标范围_工程设计内容;
            set
            {
                if (string.Equals(a合同条款招标范围_工程设计内容, value, StringComparison.Ordinal)) return;
                a合同条款招标范围_工程设计内容 = value;
                RaisePropertyChanged(nameof(合同条款招标范围_工程设计内容));
            }
        }
        private string? a合同条款招标范围_招标代理内容;
        public string? 合同条款招标范围_招标代理内容
        {
            get => a合同条款招标范围_招标代理内容;
            set
            {
                // Each scope-content string is independent of 合同条款招标范围. Setting text here does not
                // add anything to the list, and an empty list does not clear the text.
                if (string.Equals(a合同条款招标范围_招标代理内容, value, StringComparison.Ordinal)) return;
                a合同条款招标范围_招标代理内容 = value;
                RaisePropertyChanged(nameof(合同条款招标范围_招标代理内容));
            }
        }
        private string? a合同条款招标范围_造价咨询内容;
        public string? 合同条款招标范围_造价咨询内容
        {
            get => a合同条款招标范围_造价咨询内容;
            set
            {
                if (string.Equals(a合同条款招标范围_造价咨询内容, value, StringComparison.Ordinal)) return;
                a合同条款招标范围_造价咨询内容 = value;
                RaisePropertyChanged(nameof(合同条款招标范围_造价咨询内容));
            }
        }
        private string? a合同条款招标范围_项目策划内容;
        public string? 合同条款招标范围_项目策划内容
        {
            get => a合同条款招标范围_项目策划内容;
            set
            {
                if (string.Equals(a合同条款招标范围_项目策划内容, value, StringComparison.Ordinal)) return;
                a合同条款招标范围_项目策划内容 = value;
                RaisePropertyChanged(nameof(合同条款招标范围_项目策划内容));
            }
        }
        private string? a合同条款招标范围_项目管理内容;
        public string? 合同条款招标范围_项目管理内容
        {
            get => a合同条款招标范围_项目管理内容;
            set
            {
                if (string.Equals(a合同条款招标范围_项目管理内容, value, StringComparison.Ordinal)) return;
                a合同条款招标范围_项目管理内容 = value;
                RaisePropertyChanged(nameof(合同条款招标范围_项目管理内容));
            }
        }
        /// <summary>
        /// Same reference semantics as 合同条款招标范围. The setter stores the given instance, null is
        /// allowed, and two distinct lists with equal items still count as a change.
        /// </summary>
        private List<string>? a合同条款服务期限要求;
        public List<string>? 合同条款服务期限要求
        {
            get => a合同条款服务期限要求;
            set
            {
                // Returns early only when both sides are the same reference or both are null. Null
                // over an existing list stores null and notifies, leaving the old list untouched
                // for anyone still holding it.
                if (Equals(a合同条款服务期限要求, value)) return;
                a合同条款服务期限要求 = value;
                RaisePropertyChanged(nameof(合同条款服务期限要求));
            }
        }
        private string? a合同条款造价咨询服务期限开始日期;
        public string? 合同条款造价咨询服务期限开始日期
        {
            get => a合同条款造价咨询服务期限开始日期;
            set
            {
                if (string.Equals(a合同条款造价咨询服务期限开始日期, value, StringComparison.Ordinal)) return;
                a合同条款造价咨询服务期限开始日期 = value;
                RaisePropertyChanged(nameof(合同条款造价咨询服务期限开始日期));
            }
        }
        private string? a合同条款造价咨询服务期限截止日期;
        public string? 合同条款造价咨询服务期限截止日期
        {
            get => a合同条款造价咨询服务期限截止日期;
            set
            {
                // The cost-consulting end date follows the same rule as the other end dates. Any
                // text, including one earlier than its start date, is stored without complaint.
                if (string.Equals(a合同条款造价咨询服务期限截止日期, value, StringComparison.Ordinal)) return;
                a合同条款造价咨询服务期限截止日期 = value;
                RaisePropertyChanged(nameof(合同条款造价咨询服务期限截止日期));
            }
        }
        private string? a合同条款项目策划服务期限开始日期;
        public string? 合同条款项目策划服务期限开始日期
        {
            get => a合同条款项目策划服务期限开始日期;
            set
            {
                if (string.Equals(a合同条款项目策划服务期限开始日期, value, StringComparison.Ordinal)) return;
                a合同条款项目策划服务期限开始日期 = value;
                RaisePropertyChanged(nameof(合同条款项目策划服务期限开始日期));
            }
        }
        private string? a合同条款项目策划服务期限截止日期;
        public string? 合同条款项目策划服务期限截止日期
        {
            get => a合同条款项目策划服务期限截止日期;
            set
            {
                if (string.Equals(a合同条款项目策划服务期限截止日期, value, StringComparison.Ordinal)) return;
                a合同条款项目策划服务期限截止日期 = value;
                RaisePropertyChanged(nameof(合同条款项目策划服务期限截止日期));
            }
        }
        private string? a合同条款项目管理服务期限开始日期;
        public string? 合同条款项目管理服务期限开始日期
        {
            get => a合同条款项目管理服务期限开始日期;
            set
            {
                if (string.Equals(a合同条款项目管理服务期限开始日期, value, StringComparison.Ordinal)) return;
                a合同条款项目管理服务期限开始日期 = value;
                RaisePropertyChanged(nameof(合同条款项目管理服务期限开始日期));
            }
        }
        private string? a合同条款项目管理服务期限截止日期;
        public string? 合同条款项目管理服务期限截止日期
        {
            get => a合同条款项目管理服务期限截止日期;
            set
            {
                // This is the last of the per-service date pairs. None of the pairs is validated
                // against the overall service period in 全过程工程咨询服务期限开始日期 and 截止日期.
                if (string.Equals(a合同条款项目管理服务期限截止日期, value, StringComparison.Ordinal)) return;
                a合同条款项目管理服务期限截止日期 = value;
                RaisePropertyChanged(nameof(合同条款项目管理服务期限截止日期));
            }
        }
        private string? a合同订立地点;
        public string? 合同订立地点
        {
            get => a合同订立地点;
            set
            {
                if (string.Equals(a合同订立地点, value, StringComparison.Ordinal)) return;
                a合同订立地点 = value;
                RaisePropertyChanged(nameof(合同订立地点));
            }
        }
        private string? a合同订立时间;
        public string? 合同订立时间
        {
            get => a合同订立时间;
            set
            {
                // The signing time is free text like the dates, so any time format is accepted and
                // compared character by character.
                if (string.Equals(a合同订立时间, value, StringComparison.Ordinal)) return;
                a合同订立时间 = value;
                RaisePropertyChanged(nameof(合同订立时间));
            }
        }
        private string? a委托书日期;
        public string? 委托书日期
        {
            get => a委托书日期;
            set
            {
                if (string.Equals(a委托书日期, value, StringComparison.Ordinal)) return;
                a委托书日期 = value;
                RaisePropertyChanged(nameof(委托书日期));
            }
        }
        private string? a委托人传真;
        public string? 委托人传真
        {
            get => a委托人传真;
            set
            {
                if (string.Equals(a委托人传真, value, StringComparison.Ordinal)) return;
                a委托人传真 = value;
                RaisePropertyChanged(nameof(委托人传真));
            }
        }
        private string? a委托人住所;
        public string? 委托人住所
        {
            get => a委托人住所;
            set
            {
                if (string.Equals(a委托人住所, value, StringComparison.Ordinal)) return;
                a委托人住所 = value;
                RaisePropertyChanged(nameof(委托人住所));
            }
        }
        private string? a委托人名称;
        public string? 委托人名称
        {
            get => a委托人名称;
            set
            {
                // 委托人名称 and 委托单位 are separate stored strings. Setting one does not copy to or
                // notify the other, so they can disagree.
                if (string.Equals(a委托人名称, value, StringComparison.Ordinal)) return;
                a委托人名称 = value;
                RaisePropertyChanged(nameof(委托人名称));
            }
        }
        private string? a委托人开户银行;
        public string? 委托人开户银行
        {
            get => a委托人开户银行;
            set
            {
                if (string.Equals(a委托人开户银行, value, StringComparison.Ordinal)) return;
                a委托人开户银行 = value;
                RaisePropertyChanged(nameof(委托人开户银行));
            }
        }
        private string? a委托人法定代表人姓名;
        public string? 委托人法定代表人姓名
        {
            get => a委托人法定代表人姓名;
            set
            {
                if (string.Equals(a委托人法定代表人姓名, value, StringComparison.Ordinal)) return;
                a委托人法定代表人姓名 = value;
                RaisePropertyChanged(nameof(委托人法定代表人姓名));
            }
        }
        private string? a委托人电话;
        public string? 委托人电话
        {
            get => a委托人电话;
            set
            {
                if (string.Equals(a委托人电话, value, StringComparison.Ordinal)) return;
                a委托人电话 = value;
                RaisePropertyChanged(nameof(委托人电话));
            }
        }
        private string? a委托人账号;
        public string? 委托人账号
        {
            get => a委托人账号;
            set
            {
                if (string.Equals(a委托人账号, value, StringComparison.Ordinal)) return;
                a委托人账号 = value;
                RaisePropertyChanged(nameof(委托人账号));
            }
        }
        private string? a委托人邮政编码;
        public string? 委托人邮政编码
        {
            get => a委托人邮政编码;
            set
            {
                // As with the trustee postal code, the value is kept as text, so leading zeros
                // survive and no length or digit check is made.
                if (string.Equals(a委托人邮政编码, value, StringComparison.Ordinal)) return;
                a委托人邮政编码 = value;
                RaisePropertyChanged(nameof(委托人邮政编码));
            }
        }
        private string? a委托单位;
        public string? 委托单位
        {
            get => a委托单位;
            set
            {
                if (string.Equals(a委托单位, value, StringComparison.Ordinal)) return;
                a委托单位 = value;
                RaisePropertyChanged(nameof(委托单位));
            }
        }
        private string? a委托单位法定代表人;
        public string? 委托单位法定代表人
        {
            get => a委托单位法定代表人;
            set
            {
                // Independent of 委托人法定代表人姓名. Changing one never touches the other.
                if (string.Equals(a委托单位法定代表人, value, StringComparison.Ordinal)) return;
                a委托单位法定代表人 = value;
                RaisePropertyChanged(nameof(委托单位法定代表人));
            }
        }
        private string? a封面日期;
        public string? 封面日期
        {
            get => a封面日期;
            set
            {
                // The cover date is another unparsed string. Its relation to 委托书日期 or 合同订立时间 is
                // not checked here.
                if (string.Equals(a封面日期, value, StringComparison.Ordinal)) return;
                a封面日期 = value;
                RaisePropertyChanged(nameof(封面日期));
            }
        }
        private string? a工程监理酬金内容;
        public string? 工程监理酬金内容
        {
            get => a工程监理酬金内容;
            set
            {
                if (string.Equals(a工程监理酬金内容, value, StringComparison.Ordinal)) return;
                a工程监理酬金内容 = value;
                RaisePropertyChanged(nameof(工程监理酬金内容));
            }
        }
        private string? a工程规模;
        public string? 工程规模
        {
            get => a工程规模;
            set
            {
                // Scale is stored as written, units included if the caller puts them in the text.
                // There is no numeric form, so comparisons elsewhere must parse it.
                if (string.Equals(a工程规模, value, StringComparison.Ordinal)) return;
                a工程规模 = value;
                RaisePropertyChanged(nameof(工程规模));
            }
        }
        private string? a工程设计负责人姓名;
        public string? 工程设计负责人姓名
        {
            get => a工程设计负责人姓名;
            set
            {
                if (string.Equals(a工程设计负责人姓名, value, StringComparison.Ordinal)) return;
                a工程设计负责人姓名 = value;
                RaisePropertyChanged(nameof(工程设计负责人姓名));
            }
        }
        private string? a工程设计负责人注册证书号;
        public string? 工程设计负责人注册证书号
        {
            get => a工程设计负责人注册证书号;
            set
            {
                // Certificate numbers are compared ordinally: a lowercase letter where uppercase
                // was stored counts as a change and is saved as typed.
                if (string.Equals(a工程设计负责人注册证书号, value, StringComparison.Ordinal)) return;
                a工程设计负责人注册证书号 = value;
                RaisePropertyChanged(nameof(工程设计负责人注册证书号));
            }
        }
        private string? a工程设计负责人身份证号码;
        public string? 工程设计负责人身份证号码
        {
            get => a工程设计负责人身份证号码;
            set
            {
                // ID numbers stay strings, so a trailing letter or leading zeros are kept exactly.
                // Ordinal comparison treats a case change in that letter as new text.
                if (string.Equals(a工程设计负责人身份证号码, value, StringComparison.Ordinal)) return;
                a工程设计负责人身份证号码 = value;
                RaisePropertyChanged(nameof(工程设计负责人身份证号码));
            }
        }
        private string? a工程设计酬金内容;
        public string? 工程设计酬金内容
        {
            get => a工程设计酬金内容;
            set
            {
                if (string.Equals(a工程设计酬金内容, value, StringComparison.Ordinal)) return;
                a工程设计酬金内容 = value;
                RaisePropertyChanged(nameof(工程设计酬金内容));
            }
        }
        private string? a建设地点;
        public string? 建设地点
        {
            get => a建设地点;
            set
            {
                if (string.Equals(a建设地点, value, StringComparison.Ordinal)) return;
                a建设地点 = value;
                RaisePropertyChanged(nameof(建设地点));
            }
        }
        private string? a总监理工程师姓名;
        public string? 总监理工程师姓名
        {
            get => a总监理工程师姓名;
            set
            {
                if (string.Equals(a总监理工程师姓名, value, StringComparison.Ordinal)) return;
                a总监理工程师姓名 = value;
                RaisePropertyChanged(nameof(总监理工程师姓名));
            }
        }
        private string? a总监理工程师注册证书号;
        public string? 总监理工程师注册证书号
        {
            get => a总监理工程师注册证书号;
            set
            {
                if (string.Equals(a总监理工程师注册证书号, value, StringComparison.Ordinal)) return;
                a总监理工程师注册证书号 = value;
                RaisePropertyChanged(nameof(总监理工程师注册证书号));
            }
        }
        private string? a总监理工程师身份证号;
        public string? 总监理工程师身份证号
        {
            get => a总监理工程师身份证号;
            set
            {
                if (string.Equals(a总监理工程师身份证号, value, StringComparison.Ordinal)) return;
                // This property name ends in 身份证号, while the other leads end in 身份证号码. nameof
                // passes exactly this spelling, so bindings must use it as written.
                a总监理工程师身份证号 = value;
                RaisePropertyChanged(nameof(总监理工程师身份证号));
            }
        }
        private string? a总费率;
        public string? 总费率
        {
            get => a总费率;
            set
            {
                if (string.Equals(a总费率, value, StringComparison.Ordinal)) return;
                // A rate held as text: "5%" and "0.05" are both accepted and compare unequal.
                // Nothing converts between forms.
                a总费率 = value;
                RaisePropertyChanged(nameof(总费率));
            }
        }
        private List<string>? a技术要求;
        public List<string>? 技术要求
        {
            get => a技术要求;
            set
            {
                // A list property with reference equality, like the others. Replacing it with a
                // fresh list of the same requirements still notifies once.
                if (Equals(a技术要求, value)) return;
                a技术要求 = value;
                RaisePropertyChanged(nameof(技术要求));
            }
        }
        private string? a投标总报价组成备注;
        public string? 投标总报价组成备注
        {
            get => a投标总报价组成备注;
            set
            {
                // The remark and the agreed-content text for the bid-price breakdown are separate
                // fields, each notified on its own when its text changes.
                if (string.Equals(a投标总报价组成备注, value, StringComparison.Ordinal)) return;
                a投标总报价组成备注 = value;
                RaisePropertyChanged(nameof(投标总报价组成备注));
            }
        }
        private string? a投标总报价组成约定内容;
        public string? 投标总报价组成约定内容
        {
            get => a投标总报价组成约定内容;
            set
            {
                if (string.Equals(a投标总报价组成约定内容, value, StringComparison.Ordinal)) return;
                a投标总报价组成约定内容 = value;
                RaisePropertyChanged(nameof(投标总报价组成约定内容));
            }
        }
        private string? a投标有效期;
        public string? 投标有效期
        {
            get => a投标有效期;
            set
            {
                // The validity period is text, so a value such as "90" and one with a unit
                // appended are different strings, and both are accepted.
                if (string.Equals(a投标有效期, value, StringComparison.Ordinal)) return;
                a投标有效期 = value;
                RaisePropertyChanged(nameof(投标有效期));
            }
        }
        private string? a招标人名称;
        public string? 招标人名称
        {
            get => a招标人名称;
            set
            {
                if (string.Equals(a招标人名称, value, StringComparison.Ordinal)) return;
                a招标人名称 = value;
                RaisePropertyChanged(nameof(招标人名称));
            }
        }
        private string? a招标代理负责人姓名;
        public string? 招标代理负责人姓名
        {
            get => a招标代理负责人姓名;
            set
            {
                if (string.Equals(a招标代理负责人姓名, value, StringComparison.Ordinal)) return;
                a招标代理负责人姓名 = value;
                RaisePropertyChanged(nameof(招标代理负责人姓名));
            }
        }
        private string? a招标代理负责人注册证书号;
        public string? 招标代理负责人注册证书号
        {
            get => a招标代理负责人注册证书号;
            set
            {
                if (string.Equals(a招标代理负责人注册证书号, value, StringComparison.Ordinal)) return;
                a招标代理负责人注册证书号 = value;
                RaisePropertyChanged(nameof(招标代理负责人注册证书号));
            }
        }
        private string? a招标代理负责人身份证号码;
        public string? 招标代理负责人身份证号码
        {
            get => a招标代理负责人身份证号码;
            set
            {
                if (string.Equals(a招标代理负责人身份证号码, value, StringComparison.Ordinal)) return;
                a招标代理负责人身份证号码 = value;
                RaisePropertyChanged(nameof(招标代理负责人身份证号码));
            }
        }
        private string? a招标代理酬金内容;
        public string? 招标代理酬金内容
        {
            get => a招标代理酬金内容;
            set
            {
                if (string.Equals(a招标代理酬金内容, value, StringComparison.Ordinal)) return;
                a招标代理酬金内容 = value;
                RaisePropertyChanged(nameof(招标代理酬金内容));
            }
        }
        private string? a相应统筹酬金;
        public string? 相应统筹酬金
        {
            get => a相应统筹酬金;
            set
            {
                // The amount here and the type list below are not coupled. Setting the list leaves
                // this text unchanged, and clearing this text leaves the list in place.
                if (string.Equals(a相应统筹酬金, value, StringComparison.Ordinal)) return;
                a相应统筹酬金 = value;
                RaisePropertyChanged(nameof(相应统筹酬金));
            }
        }
        private List<string>? a相应统筹酬金类型;
        public List<string>? 相应统筹酬金类型
        {
            get => a相应统筹酬金类型;
            set
            {
                // Assigning the same list instance again returns early even if its items were
                // edited meanwhile, so listeners learn of in-place edits only through a new
                // instance.
                if (Equals(a相应统筹酬金类型, value)) return;
                a相应统筹酬金类型 = value;
                RaisePropertyChanged(nameof(相应统筹酬金类型));
            }
        }
        private string? a签约酬金;
        public string? 签约酬金
        {
            get => a签约酬金;
            set
            {
                // The contract amount is text and is not linked to 取费基价 or 总费率. No total is
                // derived from them, so each must be set directly.
                if (string.Equals(a签约酬金, value, StringComparison.Ordinal)) return;
                a签约酬金 = value;
                RaisePropertyChanged(nameof(签约酬金));
            }
        }
        private string? a设置最高投标限价;
        public string? 设置最高投标限价
        {
            get => a设置最高投标限价;
            set
            {
                // Held as a string rather than bool, so any value is accepted. Listeners receive
                // only the property name through RaisePropertyChanged and must read this getter to
                // learn what was stored.
                if (string.Equals(a设置最高投标限价, value, StringComparison.Ordinal)) return;
                a设置最高投标限价 = value;
                RaisePropertyChanged(nameof(设置最高投标限价));
            }
        }
        private string? a评标办法;
        public string? 评标办法
        {
            get => a评标办法;
            set
            {
                if (string.Equals(a评标办法, value, StringComparison.Ordinal)) return;
                a评标办法 = value;
                RaisePropertyChanged(nameof(评标办法));
            }
        }
        private string? a评标办法类型;
        public string? 评标办法类型
        {
            get => a评标办法类型;
            set
            {
                // 评标办法 and 评标办法类型 are stored separately. Changing the type does not reset or
                // notify the method text, so the two can disagree after either setter runs.
                if (string.Equals(a评标办法类型, value, StringComparison.Ordinal)) return;
                a评标办法类型 = value;
                RaisePropertyChanged(nameof(评标办法类型));
            }
        }
        private string? a造价咨询负责人姓名;
        public string? 造价咨询负责人姓名
        {
            get => a造价咨询负责人姓名;
            set
            {
                if (string.Equals(a造价咨询负责人姓名, value, StringComparison.Ordinal)) return;
                a造价咨询负责人姓名 = value;
                RaisePropertyChanged(nameof(造价咨询负责人姓名));
            }
        }
        private string? a造价咨询负责人注册证书号;
        public string? 造价咨询负责人注册证书号
        {
            get => a造价咨询负责人注册证书号;
            set
            {
                if (string.Equals(a造价咨询负责人注册证书号, value, StringComparison.Ordinal)) return;
                a造价咨询负责人注册证书号 = value;
                RaisePropertyChanged(nameof(造价咨询负责人注册证书号));
            }
        }
        private string? a造价咨询负责人身份证号码;
        public string? 造价咨询负责人身份证号码
        {
            get => a造价咨询负责人身份证号码;
            set
            {
                if (string.Equals(a造价咨询负责人身份证号码, value, StringComparison.Ordinal)) return;
                a造价咨询负责人身份证号码 = value;
                RaisePropertyChanged(nameof(造价咨询负责人身份证号码));
            }
        }
        private string? a造价咨询酬金内容;
        public string? 造价咨询酬金内容
        {
            get => a造价咨询酬金内容;
            set
            {
                if (string.Equals(a造价咨询酬金内容, value, StringComparison.Ordinal)) return;
                a造价咨询酬金内容 = value;
                RaisePropertyChanged(nameof(造价咨询酬金内容));
            }
        }
        private string? a项目名称;
        public string? 项目名称
        {
            get => a项目名称;
            set
            {
                // The project name is stored as given with no trimming. "Name" and " Name" count
                // as different values and both are notified.
                if (string.Equals(a项目名称, value, StringComparison.Ordinal)) return;
                a项目名称 = value;
                RaisePropertyChanged(nameof(项目名称));
            }
        }
        /// <summary>
        /// Holds the caller's list reference for the team members. Entries are plain strings, so
        /// the list carries no structure beyond its order.
        /// </summary>
        private List<string>? a项目团队主要成员;
        public List<string>? 项目团队主要成员
        {
            get => a项目团队主要成员;
            set
            {
                // A replacement list containing the same members in the same order still differs
                // by reference and notifies. Null over null returns early.
                if (Equals(a项目团队主要成员, value)) return;
                a项目团队主要成员 = value;
                RaisePropertyChanged(nameof(项目团队主要成员));
            }
        }
        private string? a项目总负责人姓名;
        public string? 项目总负责人姓名
        {
            get => a项目总负责人姓名;
            set
            {
                if (string.Equals(a项目总负责人姓名, value, StringComparison.Ordinal)) return;
                a项目总负责人姓名 = value;
                RaisePropertyChanged(nameof(项目总负责人姓名));
            }
        }
        private string? a项目总负责人注册证书号;
        public string? 项目总负责人注册证书号
        {
            get => a项目总负责人注册证书号;
            set
            {
                if (string.Equals(a项目总负责人注册证书号, value, StringComparison.Ordinal)) return;
                a项目总负责人注册证书号 = value;
                RaisePropertyChanged(nameof(项目总负责人注册证书号));
            }
        }
        private string? a项目总负责人身份证号码;
        public string? 项目总负责人身份证号码
        {
            get => a项目总负责人身份证号码;
            set
            {
                if (string.Equals(a项目总负责人身份证号码, value, StringComparison.Ordinal)) return;
                a项目总负责人身份证号码 = value;
                RaisePropertyChanged(nameof(项目总负责人身份证号码));
            }
        }
        private string? a项目投资估算额;
        public string? 项目投资估算额
        {
            get => a项目投资估算额;
            set
            {
                // The investment estimate is text. "1000" and "1,000" are both stored as written
                // and compare unequal, so an edit that only adds separators still notifies.
                if (string.Equals(a项目投资估算额, value, StringComparison.Ordinal)) return;
                a项目投资估算额 = value;
                RaisePropertyChanged(nameof(项目投资估算额));
            }
        }
        private string? a项目策划负责人姓名;
        public string? 项目策划负责人姓名
        {
            get => a项目策划负责人姓名;
            set
            {
                if (string.Equals(a项目策划负责人姓名, value, StringComparison.Ordinal)) return;
                a项目策划负责人姓名 = value;
                RaisePropertyChanged(nameof(项目策划负责人姓名));
            }
        }
        private string? a项目策划负责人注册证号;
        public string? 项目策划负责人注册证号
        {
            get => a项目策划负责人注册证号;
            set
            {
                // This name uses 注册证号, while the other leads use 注册证书号. nameof passes this
                // spelling, and anything keyed on property names must match it.
                if (string.Equals(a项目策划负责人注册证号, value, StringComparison.Ordinal)) return;
                a项目策划负责人注册证号 = value;
                RaisePropertyChanged(nameof(项目策划负责人注册证号));
            }
        }
        private string? a项目策划负责人身份证号码;
        public string? 项目策划负责人身份证号码
        {
            get => a项目策划负责人身份证号码;
            set
            {
                if (string.Equals(a项目策划负责人身份证号码, value, StringComparison.Ordinal)) return;
                a项目策划负责人身份证号码 = value;
                RaisePropertyChanged(nameof(项目策划负责人身份证号码));
            }
        }
        private string? a项目策划酬金内容;
        public string? 项目策划酬金内容
        {
            get => a项目策划酬金内容;
            set
            {
                if (string.Equals(a项目策划酬金内容, value, StringComparison.Ordinal)) return;
                a项目策划酬金内容 = value;
                RaisePropertyChanged(nameof(项目策划酬金内容));
            }
        }
        private string? a项目管理负责人姓名;
        public string? 项目管理负责人姓名
        {
            get => a项目管理负责人姓名;
            set
            {
                if (string.Equals(a项目管理负责人姓名, value, StringComparison.Ordinal)) return;
                a项目管理负责人姓名 = value;
                RaisePropertyChanged(nameof(项目管理负责人姓名));
            }
        }
        private string? a项目管理负责人注册证书号;
        public string? 项目管理负责人注册证书号
        {
            get => a项目管理负责人注册证书号;
            set
            {
                if (string.Equals(a项目管理负责人注册证书号, value, StringComparison.Ordinal)) return;
                a项目管理负责人注册证书号 = value;
                RaisePropertyChanged(nameof(项目管理负责人注册证书号));
            }
        }
        private string? a项目管理负责人身份证号码;
        public string? 项目管理负责人身份证号码
        {
            get => a项目管理负责人身份证号码;
            set
            {
                if (string.Equals(a项目管理负责人身份证号码, value, StringComparison.Ordinal)) return;
                a项目管理负责人身份证号码 = value;
                RaisePropertyChanged(nameof(项目管理负责人身份证号码));
            }
        }
        private string? a项目管理酬金内容;
        public string? 项目管理酬金内容
        {
            get => a项目管理酬金内容;
            set
            {
                // The last setter follows the same compare, store and notify order as every other
                // property here. Null clears the field and notifies once, unless it was already
                // null.
                if (string.Equals(a项目管理酬金内容, value, StringComparison.Ordinal)) return;
                a项目管理酬金内容 = value;
                RaisePropertyChanged(nameof(项目管理酬金内容));
            }
        }
    }
}
