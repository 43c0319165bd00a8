/*
 * Holds the evaluation process settings edited under the evaluation standard: scoring methods, the
 * summary method, the calculation rule, benchmark price options, deduction values, and two lists
 * of range rules for dropping top and bottom scores. Every property is a plain stored value. Each
 * setter compares first and raises PropertyChanged for its own name only, so no property updates
 * another and the order of assignments does not matter. Text fields compare ordinally, bools by
 * value and the two lists by Equals.
 */
using System;
using System.Collections.ObjectModel;
using DALMELIO.Framework;

namespace DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB;

/// <summary>
/// 评标标准设置中的评标过程信息，评审过程相关控制字段
/// </summary>
public class EvaluationSettingInfo : NotifyModel
{
    /// <summary>
    /// 评审步骤评分方式
    /// </summary>
    private string? a评审步骤评分方式;
    /// <summary>
    /// Choice values are kept as raw text, and an exact ordinal match with the current value
    /// suppresses notification. Re-selecting the same option raises nothing, while a value
    /// differing only in case or spacing counts as a change.
    /// </summary>
    public string? 评审步骤评分方式
    {
        get => a评审步骤评分方式;
        set
        {
            if (string.Equals(a评审步骤评分方式, value, StringComparison.Ordinal)) return;
            a评审步骤评分方式 = value;
            RaisePropertyChanged(nameof(评审步骤评分方式));
        }
    }
    /// <summary>
    /// 技术标评审方式
    /// </summary>
    private string? a技术标评审方式;
    public string? 技术标评审方式
    {
        get => a技术标评审方式;
        set
        {
            if (string.Equals(a技术标评审方式, value, StringComparison.Ordinal)) return;
            a技术标评审方式 = value;
            RaisePropertyChanged(nameof(技术标评审方式));
        }
    }
    /// <summary>
    /// 是否需要报价打分评审
    /// </summary>
    private string? a有无报价打分评审;
    public string? 有无报价打分评审
    {
        get => a有无报价打分评审;
        set
        {
            if (string.Equals(a有无报价打分评审, value, StringComparison.Ordinal)) return;
            a有无报价打分评审 = value;
            RaisePropertyChanged(nameof(有无报价打分评审));
        }
    }
    /// <summary>
    /// 最终打分汇总方式
    /// </summary>
    private string? a打分汇总方式;
    public string? 打分汇总方式
    {
        get => a打分汇总方式;
        set
        {
            if (string.Equals(a打分汇总方式, value, StringComparison.Ordinal)) return;
            a打分汇总方式 = value;
            RaisePropertyChanged(nameof(打分汇总方式));
        }
    }
    /// <summary>
    /// 计算规则
    /// </summary>
    private string? a计算规则;
    public string? 计算规则
    {
        get => a计算规则;
        set
        {
            if (string.Equals(a计算规则, value, StringComparison.Ordinal)) return;
            a计算规则 = value;
            RaisePropertyChanged(nameof(计算规则));
        }
    }
    /// <summary>
    /// 计算规则为其他时的附加内容
    /// </summary>
    private string? a其他规则内容;
    /// <summary>
    /// 其他规则内容 is stored independently of 计算规则: changing 计算规则 here neither clears nor revalidates
    /// this text.
    /// </summary>
    public string? 其他规则内容
    {
        get => a其他规则内容;
        set
        {
            if (string.Equals(a其他规则内容, value, StringComparison.Ordinal)) return;
            a其他规则内容 = value;
            RaisePropertyChanged(nameof(其他规则内容));
        }
    }

    /// <summary>
    /// 基准价计算方法
    /// </summary>
    private string? a基准价计算方法;
    public string? 基准价计算方法
    {
        get => a基准价计算方法;
        set
        {
            if (string.Equals(a基准价计算方法, value, StringComparison.Ordinal)) return;
            a基准价计算方法 = value;
            RaisePropertyChanged(nameof(基准价计算方法));
        }
    }
    /// <summary>
    /// 计算价下浮率
    /// </summary>
    private string? a计算价下浮率;
    /// <summary>
    /// Rates, weights and deductions are held as strings with no validation attributes in this
    /// class. Equality is textual, so replacing "5" with "5.0" raises a change even though both
    /// read as the same number.
    /// </summary>
    public string? 计算价下浮率
    {
        get => a计算价下浮率;
        set
        {
            if (string.Equals(a计算价下浮率, value, StringComparison.Ordinal)) return;
            a计算价下浮率 = value;
            RaisePropertyChanged(nameof(计算价下浮率));
        }
    }
    /// <summary>
    /// 计算价权重
    /// </summary>
    private string? a计算价权重;
    public string? 计算价权重
    {
        get => a计算价权重;
        set
        {
            if (string.Equals(a计算价权重, value, StringComparison.Ordinal)) return;
            a计算价权重 = value;
            RaisePropertyChanged(nameof(计算价权重));
        }
    }
    /// <summary>
    /// 上浮扣分
    /// </summary>
    private string? a上浮扣分;
    public string? 上浮扣分
    {
        get => a上浮扣分;
        set
        {
            if (string.Equals(a上浮扣分, value, StringComparison.Ordinal)) return;
            a上浮扣分 = value;
            RaisePropertyChanged(nameof(上浮扣分));
        }
    }
    /// <summary>
    /// 下浮扣分
    /// </summary>
    private string? a下浮扣分;
    public string? 下浮扣分
    {
        get => a下浮扣分;
        set
        {
            if (string.Equals(a下浮扣分, value, StringComparison.Ordinal)) return;
            a下浮扣分 = value;
            RaisePropertyChanged(nameof(下浮扣分));
        }
    }
    /// <summary>
    /// 基准价计算方法一
    /// </summary>
    private bool a基准价方法一;
    /// <summary>
    /// The three benchmark price method flags are independent, and each setter notifies only its
    /// own property. Setting 基准价方法二 to true leaves 基准价方法一 and 基准价方法三 as they were.
    /// </summary>
    public bool 基准价方法一
    {
        get => a基准价方法一;
        set
        {
            if (a基准价方法一 == value) return;
            a基准价方法一 = value;
            RaisePropertyChanged(nameof(基准价方法一));
        }
    }
    /// <summary>
    /// 基准价计算方法二
    /// </summary>
    private bool a基准价方法二;
    public bool 基准价方法二
    {
        get => a基准价方法二;
        set
        {
            if (a基准价方法二 == value) return;
            a基准价方法二 = value;
            RaisePropertyChanged(nameof(基准价方法二));
        }
    }
    /// <summary>
    /// 基准价计算方法三
    /// </summary>
    private bool a基准价方法三;
    public bool 基准价方法三
    {
        get => a基准价方法三;
        set
        {
            if (a基准价方法三 == value) return;
            a基准价方法三 = value;
            RaisePropertyChanged(nameof(基准价方法三));
        }
    }
    /// <summary>
    /// 评标价得分方式
    /// </summary>
    private string? a评标价得分方式;
    public string? 评标价得分方式
    {
        get => a评标价得分方式;
        set
        {
            if (string.Equals(a评标价得分方式, value, StringComparison.Ordinal)) return;
            a评标价得分方式 = value;
            RaisePropertyChanged(nameof(评标价得分方式));
        }
    }
    /// <summary>
    /// 评标价得分方式二上浮扣分
    /// </summary>
    private string? a评标价得分方式二上浮扣分;
    /// <summary>
    /// The 方式二 deduction texts are separate fields from 上浮扣分 and 下浮扣分; no setter copies values
    /// between the two pairs.
    /// </summary>
    public string? 评标价得分方式二上浮扣分
    {
        get => a评标价得分方式二上浮扣分;
        set
        {
            if (string.Equals(a评标价得分方式二上浮扣分, value, StringComparison.Ordinal)) return;
            a评标价得分方式二上浮扣分 = value;
            RaisePropertyChanged(nameof(评标价得分方式二上浮扣分));
        }
    }
    /// <summary>
    /// 评标价得分方式二下浮扣分
    /// </summary>
    private string? a评标价得分方式二下浮扣分;
    public string? 评标价得分方式二下浮扣分
    {
        get => a评标价得分方式二下浮扣分;
        set
        {
            if (string.Equals(a评标价得分方式二下浮扣分, value, StringComparison.Ordinal)) return;
            a评标价得分方式二下浮扣分 = value;
            RaisePropertyChanged(nameof(评标价得分方式二下浮扣分));
        }
    }
    /// <summary>
    /// 评委打分汇总规则设置
    /// </summary>
    private ObservableCollection<RuleSetting>? a评委打分汇总规则设置;
    /// <summary>
    /// Equals on an ObservableCollection compares references, so only assigning a different list
    /// instance notifies. Adding, removing or editing RuleSetting rows raises no 评委打分汇总规则设置 change
    /// on this object.
    /// </summary>
    public ObservableCollection<RuleSetting>? 评委打分汇总规则设置
    {
        get => a评委打分汇总规则设置;
        set
        {
            if (Equals(a评委打分汇总规则设置, value)) return;
            a评委打分汇总规则设置 = value;
            RaisePropertyChanged(nameof(评委打分汇总规则设置));
        }
    }
    /// <summary>
    /// 平均值计算规则设置
    /// </summary>
    private ObservableCollection<RuleSetting2>? a平均值计算规则设置;
    /// <summary>
    /// Holds RuleSetting2 rows, which differ from RuleSetting only in their IntegerNum settings.
    /// The same reference-only notification applies, and the list stays null until it is assigned.
    /// </summary>
    public ObservableCollection<RuleSetting2>? 平均值计算规则设置
    {
        get => a平均值计算规则设置;
        set
        {
            if (Equals(a平均值计算规则设置, value)) return;
            a平均值计算规则设置 = value;
            RaisePropertyChanged(nameof(平均值计算规则设置));
        }
    }
}
