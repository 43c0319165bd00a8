/*
 * Holds one editable price row for data binding and checks its values. Every setter ignores a
 * value equal to the current one; otherwise it raises a change event under the property's own
 * name. ValidateExpr adds checks that depend on other fields, and OnPropertyChanged empties the
 * score when the scoring flag changes after GCache.IsInit is set.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using DALMELIO.Framework;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB
{
	public class PriceItem : NotifyDataRow
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string priceId;
		 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string priceName;
		 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool priceNameEditable = true;
		 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string priceMode;
		 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private ObservableCollection<string> priceModeList;
		 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string priceModeNote;
		 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool joinsScoring;
		 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string score;
		 
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private bool rowDelete = true;
		/// <summary>
		/// Strings compare ordinally, so a value that differs only in case still counts as a
		/// change. The name passed to RaisePropertyChanged must match the property name exactly.
		/// </summary>
		public string 报价ID
		{
			get => priceId;
			set
			{
				if (string.Equals(priceId, value, StringComparison.Ordinal)) return;
				priceId = value;
				RaisePropertyChanged("报价ID");
			}
		}

		[MaxLength(20)]
		[Required]
		public string 报价名称
		{
			get => priceName;
			set
			{
				if (string.Equals(priceName, value, StringComparison.Ordinal)) return;
				priceName = value;
				RaisePropertyChanged("报价名称");
			}
		}

		public bool 报价名称可编辑
		{
			get => priceNameEditable;
			set
			{
				if (priceNameEditable == value) return;
				priceNameEditable = value;
				RaisePropertyChanged("报价名称可编辑");
			}
		}

		 [Required]
		[AlsoValidateFor("报价方式说明")]
		public string 报价方式
		{
			get => priceMode;
			set
			{
				if (string.Equals(priceMode, value, StringComparison.Ordinal)) return;
				priceMode = value;
				RaisePropertyChanged("报价方式");
			}
		}

		public ObservableCollection<string> 报价方式列表
		{
			get => priceModeList;
			set
			{
				if (object.Equals(priceModeList, value)) return;
				priceModeList = value;
				RaisePropertyChanged("报价方式列表");
			}
		}

		[MaxLength(500)]
		public string 报价方式说明
		{
			get => priceModeNote;
			set
			{
				if (string.Equals(priceModeNote, value, StringComparison.Ordinal)) return;
				priceModeNote = value;
				RaisePropertyChanged("报价方式说明");
			}
		}

		 [AlsoValidateFor("分值") ]
		public bool 是否参与评分计算
		{
			get => joinsScoring;
			set
			{
				if (joinsScoring == value) return;
				joinsScoring = value;
				RaisePropertyChanged("是否参与评分计算");
			}
		}

		public string 分值
		{
			get => score;
			set
			{
				if (string.Equals(score, value, StringComparison.Ordinal)) return;
				score = value;
				RaisePropertyChanged("分值");
			}
		}

		public bool RowDelete
		{
			get => rowDelete;
			set
			{
				if (rowDelete == value) return;
				rowDelete = value;
				RaisePropertyChanged("RowDelete");
			}
		}

		protected override string ValidateExpr(string columnName)
		{
			// The note becomes required only while the mode is exactly this string. Any other
			// mode, including an empty one, adds no rule here.
			if (columnName == "报价方式说明" && 报价方式 == "其他方式报价")
			{
				return ValidateByValidators("报价方式说明", new List<ValidatorAttribute>() { new RequiredAttribute() });
			}
			else if (columnName == "分值" && 是否参与评分计算)
			{
				// With scoring on, "0" fails GreaterThan = 0, "100.5" fails LessEqual = 100, and
				// "" fails Required, while "100" passes all three.
				return ValidateByValidators("分值", new List<ValidatorAttribute>() { new RequiredAttribute(), new DecimalNumAttribute() { DecimalPart = 2 }, new CompareAttribute() { GreaterThan = 0, LessEqual = 100 } });
			}
			// Any other column, or these two columns when their condition is off, gets no error
			// from this method.
			return string.Empty;
		}

		protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(sender, e);
			// Base handling runs first. The score is cleared only once GCache.IsInit is set, so
			// flag changes before then leave the score unchanged.
			if (DALMELIO.Framework.GCache.IsInit && e.PropertyName == "是否参与评分计算")
			{
				// This raises a 分值 change that re-enters this method under a different name, so it
				// does not loop. If the score is already empty, the setter returns early.
				分值 = "";
			}
		}

	}
}
