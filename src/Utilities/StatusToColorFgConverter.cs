/*
 * Picks a foreground color name for a status: white for Winner0, Winner1 and Winner-1, and black
 * for every other status.
 */
using System;
using System.Data.Common;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Drawing;

namespace QuizBowlMatch.Utilities
{
    public class StatusToColorFgConverter : IValueConverter
    {
        // need basic convert for one way binding
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value.ToString() == "Winner0" || value.ToString() == "Winner1" || value.ToString() == "Winner-1")
                return "White";
            return "Black";
        }

        // need ConvertBack for two way updates
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Expects a System.Drawing.Color and gives 0 for blue and 1 for any other color.
            Color color = (Color)value;

            if (color == Color.Blue)
                return 0;
            return 1;
        }
    }
}
