/*
 * Modal upgrade prompt with OK and Cancel. Each handler records the choice in DialogResult and
 * then closes the window, so the caller reads true or false from ShowDialog.
 */
namespace QuizBowlMatch.Views {
    using QuizBowlMatch.ViewModel;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for UpgradeWindow.xaml
    /// </summary>
    public partial class UpgradeWindow : Window {
        public UpgradeWindow() {
            InitializeComponent();
        }

        private void OnOk(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        private void OnCancel(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }
    }
}
