/*
 * Defines one row of the average-calculation rule table: a score range given by 下区间 and 上区间, and
 * how many top and bottom scores to drop within it, all stored as text. The text is checked by the
 * declared attributes and by a cross-bound rule in ValidateExpr. The caller marks each row's place
 * through 第一条 and CanDelete, and 中间条目, 最后一条 and 非最后一条 are derived from those two flags.
 * SumErrorCount totals the errors that count for a row, depending on whether it is the last one.
 */
using System;
using System.Collections.Generic;
using DALMELIO.Framework;

namespace DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB;

/// <summary>
/// 平均值计算规则设置项
/// </summary>
public class RuleSetting2 : NotifyModel
{
    private string? a下区间;
    [Required]
    [Compare(GreaterEqual = 0)]
    [IntegerNum(IntegerPart = 5)]
    [AlsoValidateFor(nameof(上区间))]
    public string? 下区间
    {
        get => a下区间;
        set
        {
            if (string.Equals(a下区间, value, StringComparison.Ordinal)) return;
            a下区间 = value;
            RaisePropertyChanged(nameof(下区间));
        }
    }

    private string? a上区间;
    [Required]
    [Compare(GreaterEqual = 0)]
    [IntegerNum(IntegerPart = 5)]
    [AlsoValidateFor(nameof(下区间))]
    public string? 上区间
    {
        get => a上区间;
        set
        {
            if (string.Equals(a上区间, value, StringComparison.Ordinal)) return;
            a上区间 = value;
            RaisePropertyChanged(nameof(上区间));
        }
    }
    private string? a去掉最高数目;
    [Required]
    [Compare(GreaterEqual = 0)]
    [IntegerNum(IntegerPart = 5)]
    public string? 去掉最高数目
    {
        get => a去掉最高数目;
        set
        {
            if (string.Equals(a去掉最高数目, value, StringComparison.Ordinal)) return;
            a去掉最高数目 = value;
            RaisePropertyChanged(nameof(去掉最高数目));
        }
    }
    private string? a去掉最低数目;
    [Required]
    [Compare(GreaterEqual = 0)]
    [IntegerNum(IntegerPart = 5)]
    public string? 去掉最低数目
    {
        get => a去掉最低数目;
        set
        {
            if (string.Equals(a去掉最低数目, value, StringComparison.Ordinal)) return;
            a去掉最低数目 = value;
            RaisePropertyChanged(nameof(去掉最低数目));
        }
    }
    private bool a第一条;
    // 区间编辑索引0
    public bool 第一条
    {
        get => a第一条;
        set
        {
            if (a第一条 == value) return;
            a第一条 = value;
            RaisePropertyChanged(nameof(最后一条));
            RaisePropertyChanged(nameof(非最后一条));
            RaisePropertyChanged(nameof(第一条));
        }
    }

    // 区间编辑的中间条目
    public bool 中间条目 => CanDelete;

    /// <summary>
    /// 是区间编辑的最后一条
    /// </summary>
    public bool 最后一条
    {
        get
        {
            // Derived, not stored: a row is last only when it is neither deletable nor first. For
            // example, 第一条 false with CanDelete false gives true, and either flag true gives
            // false.
            return !CanDelete && !第一条;
        }
    }
    /// <summary>
    /// 不是区间编辑的最后一条
    /// </summary>
    public bool 非最后一条 => !最后一条;

    private bool a可删除;
    public bool CanDelete
    {
        get => a可删除;
        set
        {
            // CanDelete also feeds 中间条目, 最后一条 and 非最后一条, so all three are renotified whenever it
            // changes.
            if (a可删除 == value) return;
            a可删除 = value;
            RaisePropertyChanged(nameof(中间条目));
            RaisePropertyChanged(nameof(最后一条));
            RaisePropertyChanged(nameof(非最后一条));
            RaisePropertyChanged(nameof(CanDelete));
        }
    }
    protected override string? ValidateExpr(string? columnName)
    {
        // The range check is reported only under 上区间 and compares the integer conversions of both
        // bounds. Equal bounds fail: 下区间 10 with 上区间 10 returns the message, while 上区间 11 passes.
        if (columnName == nameof(上区间) && 下区间.ToSafeInt() >= 上区间.ToSafeInt())
        {
            return "必须大于下区间";
        }

        return string.Empty;
    }
    public int SumErrorCount(bool isLast)
    {
        var list = new List<string?>() { nameof(去掉最高数目), nameof(去掉最低数目) };
        // A last row counts errors on 下区间 instead of 上区间, so its upper bound is left out,
        // including the cross-bound check. Every other row counts 上区间 and leaves 下区间 out.
        list.Add(isLast ? nameof(下区间) : nameof(上区间));
        return base.SumValidateErrors(list);
    }
}
