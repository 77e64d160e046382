/*
 * Dialog for editing toss-up wrong-answer penalties. Its controls bind to the shared AppData
 * instance, so every edit takes effect immediately. The constructor snapshots the seven penalty
 * settings, OK keeps the edits, and Cancel writes the snapshot back to undo them.
 */
namespace QuizBowlMatch.Views {
    using QuizBowlMatch.Model;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for TossUpWrongAnswerPoints.xaml.
    /// </summary>
    public partial class TossUpWrongAnswerPoints : Window { 

        /// <summary>
        /// Snapshot of each AppData penalty setting as it was when the dialog opened; ResetSettings
        /// uses it to restore the values.
        /// </summary>
        int _wronganswerPenaltyIndex;
        int _wronganswerPoints;
        int _wronganswerEarlyPenaltyActionIndex;
        int _wrongnaswerEarlyPoints;
        int _wronganswerEarlyAnswerPenIndex;
        int _wronganswerEarlyPenOnIndex;
        int _wronganswerEarlyPenActionIndex;

        public TossUpWrongAnswerPoints() {
            InitializeComponent();

            this.DataContext = AppData.gInstance;
            // These values are copied in the constructor, before the user can change anything, so
            // they hold the pre-edit state.
            _wronganswerPoints = AppData.gInstance.WronganswerPoints;
            _wronganswerEarlyPenaltyActionIndex = AppData.gInstance.WronganswerEarlyPenaltyActionIndex;
            _wrongnaswerEarlyPoints = AppData.gInstance.WrongnaswerEarlyPoints;
            _wronganswerEarlyAnswerPenIndex = AppData.gInstance.WronganswerEarlyAnswerPenIndex;
            _wronganswerEarlyPenOnIndex = AppData.gInstance.WronganswerEarlyPenOnIndex;
            _wronganswerPenaltyIndex = AppData.gInstance.WronganswerPenaltyIndex;
            _wronganswerEarlyPenActionIndex = AppData.gInstance.WronganswerEarlyPenActionIndex;
        }

        private void ComboBoxItem_Selected(object sender, RoutedEventArgs e) {
            
        }

        private void BtnOk_Click(object sender, RoutedEventArgs e) {
            DialogResult = true;
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e) {
            // ResetSettings still runs after the close is requested, so the restored values land
            // on AppData after the dialog is dismissed.
            DialogResult = false;
            ResetSettings();
        }

        /// <summary>
        /// Writes all seven snapshot fields back to the AppData properties they were read from.
        /// </summary>
        private void ResetSettings() {
            AppData.gInstance.WronganswerPoints = _wronganswerPoints;
            AppData.gInstance.WronganswerEarlyPenaltyActionIndex = _wronganswerEarlyPenaltyActionIndex;
            AppData.gInstance.WrongnaswerEarlyPoints = _wrongnaswerEarlyPoints;
            AppData.gInstance.WronganswerEarlyAnswerPenIndex = _wronganswerEarlyAnswerPenIndex;
            AppData.gInstance.WronganswerEarlyPenOnIndex = _wronganswerEarlyPenOnIndex;
            AppData.gInstance.WronganswerPenaltyIndex = _wronganswerPenaltyIndex;
            AppData.gInstance.WronganswerEarlyPenActionIndex = _wronganswerEarlyPenActionIndex;
        }

        /// <summary>
        /// Keeps the penalty points in step with the chosen penalty type. Index 1 copies the
        /// toss-up value, so a 10-point toss-up gives a 10-point penalty, and index 0 sets the
        /// penalty to zero. Any other index leaves the points unchanged.
        /// </summary>
        private void WrongAnswerPen_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            if (AppData.gInstance.WronganswerPenaltyIndex == 1) {
                AppData.gInstance.WronganswerPoints = AppData.gInstance.TossUpPointValue;
            }
            if (AppData.gInstance.WronganswerPenaltyIndex == 0) {
                AppData.gInstance.WronganswerPoints = 0;
            }
        }
    }
}
