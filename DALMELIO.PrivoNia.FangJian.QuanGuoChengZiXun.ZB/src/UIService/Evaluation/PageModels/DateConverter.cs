/*
 * One-way WPF converter that turns semicolon-separated "label: range" text into one
 * "label(range);" entry per line; a null value becomes an empty string.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Data;

namespace DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB.UIService.Evaluation.PageModels
{
    public class DateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null) { return ""; }
            string inputString = value.ToString().Trim();
            // Order matters: both colon kinds are unified to full-width before becoming "(", and
            // each ";" gains ")"; e.g. "A：1-2；B：3" becomes "A(1~2);B(3" before the closing ");" is
            // appended.
            inputString = inputString.Replace("；",";").Replace("\n", "").Replace("-", "~").Replace(":", "：").Replace(";", ");").Replace("：", "(");
            if (inputString != "" && !inputString.EndsWith(";")) inputString += ");";
            StringBuilder builder = new StringBuilder();
            string[] inputStrings = inputString.Split(';');
            // Stops before the last piece, the empty text after the final ";".
            for (int i = 0; i < inputStrings.Length-1;i++)
            {
                builder.Append(inputStrings[i]+";\r\n");
            }
            return builder.ToString().Replace("))",")");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
