/*
 * Collects points from each team for one question and records them as bonuses. The constructor
 * shows and labels one row per team, up to ten, and puts focus on the first team's box. On OK,
 * each shown box whose text parses as an integer is passed to ScoreManager.AddTeamBonus with the
 * team index and the question id. After that, every team refreshes its score and the dialog closes
 * with a true result. Cancel closes with a false result and records nothing. Typed input is
 * filtered through AppLogic.IsTextAllowed, and tabbing into a box selects its existing text.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using QuizBowlMatch.Model;
using QuizBowlMatch.ViewModel;

namespace QuizBowlMatch.Views
{
	/// <summary>
	/// Interaction logic for EnterTeamQuestionScore.xaml
	/// </summary>
	public partial class EnterTeamQuestionScore : Window
	{
        /// <summary>
        /// The question id passed to the constructor. It goes into every AddTeamBonus call made on
        /// OK.
        /// </summary>
        int mQuestionId;

        /// <summary>
        /// Show up the field on focus
        /// </summary>
        private void OnGotKeyboardFocus(object sender, System.Windows.Input.KeyboardFocusChangedEventArgs e)
        {
            // The handler can be shared by any control; senders that are not TextBoxes, and
            // read-only boxes, are ignored.
            var textBox = sender as TextBox;

            if (textBox == null || textBox.IsReadOnly) return;

            // Check whether the keyboard focus is changed in response to a key being pressed.
            if (e.KeyboardDevice.IsKeyDown(Key.Tab))
            {
                // Select the text in the control.
                textBox.SelectAll();
            }
        }

		public EnterTeamQuestionScore(int questionId)
		{
			this.InitializeComponent();

			mQuestionId = questionId;

			var data = AppLogic.gInstance.Data;

			StackTeam1.Visibility = Visibility.Collapsed;
			StackTeam2.Visibility = Visibility.Collapsed;
			StackTeam3.Visibility = Visibility.Collapsed;
			StackTeam4.Visibility = Visibility.Collapsed;
			StackTeam5.Visibility = Visibility.Collapsed;
			StackTeam6.Visibility = Visibility.Collapsed;
			StackTeam7.Visibility = Visibility.Collapsed;
			StackTeam8.Visibility = Visibility.Collapsed;
			StackTeam9.Visibility = Visibility.Collapsed;
			StackTeam10.Visibility = Visibility.Collapsed;

			if (AppLogic.gInstance.GetNumTeams() > 0)
			{
				Team1Name.Content = data.TeamsData[0].Name;
				StackTeam1.Visibility = Visibility.Visible;

				// Focusing and selecting the first box lets the user type over its contents right
				// away. This happens only when at least one team exists.
				Team1Points.Focus();
				Team1Points.SelectAll();
			}
			if (AppLogic.gInstance.GetNumTeams() > 1)
			{
				Team2Name.Content = data.TeamsData[1].Name;
				StackTeam2.Visibility = Visibility.Visible;
			}
			if (AppLogic.gInstance.GetNumTeams() > 2)
			{
				Team3Name.Content = data.TeamsData[2].Name;
				StackTeam3.Visibility = Visibility.Visible;
			}
			if (AppLogic.gInstance.GetNumTeams() > 3)
			{
				Team4Name.Content = data.TeamsData[3].Name;
				StackTeam4.Visibility = Visibility.Visible;
			}
			if (AppLogic.gInstance.GetNumTeams() > 4)
			{
				Team5Name.Content = data.TeamsData[4].Name;
				StackTeam5.Visibility = Visibility.Visible;
			}
			if (AppLogic.gInstance.GetNumTeams() > 5)
			{
				Team6Name.Content = data.TeamsData[5].Name;
				StackTeam6.Visibility = Visibility.Visible;
			}
			if (AppLogic.gInstance.GetNumTeams() > 6)
			{
				Team7Name.Content = data.TeamsData[6].Name;
				StackTeam7.Visibility = Visibility.Visible;
			}
			if (AppLogic.gInstance.GetNumTeams() > 7)
			{
				Team8Name.Content = data.TeamsData[7].Name;
				StackTeam8.Visibility = Visibility.Visible;
			}
			if (AppLogic.gInstance.GetNumTeams() > 8)
			{
				Team9Name.Content = data.TeamsData[8].Name;
				StackTeam9.Visibility = Visibility.Visible;
			}
			if (AppLogic.gInstance.GetNumTeams() > 9)
			{
				Team10Name.Content = data.TeamsData[9].Name;
				StackTeam10.Visibility = Visibility.Visible;
			}
		}

		private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            // numPts is reused for each team. If TryParse fails (empty, non-numeric or
            // out-of-range text), that team is skipped and gets no bonus for this question.
            int numPts;
			var scoreManager = ScoreManager.Instance;
			var data = AppLogic.gInstance.Data;

			if (AppLogic.gInstance.GetNumTeams() > 0)
			{
				// For example, the text "10" leads to AddTeamBonus(0, mQuestionId, 10), while an
				// empty box leads to no call.
				if (int.TryParse(Team1Points.Text, out numPts))
					scoreManager.AddTeamBonus(0, mQuestionId, numPts);
			}
            if (AppLogic.gInstance.GetNumTeams() > 1)
            {
                if (int.TryParse(Team2Points.Text, out numPts))
                    scoreManager.AddTeamBonus(1, mQuestionId, numPts);
            }
            if (AppLogic.gInstance.GetNumTeams() > 2)
            {
                if (int.TryParse(Team3Points.Text, out numPts))
                    scoreManager.AddTeamBonus(2, mQuestionId, numPts);
            }
            if (AppLogic.gInstance.GetNumTeams() > 3)
            {
                if (int.TryParse(Team4Points.Text, out numPts))
                    scoreManager.AddTeamBonus(3, mQuestionId, numPts);
            }
            if (AppLogic.gInstance.GetNumTeams() > 4)
            {
                if (int.TryParse(Team5Points.Text, out numPts))
                    scoreManager.AddTeamBonus(4, mQuestionId, numPts);
            }
            if (AppLogic.gInstance.GetNumTeams() > 5)
            {
                if (int.TryParse(Team6Points.Text, out numPts))
                    scoreManager.AddTeamBonus(5, mQuestionId, numPts);
            }
            if (AppLogic.gInstance.GetNumTeams() > 6)
            {
                if (int.TryParse(Team7Points.Text, out numPts))
                    scoreManager.AddTeamBonus(6, mQuestionId, numPts);
            }
            if (AppLogic.gInstance.GetNumTeams() > 7)
            {
                if (int.TryParse(Team8Points.Text, out numPts))
                    scoreManager.AddTeamBonus(7, mQuestionId, numPts);
            }
            if (AppLogic.gInstance.GetNumTeams() > 8)
            {
                if (int.TryParse(Team9Points.Text, out numPts))
                    scoreManager.AddTeamBonus(8, mQuestionId, numPts);
            }
            if (AppLogic.gInstance.GetNumTeams() > 9)
            {
                if (int.TryParse(Team10Points.Text, out numPts))
                    scoreManager.AddTeamBonus(9, mQuestionId, numPts);
            }

			// Scores are refreshed only after all bonuses are added. The loop runs over every
			// entry in TeamsData, not just the first ten, so every team is recomputed.
			for (int i = 0; i < data.TeamsData.Count; i++)
			{
				TeamData td = data.TeamsData[i];
				td.RefreshTeamScore();
			}

			// A true result tells the caller that bonuses were recorded and scores refreshed.
			this.DialogResult = true;
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
			// ScoreManager is never called on this path, so no points from the boxes are kept.
			this.DialogResult = false;
        }

        /// <summary>
        /// Marking the event handled stops any typed text that IsTextAllowed rejects from reaching
        /// the box.
        /// </summary>
        private void TeamPoints_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
			e.Handled = !AppLogic.IsTextAllowed(e.Text);
        }
    }
}
