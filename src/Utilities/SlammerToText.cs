/*
 * Shows an integer bound value as text, with 0 shown as an empty field, and turns text typed back
 * in into an integer.
 */
using System;
using System.Windows.Data;


namespace QuizBowlMatch.Utilities
{
    public class SlammerToText : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            int intValue = (int)value;

            if (intValue == 0)
                return "";

            return intValue.ToString();
        }

        // need ConvertBack for two way updates
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Empty text and text that does not parse as an integer both become 0, so clearing the
            // field or typing letters stores 0.
            string strValue = (string)value;
            int outValue = 0;

            if (string.IsNullOrEmpty(strValue))
                return 0;

            if (Int32.TryParse(strValue, out outValue))
            {
                return outValue;
            }
            return 0;
        }
    }
}
