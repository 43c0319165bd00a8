/*
 * 替身（stand-in）：宿主程序库的共用数据类型 BaseBidInfo（标段信息）与 g7string（可与 string 互转的文本）。
 */
using System;
using DALMELIO.Framework;

namespace DALMELIO.Datas
{
    /// <summary>
    /// 标段基本信息
    /// </summary>
    public class BaseBidInfo : NotifyModel
    {
        private string _GUID;
        public string GUID
        {
            get => _GUID;
            set
            {
                if (string.Equals(_GUID, value, StringComparison.Ordinal)) return;
                _GUID = value;
                RaisePropertyChanged(nameof(GUID));
            }
        }

        private string _标段名称;
        public string 标段名称
        {
            get => _标段名称;
            set
            {
                if (string.Equals(_标段名称, value, StringComparison.Ordinal)) return;
                _标段名称 = value;
                RaisePropertyChanged(nameof(标段名称));
            }
        }

        private string _标段编号;
        public string 标段编号
        {
            get => _标段编号;
            set
            {
                if (string.Equals(_标段编号, value, StringComparison.Ordinal)) return;
                _标段编号 = value;
                RaisePropertyChanged(nameof(标段编号));
            }
        }
    }
}

namespace DALMELIO.GraftRes.Basis
{
    /// <summary>
    /// 文本，可与 string 互相转换，按文本比较
    /// </summary>
    public class g7string
    {
        private readonly string _text;
        public g7string(string text) { _text = text ?? string.Empty; }
        public static implicit operator g7string(string text) => text == null ? null : new g7string(text);
        public static implicit operator string(g7string value) => value?._text;
        public override string ToString() => _text;
        public override bool Equals(object obj) => obj is g7string other && other._text == _text;
        public override int GetHashCode() => _text.GetHashCode();
    }
}
