/*
 * A modal picker that asks the user to choose one team out of at most ten. The constructor hides
 * all ten rows, then shows and labels one row for each team the app reports. Each team button
 * stores that team's zero-based index in mTeamId and closes the dialog with a true result. The
 * caller reads mTeamId after ShowDialog returns true; if the window closes any other way, the
 * field keeps its initial -1.
 */
using System.Windows;
using System.Windows.Controls;

using QuizBowlMatch.Model;
using QuizBowlMatch.ViewModel;

namespace QuizBowlMatch.Views
{
	/// <summary>
	/// Interaction logic for EnterTeamBonusSelection.xaml
	/// </summary>
	public partial class EnterTeamBonusSelection : Window
	{
		/// <summary>
		/// Zero-based index into TeamsData of the chosen team. It stays -1 unless one of the team
		/// handlers ran, so it only means something after a true dialog result.
		/// </summary>
		public int mTeamId = -1;

        public EnterTeamBonusSelection()
		{
			this.InitializeComponent();

			// The team names shown on the buttons are read from the app's shared data.
			var data = AppLogic.gInstance.Data;

			// Every row is collapsed first, so only rows for existing teams reappear below. For
			// example, with GetNumTeams() returning 3, rows 1 to 3 are shown and rows 4 to 10 stay
			// hidden. Teams past the tenth get no row.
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

			// Row N is shown only when the team count is greater than N-1. With a count of 1, only
			// this first block runs.
			if (AppLogic.gInstance.GetNumTeams() > 0)
			{
				Team1Name.Content = data.TeamsData[0].Name;
				StackTeam1.Visibility = Visibility.Visible;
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

        /// <summary>
        /// mTeamId is set before DialogResult because assigning DialogResult closes the modal
        /// window and returns control to the caller, who then reads the field.
        /// </summary>
        private void OnTeam1(object sender, RoutedEventArgs e)
        {
            mTeamId = 0;
            this.DialogResult = true;
        }

        private void OnTeam2(object sender, RoutedEventArgs e)
        {
            mTeamId = 1;
            this.DialogResult = true;
        }

        private void OnTeam3(object sender, RoutedEventArgs e)
        {
            mTeamId = 2;
            this.DialogResult = true;
        }

        private void OnTeam4(object sender, RoutedEventArgs e)
        {
            mTeamId = 3;
            this.DialogResult = true;
        }

        private void OnTeam5(object sender, RoutedEventArgs e)
        {
            mTeamId = 4;
            this.DialogResult = true;
        }

        private void OnTeam6(object sender, RoutedEventArgs e)
        {
            mTeamId = 5;
            this.DialogResult = true;
        }

        private void OnTeam7(object sender, RoutedEventArgs e)
        {
            mTeamId = 6;
            this.DialogResult = true;
        }

        private void OnTeam8(object sender, RoutedEventArgs e)
        {
            mTeamId = 7;
            this.DialogResult = true;
        }

        private void OnTeam9(object sender, RoutedEventArgs e)
        {
            mTeamId = 8;
            this.DialogResult = true;
        }

        /// <summary>
        /// The last handler maps to index 9, the highest index any row can produce.
        /// </summary>
        private void OnTeam10(object sender, RoutedEventArgs e)
        {
            mTeamId = 9;
            this.DialogResult = true;
        }
    }
}
