/*
 * Maps a status string to a WPF background color name. Winner0 through Winner9 cycle through five
 * colors, so Winner5 shares Blue with Winner0. Queue, Connected and any other status get fixed
 * light colors. ConvertBack only tells blue apart from all other colors.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Collections.Generic;
using System.Drawing;

namespace QuizBowlMatch.Utilities
{
    public class StatusToColorConverter : IValueConverter
    {
        // need basic convert for one way binding
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Compares the text from the value's ToString, so a null value throws here; unmatched
            // text such as "Winner10" falls through to LightGray.
            if (value.ToString() == "Winner0")
                return "Blue";
            else if (value.ToString() == "Winner1")
                return "Red";
            else if (value.ToString() == "Winner2")
                return "Green";
            else if (value.ToString() == "Winner3")
                return "Yellow";
            else if (value.ToString() == "Winner4")
                return "Orange";
            else if (value.ToString() == "Winner5")
                return "Blue";
            else if (value.ToString() == "Winner6")
                return "Red";
            else if (value.ToString() == "Winner7")
                return "Green";
            else if (value.ToString() == "Winner8")
                return "Yellow";
            else if (value.ToString() == "Winner9")
                return "Orange";
            else if (value.ToString() == "Queue")
                return "WhiteSmoke";
            else if (value.ToString() == "Connected")
                return "White";
            else
                return "LightGray";
        }

        // need ConvertBack for two way updates
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Expects a System.Drawing.Color and returns 0 for blue and 1 for any other color.
            Color color = (Color)value;

            if (color == Color.Blue)
                return 0;
            return 1;
        }
    }
}
