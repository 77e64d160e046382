namespace QuizBowlMatch
{
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using QuizBowlMatch.Model;
    using QuizBowlMatch.ViewModel;

    /// <summary>
    /// The host's window: the menu, the banner, the clock, the team count, the current question
    /// and a box for each team.
    /// </summary>
    public partial class MainWindow : Window
    {
        public static MainWindow gInstance;

        /// <summary>
        /// The question that bonus points are recorded against, counted from 1.
        /// </summary>
        public int mQuestionId = 1;

        public MainWindow()
        {
            gInstance = this;
            InitializeComponent();
            DataContext = AppLogic.gInstance.Data;
            LblQuestion.Content = "Question " + mQuestionId;

            // The first IPv4 address of this machine, if it has one.
            IPAddress address = Dns.GetHostAddresses(Dns.GetHostName()).FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork);
            LblIp.Content = address == null ? "" : address.ToString();
        }

        private void OnNextQuestion(object sender, RoutedEventArgs e)
        {
            mQuestionId++;
            LblQuestion.Content = "Question " + mQuestionId;
        }

        /// <summary>
        /// A layout load writes names and places into the teams without notification, so every
        /// team is refreshed.
        /// </summary>
        public void ConvertDataToInterface()
        {
            foreach (TeamData team in AppLogic.gInstance.Data.TeamsData)
            {
                team.Refresh();
            }
        }

        /// <summary>
        /// A team name box writes its text back when it loses focus, so the focused box is written
        /// back here before a save.
        /// </summary>
        public void ConvertDataFromInterface()
        {
            TextBox box = Keyboard.FocusedElement as TextBox;
            BindingExpression binding = box == null ? null : box.GetBindingExpression(TextBox.TextProperty);

            if (binding != null)
            {
                binding.UpdateSource();
            }
        }
    }
}
