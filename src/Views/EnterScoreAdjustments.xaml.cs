/*
 * Lets the user add or subtract points from each team's starting score, in a dialog with rows for
 * up to ten teams. The constructor shows one row for each team counted by
 * AppLogic.gInstance.GetNumTeams, labels it with the team's name, and hides the other rows. On OK,
 * the amount typed in each shown row is added to the starting score ScoreManager.Instance holds
 * for that team index. Every team then recomputes its score and the dialog closes with a true
 * result. Cancel closes with false and changes nothing.
 */
using QuizBowlMatch.Model;
using QuizBowlMatch.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

/// <summary>
/// Interaction logic for EnterScoreAdjustments.xaml
/// </summary>
namespace QuizBowlMatch.Views
{
    public partial class EnterScoreAdjustments : Window
    {
        /// <summary>
        /// Row k (1 to 10) belongs to team index k-1 in data.TeamsData, so with 3 teams rows 1 to 3
        /// show and rows 4 to 10 stay hidden. A team after the tenth gets no row.
        /// </summary>
        public EnterScoreAdjustments()
        {
            InitializeComponent();

            var data = AppLogic.gInstance.Data;
            // Every row starts hidden so that only the count checks below decide which rows
            // appear. Hidden keeps each row's layout space, unlike Collapsed.
            StackTeam1.Visibility = Visibility.Hidden;
            StackTeam2.Visibility = Visibility.Hidden;
            StackTeam3.Visibility = Visibility.Hidden;
            StackTeam4.Visibility = Visibility.Hidden;
            StackTeam5.Visibility = Visibility.Hidden;
            StackTeam6.Visibility = Visibility.Hidden;
            StackTeam7.Visibility = Visibility.Hidden;
            StackTeam8.Visibility = Visibility.Hidden;
            StackTeam9.Visibility = Visibility.Hidden;
            StackTeam10.Visibility = Visibility.Hidden;

            if (AppLogic.gInstance.GetNumTeams() > 0)
            {
                this.Team1Name.Content = data.TeamsData[0].Name;
                this.StackTeam1.Visibility = Visibility.Visible;
                // Only the first box gets focus with its text selected, so the user can type the
                // first adjustment at once and it replaces the box's text.
                Team1Points.Focus();
                Team1Points.SelectAll();
            }
            if (AppLogic.gInstance.GetNumTeams() > 1)
            {
                this.Team2Name.Content = data.TeamsData[1].Name;
                this.StackTeam2.Visibility = Visibility.Visible;
            }
            if (AppLogic.gInstance.GetNumTeams() > 2)
            {
                this.Team3Name.Content = data.TeamsData[2].Name;
                this.StackTeam3.Visibility = Visibility.Visible;
            }
            if (AppLogic.gInstance.GetNumTeams() > 3)
            {
                this.Team4Name.Content = data.TeamsData[3].Name;
                this.StackTeam4.Visibility = Visibility.Visible;
            }
            if (AppLogic.gInstance.GetNumTeams() > 4)
            {
                this.Team5Name.Content = data.TeamsData[4].Name;
                this.StackTeam5.Visibility = Visibility.Visible;
            }
            if (AppLogic.gInstance.GetNumTeams() > 5)
            {
                this.Team6Name.Content = data.TeamsData[5].Name;
                this.StackTeam6.Visibility = Visibility.Visible;
            }
            if (AppLogic.gInstance.GetNumTeams() > 6)
            {
                this.Team7Name.Content = data.TeamsData[6].Name;
                this.StackTeam7.Visibility = Visibility.Visible;
            }
            if (AppLogic.gInstance.GetNumTeams() > 7)
            {
                this.Team8Name.Content = data.TeamsData[7].Name;
                this.StackTeam8.Visibility = Visibility.Visible;
            }
            if (AppLogic.gInstance.GetNumTeams() > 8)
            {
                this.Team9Name.Content = data.TeamsData[8].Name;
                this.StackTeam9.Visibility = Visibility.Visible;
            }
            if (AppLogic.gInstance.GetNumTeams() > 9)
            {
                this.Team10Name.Content = data.TeamsData[9].Name;
                this.StackTeam10.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// The typed values are deltas, not totals: a team with a starting score of 20 and a typed
        /// value of -5 ends at 15. The row checks match the constructor's, so boxes in hidden rows
        /// are never read.
        /// </summary>
        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            var sManager = ScoreManager.Instance;
            var data = AppLogic.gInstance.Data;
            int points;
            // TryParse fails on an empty box, on non-numeric text, or on a value outside the int
            // range, and that team is then left unchanged. A leading sign and surrounding
            // whitespace are accepted.
            if (AppLogic.gInstance.GetNumTeams() > 0 && int.TryParse(Team1Points.Text, out points))
            {
                sManager.SetInitScore(0, sManager.GetInitScore(0) + points);
            }
            if (AppLogic.gInstance.GetNumTeams() > 1 && int.TryParse(Team2Points.Text, out points))
            {
                sManager.SetInitScore(1, sManager.GetInitScore(1) + points);
            }
            if (AppLogic.gInstance.GetNumTeams() > 2 && int.TryParse(Team3Points.Text, out points))
            {
                sManager.SetInitScore(2, sManager.GetInitScore(2) + points);
            }
            if (AppLogic.gInstance.GetNumTeams() > 3 && int.TryParse(Team4Points.Text, out points))
            {
                sManager.SetInitScore(3, sManager.GetInitScore(3) + points);
            }
            if (AppLogic.gInstance.GetNumTeams() > 4 && int.TryParse(Team5Points.Text, out points))
            {
                sManager.SetInitScore(4, sManager.GetInitScore(4) + points);
            }
            if (AppLogic.gInstance.GetNumTeams() > 5 && int.TryParse(Team6Points.Text, out points))
            {
                sManager.SetInitScore(5, sManager.GetInitScore(5) + points);
            }
            if (AppLogic.gInstance.GetNumTeams() > 6 && int.TryParse(Team7Points.Text, out points))
            {
                sManager.SetInitScore(6, sManager.GetInitScore(6) + points);
            }
            if (AppLogic.gInstance.GetNumTeams() > 7 && int.TryParse(Team8Points.Text, out points))
            {
                sManager.SetInitScore(7, sManager.GetInitScore(7) + points);
            }
            if (AppLogic.gInstance.GetNumTeams() > 8 && int.TryParse(Team9Points.Text, out points))
            {
                sManager.SetInitScore(8, sManager.GetInitScore(8) + points);
            }
            if (AppLogic.gInstance.GetNumTeams() > 9 && int.TryParse(Team10Points.Text, out points))
            {
                sManager.SetInitScore(9, sManager.GetInitScore(9) + points);
            }
            // Scores are refreshed only after all the starting scores are updated, and this
            // includes teams after the tenth that had no row.
            foreach (var team in data.TeamsData)
            {
                team.RefreshTeamScore();
            }
            // Setting DialogResult closes a window opened with ShowDialog and hands true back to
            // the caller.
            DialogResult = true;
        }

        /// <summary>
        /// Closes with a false result before any score is touched, so nothing typed is applied.
        /// </summary>
        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
        private void TeamPoints_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Marking the event handled drops the typed characters that
            // AppLogic.IsSignedTextAllowed refuses, so they never reach the box.
            e.Handled = !AppLogic.IsSignedTextAllowed(e.Text);
        }

        /// <summary>
        /// Selects the whole box only when focus arrives while Tab is held down, so tabbing in lets
        /// the next keystrokes replace the value, while a mouse click leaves the caret where it
        /// lands. Read-only boxes, and senders that are not a TextBox, are ignored.
        /// </summary>
        void OnGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            var textbox = sender as TextBox;
            if (textbox != null && !textbox.IsReadOnly)
            {
                if (e.KeyboardDevice.IsKeyDown(Key.Tab))
                {
                    textbox.SelectAll();
                }
            }
        }
    }
}
