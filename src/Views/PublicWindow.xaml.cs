namespace QuizBowlMatch.Views
{
    using System.Windows;
    using QuizBowlMatch.ViewModel;

    /// <summary>
    /// The audience's window: the banner, the clock and the team boxes, read-only, at their
    /// public-window places.
    /// </summary>
    public partial class PublicWindow : Window
    {
        public static PublicWindow gInstance;

        public PublicWindow()
        {
            gInstance = this;
            InitializeComponent();
            DataContext = AppLogic.gInstance.Data;
        }
    }
}
