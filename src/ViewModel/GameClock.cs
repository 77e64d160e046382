namespace QuizBowlMatch.ViewModel
{
    /// <summary>
    /// Keeps the length of the round in seconds.
    /// </summary>
    internal class GameClock
    {
        private int mTotalTime;

        public void SetTotalTime(int seconds)
        {
            mTotalTime = seconds;
        }
    }
}
