/*
 * Maps a team id to a background color name, cycling through five colors so that ids 0 and 5 both
 * get Blue, and maps a System.Drawing color back to an id.
 */
using System;
using System.Windows.Data;
using System.Drawing;

namespace QuizBowlMatch.Utilities
{
    internal class TeamIdToColorBgConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a boxed int; ids of 9 and above, and negative ids, reach the last
            // else and get Orange.
            int teamId = (int)value;

            if (teamId == 0)
                return "Blue";
            if (teamId == 1)
                return "Red";
            if (teamId == 2)
                return "Green";
            else if (teamId == 3)
                return "Yellow";
            else if (teamId == 4)
                return "Orange";
            if (teamId == 5)
                return "Blue";
            if (teamId == 6)
                return "Red";
            if (teamId == 7)
                return "Green";
            else if (teamId == 8)
                return "Yellow";
            else
                return "Orange";
        }

        // need ConvertBack for two way updates
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Checks run in order and return on the first match, so each of the five colors maps
            // to its lowest id, such as 1 for Red; any other color gives 9.
            Color color = (Color)value;

            if (color == Color.Blue)
                return 0;
            if (color == Color.Red)
                return 1;
            if (color == Color.Green)
                return 2;
            if (color == Color.Yellow)
                return 3;
            if (color == Color.Orange)
                return 4;
            if (color == Color.Blue)
                return 5;
            if (color == Color.Red)
                return 6;
            if (color == Color.Green)
                return 7;
            if (color == Color.Yellow)
                return 8;
            else
                return 9;
        }
    }
}
