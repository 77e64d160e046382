namespace QuizBowlMatch.Controls
{
    using System.Windows.Controls;

    /// <summary>
    /// Shows a clock's time as m:ss, on the main window and on the public window.
    /// </summary>
    public partial class TimerDisplay : UserControl
    {
        public TimerDisplay()
        {
            InitializeComponent();
        }

        /// <summary>
        /// For example, 540 seconds shows as 9:00. The display looks the same whether the clock
        /// runs or not.
        /// </summary>
        public void RefreshTime(int seconds, bool running)
        {
            TimeText.Text = (seconds / 60) + ":" + (seconds % 60).ToString("00");
        }
    }
}
