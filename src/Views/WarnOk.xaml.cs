/*
 * Modal warning box that shows the given message and returns true from ShowDialog on OK or false
 * on Cancel.
 */
namespace QuizBowlMatch.Views {
    using QuizBowlMatch.ViewModel;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for WarnOk.xaml.
    /// </summary>
    public partial class WarnOk : Window { 
        public WarnOk(string msg) {
            InitializeComponent();
            Message.Text = msg;
        }

        private void OnOk(object sender, RoutedEventArgs e) {
            DialogResult = true;
        }

        private void OnCancel(object sender, RoutedEventArgs e) {
            DialogResult = false;
        }
    }
}
