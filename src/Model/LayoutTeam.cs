/*
 * Holds a display name for a team, built from a numeric id, together with a team data object that
 * callers assign later.
 */
using System.Windows;
using System.Windows.Controls;
using QuizBowlMatch.Utilities;
using MySqlConnector;
using System.Windows.Controls.Primitives;

namespace QuizBowlMatch.Model
{
    // this will be the model for team
    internal class LayoutTeam
    {
        public string Name { get; set; }

        public LayoutTeam(int id)
        {
            Name = "Team " + id.ToString();
        }

        public TeamData mTeamData { get; set; }
    }
}
