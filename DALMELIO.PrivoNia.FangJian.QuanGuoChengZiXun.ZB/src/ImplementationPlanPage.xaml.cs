/*
 * Collects five score values in a WPF dialog and checks them before closing with a positive
 * result. The constructor stores a mode string in codeType. Window_Loaded uses that string to show
 * one of two grids, and Save_Click uses it to check either five single scores or five min/max
 * pairs. Input handlers on the text boxes filter keystrokes and typed text towards numeric
 * characters. Cancel_Click empties the text boxes nested in MainGrid before closing, and a
 * converter maps a bool to a star-sized or zero grid length for XAML bindings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;

namespace DALMELIO.PrivoNia.FangJian.QuanGuoChengZiXun.ZB
{
    /// <summary>
    /// ImplementationPlanPage.xaml 的交互逻辑
    /// </summary>
    public partial class ImplementationPlanPage : Window
    {
        private Visibility isShow { set; get; }
        /// <summary>
        /// Mode selector: the exact string "等级打分" selects the single-score grid and checks; any
        /// other value, including null, selects the min/max grid and checks.
        /// </summary>
        public string codeType { set; get; }
        public ImplementationPlanPage( string codeType)
        {
            InitializeComponent();
            this.codeType = codeType;
        }

        private void Save_Click(object sender, RoutedEventArgs e)
        {
            // Stays true only if every ordering check passes; equal neighbouring values still
            // count as ordered.
            bool order = true;
            if (codeType == "等级打分")
            {
                // Unparsable or empty text leaves the value at 0 instead of failing, so a blank
                // box is checked as a zero score.
                float.TryParse(You.Text, out float v1);
                float.TryParse(Liang.Text, out float v2);
                float.TryParse(Zhong.Text, out float v3);
                float.TryParse(Cha.Text, out float v4);
                float.TryParse(Wu.Text, out float v5);
                List<float> original = new List<float>() { v1, v2, v3, v4, v5 };
                List<float> sorted = new List<float>() { v1, v2, v3, v4, v5 };
                // Sorting a copy in descending order and comparing it position by position finds
                // any value larger than the one before it; e.g. 10, 8, 8, 6, 0 passes, while 10,
                // 8, 9, 6, 0 fails at index 1 (9 against 8).
                sorted.Sort((a, b) => b.CompareTo(a));
                for (int i = 0; i < sorted.Count; i++)
                {
                    if (sorted[i] != original[i])
                    {
                        order = false;
                        break;
                    }
                }
                // The rules run in a fixed order and only the first failing rule's message is
                // shown; only when all pass is DialogResult set to true, which closes a window
                // opened with ShowDialog.
                if (order)
                {
                    // A value fails when its formatted string has more than two characters after
                    // the last '.', e.g. 7.125 leaves "125" and is rejected while 7.25 passes; the
                    // check reads the float's formatted text, not the typed text.
                    if ((v1.ToString().Contains(".") && (v1.ToString().Substring(v1.ToString().LastIndexOf(".") + 1, v1.ToString().Length - (v1.ToString().LastIndexOf(".") + 1)).Length > 2)) ||
                            (v2.ToString().Contains(".") && (v2.ToString().Substring(v2.ToString().LastIndexOf(".") + 1, v2.ToString().Length - (v2.ToString().LastIndexOf(".") + 1)).Length > 2)) ||
                            (v3.ToString().Contains(".") && (v3.ToString().Substring(v3.ToString().LastIndexOf(".") + 1, v3.ToString().Length - (v3.ToString().LastIndexOf(".") + 1)).Length > 2)) ||
                            (v4.ToString().Contains(".") && (v4.ToString().Substring(v4.ToString().LastIndexOf(".") + 1, v4.ToString().Length - (v4.ToString().LastIndexOf(".") + 1)).Length > 2)) ||
                            (v5.ToString().Contains(".") && (v5.ToString().Substring(v5.ToString().LastIndexOf(".") + 1, v5.ToString().Length - (v5.ToString().LastIndexOf(".") + 1)).Length > 2)))
                    {
                        tip.Visibility = Visibility.Visible;
                        tip.Content = "分值小数点后最多两位小数";
                    }
                    else if (v4 < float.Parse((v1 * 0.7).ToString()))
                    {
                        // Reached when the fourth value is below 70% of the first: the product is
                        // computed as a double, formatted and parsed back to float, so with v1 =
                        // 10 the limit is 7 and v4 = 6.5 is rejected.
                        tip.Visibility = Visibility.Visible;
                        tip.Content = "最低分值不得低于评分点分值的70%";
                    }
                    else
                        this.DialogResult = true;
                }
                else
                {
                    tip.Visibility = Visibility.Visible;
                    tip.Content = "分数请按照从高到低的顺序填写！";
                }
            }
            else
            {
                // Each v value is the lower bound and the matching j value the upper bound of the
                // same row; parse failures again yield 0.
                float.TryParse(YouMin.Text, out float v1);
                float.TryParse(LiangMini.Text, out float v2);
                float.TryParse(ZhongMmin.Text, out float v3);
                float.TryParse(ChaMini.Text, out float v4);
                float.TryParse(WuMini.Text, out float v5);
                float.TryParse(YouMax.Text, out float j1);
                float.TryParse(LiangMax.Text, out float j2);
                float.TryParse(ZhongMax.Text, out float j3);
                float.TryParse(ChaMax.Text, out float j4);
                float.TryParse(WuMax.Text, out float j5);
                // Every lower bound must not exceed its own upper bound before either column is
                // checked; a crossed pair shows the same ordering message as an unsorted column.
                if (v1 <= j1 && v2 <= j2 && v3 <= j3 && v4 <= j4 && v5 <= j5)
                {
                    List<float> original = new List<float>() { v1, v2, v3, v4, v5 };
                    order = IsDescending(original);
                    if (order)
                    {
                        // The upper bounds must also be non-increasing, e.g. mins 9, 7, 5, 3, 0
                        // with maxes 10, 8, 6, 4, 2 pass.
                        original = new List<float>() { j1, j2, j3, j4, j5 };
                        order = IsDescending(original);
                    }
                }
                else
                    order = false;
                if (order)
                {
                    // All ten bounds are held to the two-decimal limit.
                    if ((v1.ToString().Contains(".") && (v1.ToString().Substring(v1.ToString().LastIndexOf(".") + 1, v1.ToString().Length - (v1.ToString().LastIndexOf(".") + 1)).Length > 2)) ||
                            (v2.ToString().Contains(".") && (v2.ToString().Substring(v2.ToString().LastIndexOf(".") + 1, v2.ToString().Length - (v2.ToString().LastIndexOf(".") + 1)).Length > 2)) ||
                            (v3.ToString().Contains(".") && (v3.ToString().Substring(v3.ToString().LastIndexOf(".") + 1, v3.ToString().Length - (v3.ToString().LastIndexOf(".") + 1)).Length > 2)) ||
                            (v4.ToString().Contains(".") && (v4.ToString().Substring(v4.ToString().LastIndexOf(".") + 1, v4.ToString().Length - (v4.ToString().LastIndexOf(".") + 1)).Length > 2)) ||
                            (v5.ToString().Contains(".") && (v5.ToString().Substring(v5.ToString().LastIndexOf(".") + 1, v5.ToString().Length - (v5.ToString().LastIndexOf(".") + 1)).Length > 2)) ||
                            (j1.ToString().Contains(".") && (j1.ToString().Substring(j1.ToString().LastIndexOf(".") + 1, j1.ToString().Length - (j1.ToString().LastIndexOf(".") + 1)).Length > 2)) ||
                            (j2.ToString().Contains(".") && (j2.ToString().Substring(j2.ToString().LastIndexOf(".") + 1, j2.ToString().Length - (j2.ToString().LastIndexOf(".") + 1)).Length > 2)) ||
                            (j3.ToString().Contains(".") && (j3.ToString().Substring(j3.ToString().LastIndexOf(".") + 1, j3.ToString().Length - (j3.ToString().LastIndexOf(".") + 1)).Length > 2)) ||
                            (j4.ToString().Contains(".") && (j4.ToString().Substring(j4.ToString().LastIndexOf(".") + 1, j4.ToString().Length - (j4.ToString().LastIndexOf(".") + 1)).Length > 2)) ||
                            (j5.ToString().Contains(".") && (j5.ToString().Substring(j5.ToString().LastIndexOf(".") + 1, j5.ToString().Length - (j5.ToString().LastIndexOf(".") + 1)).Length > 2)))
                    {
                        tip.Visibility = Visibility.Visible;
                        tip.Content = "分值小数点后最多两位小数";
                    }
                    else if (v4 < float.Parse((j1 * 0.7).ToString()))
                    {
                        // Here the fourth lower bound is compared with 70% of the first upper
                        // bound, so with j1 = 10 a v4 of 6.9 is rejected.
                        tip.Visibility = Visibility.Visible;
                        tip.Content = "最低分值不得低于评分点分值的70%";
                    }
                    else
                        this.DialogResult = true;
                }
                else
                {
                    tip.Visibility = Visibility.Visible;
                    tip.Content = "分数请按照从高到低的顺序填写！";
                }
            }
        }

        /// <summary>
        /// Returns true when the list is non-increasing by comparing it with a descending-sorted
        /// copy, so the caller's list keeps its order; an empty or single-item list returns true.
        /// </summary>
        private bool IsDescending(List<float> list)
        {
            List<float> sorted = new List<float>();
            for (int i = 0; i < list.Count; i++)
            {
                sorted.Add(list[i]);
            }
            sorted.Sort((a, b) => b.CompareTo(a));
            for (int i = 0; i < sorted.Count; i++)
            {
                if (sorted[i] != list[i])
                {
                    return false;
                }
            }
            return true;
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // The text boxes are emptied before closing; DialogResult stays unset, so a ShowDialog
            // caller receives false.
            ClearTextBoxContent(MainGrid.Children);
            this.Close();
        }

        /// <summary>
        /// Walks the tree recursively through Grid and StackPanel children; a Border's single child
        /// is cleared only if it is itself a TextBox, and other container types are skipped.
        /// </summary>
        private void ClearTextBoxContent(UIElementCollection uiControls)
        {
            foreach (UIElement element in uiControls)
            {
                if (element is TextBox)
                {
                    (element as TextBox).Text = "";
                }
                else if (element is Grid)
                {
                    ClearTextBoxContent((element as Grid).Children);
                }
                else if (element is StackPanel)
                {
                    ClearTextBoxContent((element as StackPanel).Children);
                }
                else if (element is Border)
                {
                    ClearTextBoxContent((element as Border).Child);
                }
            }
        }

        /// <summary>
        /// A null or non-TextBox element is ignored, because the type test fails for null.
        /// </summary>
        private void ClearTextBoxContent(UIElement ele)
        {
            if (ele is TextBox)
            {
                (ele as TextBox).Text = "";
            }
        }
        //禁止中文输入
        private void IsNumber_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // The pattern matches any run of characters other than digits and '.', so text
            // containing a minus sign, letters or Chinese characters is marked handled and not
            // inserted, while several dots still pass this filter.
            Regex reg = new Regex("[^0-9.]+");
            e.Handled = reg.IsMatch(e.Text);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The literal must match the one in Save_Click, otherwise the visible grid and the
            // checks that are applied disagree.
            if(codeType=="等级打分")
            {
                等级直接打分Grid.Visibility = Visibility.Collapsed;
                等级打分Grid.Visibility = Visibility.Visible;
            }
            else
            {
                等级直接打分Grid.Visibility = Visibility.Visible;
                等级打分Grid.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Only the first reported change is inspected: if it added characters and the whole text
        /// no longer parses as a Double, those characters are cut out and the caret returns to the
        /// insertion point; e.g. typing 'a' after "12" gives "12a", which fails, so one character
        /// is removed at offset 2.
        /// </summary>
        private void Score_TextChanged(object sender, TextChangedEventArgs e)
        {
            var tb = sender as TextBox;
            var textChange = new TextChange[e.Changes.Count];
            e.Changes.CopyTo(textChange, 0);
            int offset = textChange[0].Offset;
            if (textChange[0].AddedLength > 0)
            {
                Double num = 0;
                if (!Double.TryParse(tb.Text, out num))
                {
                    tb.Text = tb.Text.Remove(offset, textChange[0].AddedLength);
                    tb.Select(offset, 0);
                }
            }
        }

        private void Score_KeyDown(object sender, KeyEventArgs e)
        {
            TextBox tb = sender as TextBox;
            // Numeric keypad digits, the keypad decimal and minus keys, and Tab are accepted; a
            // second '.' or a second '-' anywhere in the text is refused by setting Handled.
            if ((e.Key >= Key.NumPad0 && e.Key <= Key.NumPad9) || e.Key == Key.Decimal || e.Key.ToString()=="Tab" || e.Key == Key.Subtract)
            {
                if ((tb.Text.Contains(".") && e.Key == Key.Decimal) || tb.Text.Contains("-") && e.Key == Key.Subtract)
                {
                    e.Handled = true;
                }
                else
                    e.Handled = false;
            }
            else if (((e.Key >= Key.D0 && e.Key <= Key.D9) ||
                    (e.Key == Key.OemPeriod || e.Key == Key.OemMinus)) && !(e.KeyboardDevice.Modifiers == ModifierKeys.Shift))
            {
                // Entered for top-row digits, period and minus when the modifier state is not
                // Shift alone, so the shifted symbols on those keys fall to the last branch; as on
                // the keypad, a repeated '.' or '-' is refused.
                if ((tb.Text.Contains(".") && e.Key == Key.OemPeriod) || tb.Text.Contains("-") && e.Key == Key.OemMinus)
                {
                    e.Handled = true;
                }
                else
                    e.Handled = false;
            }
            else
            {
                // Every other key, including letters and editing keys such as Backspace, is marked
                // handled.
                e.Handled = true;
            }
        }
    }

    /// <summary>
    /// Sizes a grid row or column from a bool: true gives one star share of the remaining space,
    /// false gives zero length; the value is cast directly, so a non-bool or null input throws.
    /// </summary>
    [ValueConversion(typeof(bool), typeof(GridLength))]
    public class BoolToGridColumnHeightConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return ((bool)value) ? new GridLength(1, GridUnitType.Star) : new GridLength(0);
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Conversion back yields null in every case.
            return null;
        }
    }


}
