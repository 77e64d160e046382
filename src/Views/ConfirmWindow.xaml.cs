/*
 * Modal confirmation prompt. The constructor puts the caller's message into the Message text
 * element, and the OK and Cancel handlers report the choice through DialogResult.
 */
namespace QuizBowlMatch.Views {
    using QuizBowlMatch.ViewModel;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for ConfirmWindow.xaml.
    /// </summary>
    public partial class ConfirmWindow : Window {
        public ConfirmWindow(string message) {
            InitializeComponent();
            Message.Text = message;
        }

        private void OnOk(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult on a window opened with ShowDialog closes it and makes
            // ShowDialog return this value.
            DialogResult = true;
        }

        private void OnCancel(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
