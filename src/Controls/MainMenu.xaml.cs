/*
 * Handlers for the main window's menu: each one asks for a file path or opens a dialog owned by
 * the main window, then works on the shared AppData reached through AppLogic.gInstance. File
 * commands pass the chosen path to AppData's Load, Save, LoadRoster and SaveRoster, and a
 * cancelled file dialog ends the handler with nothing changed. Only the roster commands catch
 * exceptions and show them in a warning dialog. Some handlers lead into others: resetting
 * positions asks for confirmation first, and an accepted upgrade goes on to registration.
 */
namespace QuizBowlMatch.Controls
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using Microsoft.Win32;
    using QuizBowlMatch.Model;
    using QuizBowlMatch.ViewModel;
    using QuizBowlMatch.Views;

    /// <summary>
    /// The main window's menu. Every dialog opens with the main window as its owner.
    /// </summary>
    public partial class MainMenu : UserControl
    {
        public static MainMenu Instance;

        private const string JsonFilter = "Settings (*.json)|*.json|All files (*.*)|*.*";

        public MainMenu()
        {
            InitializeComponent();
            // The static field holds the most recently constructed menu.
            Instance = this;
        }

        private AppData Data
        {
            // This is read again on each access, so it always follows the AppData that the app
            // logic holds at that moment.
            get { return AppLogic.gInstance.Data; }
        }

        private static bool? ShowDialog(Window window)
        {
            // The owner is set before ShowDialog. Callers compare the bool? result with true, so
            // both false and null count as not accepted.
            window.Owner = MainWindow.gInstance;
            return window.ShowDialog();
        }

        private static string AskOpenPath()
        {
            OpenFileDialog dialog = new OpenFileDialog { Filter = JsonFilter };
            // Returns null when the user cancels. The dialog's bool? result counts only as
            // accepted when it is true.
            return dialog.ShowDialog(MainWindow.gInstance) == true ? dialog.FileName : null;
        }

        private static string AskSavePath()
        {
            SaveFileDialog dialog = new SaveFileDialog { Filter = JsonFilter };
            return dialog.ShowDialog(MainWindow.gInstance) == true ? dialog.FileName : null;
        }

        private void OnOpenSettings(object sender, RoutedEventArgs e)
        {
            string path = AskOpenPath();
            if (path == null) return;

            // The starting scores come from the file, so every score is worked out again.
            Data.Load(path);

            // A team's Score is a cached value that changes only in RefreshTeamScore, so every
            // team is recomputed, whether it is shown or not.
            foreach (TeamData team in Data.TeamsData)
            {
                team.RefreshTeamScore();
            }
        }

        private void OnOpenRoundSettings(object sender, RoutedEventArgs e)
        {
            string path = AskOpenPath();
            if (path == null) return;

            // Unlike opening settings, this passes true to Load and does not recompute team scores
            // afterwards.
            Data.Load(path, true);
        }

        private void OnSaveSettings(object sender, RoutedEventArgs e)
        {
            string path = AskSavePath();
            if (path == null) return;

            Data.Save(path);
        }

        private void OnOpenRoster(object sender, RoutedEventArgs e)
        {
            string path = AskOpenPath();
            if (path == null) return;

            try
            {
                // RosterData is replaced only if LoadRoster returns. If it throws, the previous
                // roster stays in place and the warning is shown.
                Data.RosterData = Data.LoadRoster(path);
            }
            catch (Exception ex)
            {
                ShowDialog(new WarnOk("Unable to open the roster " + path + ": " + ex.Message));
            }
        }

        private void OnSaveRoster(object sender, RoutedEventArgs e)
        {
            string path = AskSavePath();
            if (path == null) return;

            try
            {
                Data.SaveRoster(Data.RosterData, path);
            }
            catch (Exception ex)
            {
                ShowDialog(new WarnOk("Unable to save the roster " + path + ": " + ex.Message));
            }
        }

        private void OnResetPositionsConfirm(object sender, RoutedEventArgs e)
        {
            // Only an explicit true from the confirm dialog resets the positions; false or null
            // leaves every place as it is.
            if (ShowDialog(new ConfirmWindow("Put every team box back at its default place?")) == true)
            {
                OnResetPositions(sender, e);
            }
        }

        /// <summary>
        /// Also called with nulls when a layout file cannot be loaded.
        /// </summary>
        public void OnResetPositions(object sender, RoutedEventArgs e)
        {
            // sender and e are never read, so null arguments work. ResetPositions rewrites every
            // team-count slot without notification, so Refresh then raises PropertyChanged for the
            // positions and the other displayed values.
            foreach (TeamData team in Data.TeamsData)
            {
                team.ResetPositions();
                team.Refresh();
            }
        }

        private void OnExit(object sender, RoutedEventArgs e)
        {
            // Closing the main window runs App's Closing handler, which saves the layout, and then
            // its Closed handler, which closes the public window.
            MainWindow.gInstance.Close();
        }

        private void OnStartingScores(object sender, RoutedEventArgs e)
        {
            ShowDialog(new EnterStartingTeamScores());
        }

        private void OnScoreAdjustments(object sender, RoutedEventArgs e)
        {
            ShowDialog(new EnterScoreAdjustments());
        }

        private void OnSelectBonusTeam(object sender, RoutedEventArgs e)
        {
            EnterTeamBonusSelection dialog = new EnterTeamBonusSelection();

            if (ShowDialog(dialog) == true)
            {
                // dialog.mTeamId indexes TeamsData directly; for example, 2 shows the name of the
                // third team.
                MainWindow.gInstance.Status.Text = "Bonus: " + Data.TeamsData[dialog.mTeamId].Name;
            }
        }

        private void OnTeamBonusPoints(object sender, RoutedEventArgs e)
        {
            // The dialog receives the main window's current question number, which starts at 1 and
            // rises with each Next Question, so the points are recorded against that question.
            ShowDialog(new EnterTeamQuestionScore(MainWindow.gInstance.mQuestionId));
        }

        private void OnTossUpWrongAnswerPoints(object sender, RoutedEventArgs e)
        {
            ShowDialog(new TossUpWrongAnswerPoints());
        }

        private void OnAbout(object sender, RoutedEventArgs e)
        {
            ShowDialog(new HelpWindow());
        }

        private void OnRegister(object sender, RoutedEventArgs e)
        {
            if (ShowDialog(new RegistrationWindow()) == true)
            {
                // The logo is updated only after the registration dialog returns true.
                Data.UpdateLogo();
            }
        }

        private void OnUpgrade(object sender, RoutedEventArgs e)
        {
            if (ShowDialog(new UpgradeWindow()) == true)
            {
                // An accepted upgrade opens the registration dialog through OnRegister, passing
                // along the same arguments.
                OnRegister(sender, e);
            }
        }
    }
}
