/*
 * Bonus points are kept in memory as team, then question, then points, so a team has at most one
 * entry per question. Starting scores are read from and written to AppData's ten TeamNInitScore
 * properties through a switch on the 0-based team number. A score shown for a team changes only
 * when that team's RefreshTeamScore calls GetTeamScore again.
 */
using System.Collections.Generic;
using System.Linq;
using QuizBowlMatch.Model;

namespace QuizBowlMatch.ViewModel
{
    /// <summary>
    /// A team's score is its starting score plus the bonus points recorded for it. Teams are
    /// numbered from 0, and the starting scores live in AppData so they are saved with the
    /// settings.
    /// </summary>
    internal class ScoreManager
    {
        public static ScoreManager Instance { get; } = new ScoreManager();

        /// <summary>
        /// The outer key is the team number, the inner key is the question id, and the value is
        /// that question's points.
        /// </summary>
        private readonly Dictionary<int, Dictionary<int, int>> mBonuses = new Dictionary<int, Dictionary<int, int>>();

        /// <summary>
        /// Entering a question again for the same team replaces its earlier points.
        /// </summary>
        public void AddTeamBonus(int team, int questionId, int points)
        {
            // The first bonus recorded for a team creates its inner dictionary.
            if (!mBonuses.ContainsKey(team))
                mBonuses[team] = new Dictionary<int, int>();

            // For example, recording 10 and then 15 for team 0 on question 3 leaves 15, not 25.
            mBonuses[team][questionId] = points;
        }

        public int GetTeamScore(int team)
        {
            // A team with no bonuses adds 0. For example, a starting score of 20 with bonuses of
            // 10 and -5 gives 25.
            int bonus = mBonuses.ContainsKey(team) ? mBonuses[team].Values.Sum() : 0;

            return GetInitScore(team) + bonus;
        }

        public int GetInitScore(int team)
        {
            AppData data = AppLogic.gInstance.Data;

            switch (team)
            {
                case 0: return data.Team1InitScore;
                case 1: return data.Team2InitScore;
                case 2: return data.Team3InitScore;
                case 3: return data.Team4InitScore;
                case 4: return data.Team5InitScore;
                case 5: return data.Team6InitScore;
                case 6: return data.Team7InitScore;
                case 7: return data.Team8InitScore;
                case 8: return data.Team9InitScore;
                case 9: return data.Team10InitScore;
                // Team numbers outside 0 to 9 have a starting score of 0.
                default: return 0;
            }
        }

        public void SetInitScore(int team, int score)
        {
            AppData data = AppLogic.gInstance.Data;

            // There is no default case, so a team number outside 0 to 9 stores nothing.
            switch (team)
            {
                case 0: data.Team1InitScore = score; break;
                case 1: data.Team2InitScore = score; break;
                case 2: data.Team3InitScore = score; break;
                case 3: data.Team4InitScore = score; break;
                case 4: data.Team5InitScore = score; break;
                case 5: data.Team6InitScore = score; break;
                case 6: data.Team7InitScore = score; break;
                case 7: data.Team8InitScore = score; break;
                case 8: data.Team9InitScore = score; break;
                case 9: data.Team10InitScore = score; break;
            }
        }
    }
}
