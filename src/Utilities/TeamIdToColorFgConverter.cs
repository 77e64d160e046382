/*
 * Picks a text color name to go on a team's background: black for ids 3 and 8, and white for every
 * other id. ConvertBack turns a System.Drawing color into an id through an ordered list of checks.
 */
using System;
using System.Windows.Data;
using System.Drawing;

namespace QuizBowlMatch.Utilities
{
    internal class TeamIdToColorFgConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Ids 5 and 6, ids above 8 and negative ids are not listed, so they reach the white
            // default.
            int teamId = (int)value;

            if (teamId == 0) // BLUE            
                return "White";
            if (teamId == 1) // RED
                return "White";
            if (teamId == 2) // GREEN
                return "White";
            else if (teamId == 3) // YELLOW
                return "Black";
            else if (teamId == 4)// ORANGE
                return "White";
            if (teamId == 7) // GREEN
                return "White";
            if (teamId == 8) // YELLOW
                return "Black";
            else
                return "White"; // default
        }

        // need ConvertBack for two way updates
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Returns on the first match, so Blue gives 0, Red 1, Yellow 2, Green 3, Orange 4 and
            // any other color 9; here Yellow comes before Green, the reverse of the background
            // converter.
            Color color = (Color)value;

            if (color == Color.Blue) // BLUE
                return 0;
            if (color == Color.Red) // RED
                return 1;
            if (color == Color.Yellow) // YELLOW
                return 2;
            if (color == Color.Green) // GREEN
                return 3;
            if (color == Color.Orange) // ORANGE
                return 4;
            if (color == Color.Blue) // BLUE
                return 5;
            if (color == Color.Red) // RED
                return 6;
            if (color == Color.Yellow) // YELLOW
                return 7;
            if (color == Color.Green) // GREEN
                return 8;
            else
                return 9; // default
        }
    }
}
