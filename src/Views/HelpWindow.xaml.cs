/*
 * About box that shows the app's edition, version and device key. The title depends on whether the
 * app is in PRO or LITE mode, and the version and device come from the shared AppLogic instance.
 */
namespace QuizBowlMatch.Views {
    using QuizBowlMatch.Model;
    using QuizBowlMatch.ViewModel;
    using System;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for HelpWindow.xaml.
    /// </summary>
    public partial class HelpWindow : Window {
        AppLogic gAppLogic;

        public void UpdateTitle() {
            // Reads the static IsPro flag, so calling this again after the mode changes refreshes
            // the title.
            if (AppLogic.IsPro) Title = "About QuizBowl PRO Match Manager";
            else Title = "About QuizBowl LITE Match Manager";
        }
        public HelpWindow() {
            InitializeComponent();
            this.DataContext = AppData.gInstance;
            gAppLogic = AppLogic.gInstance;
            UpdateTitle();
            // The description is built from AppLogic's version string and machine key, one per
            // line, followed by a fixed notice line.
            description.Text = "Version: " + gAppLogic.GetVersionString() + "\nDevice: " + gAppLogic.GetMachineKey() + "\n2020 All Rights Reserved.";
        }
    }
}
