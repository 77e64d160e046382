namespace QuizBowlMatch
{
    using System;
    using System.Windows;
    using QuizBowlMatch.ViewModel;
    using QuizBowlMatch.Views;

    /// <summary>
    /// Starts the match: the program's logic, the host's window and the audience's window beside
    /// it, then this user's layout.
    /// </summary>
    public partial class App : Application
    {
        private void OnStartup(object sender, StartupEventArgs e)
        {
            AppLogic appLogic = new AppLogic();
            MainWindow mainWindow = new MainWindow();
            PublicWindow publicWindow = new PublicWindow();

            mainWindow.Show();
            publicWindow.Show();

            appLogic.Data.Load(appLogic.GetAppPath(), Environment.UserName);

            // The layout is saved while the main window's controls still exist.
            mainWindow.Closing += (s, args) => appLogic.Data.Save(appLogic.GetAppPath(), Environment.UserName);
            mainWindow.Closed += (s, args) => publicWindow.Close();
        }
    }
}
