using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using QuizBowlMatch.Model;
using QuizBowlMatch.Utilities;

namespace QuizBowlMatch.ViewModel
{
    /// <summary>
    /// Created once at start. It builds the match data and decides the edition: PRO only when the
    /// machine key saved by a successful registration is this machine's key.
    /// </summary>
    internal class AppLogic
    {
        public static AppLogic gInstance;

        public static bool IsPro;

        private const string MachineKeyFile = "machine.key";

        private static readonly Regex gNotDigits = new Regex("[^0-9]");

        private static readonly Regex gNotDigitsOrMinus = new Regex("[^0-9-]");

        private GameClock mGameClock;

        public AppData Data { get; private set; }

        public AppLogic()
        {
            AppLogic.gInstance = this;

            Data = new AppData();
            Data.InitTeamData();
            Data.InitIndividualData();
            Data.InitRosterData();

            mGameClock = new GameClock();

            string keyFile = GetAppPath() + MachineKeyFile;
            IsPro = File.Exists(keyFile) && File.ReadAllText(keyFile) == GetMachineKey();
        }

        /// <summary>
        /// The drop-down index plus one, so index 0 means one team.
        /// </summary>
        public int GetNumTeams()
        {
            return Data.NumTeamsDropDownIndex + 1;
        }

        public TeamData GetTeamData(int id)
        {
            if (id < 0 || id >= Data.TeamsData.Count)
                return null;

            return Data.TeamsData[id];
        }

        /// <summary>
        /// The program's folder, ending in a separator.
        /// </summary>
        public string GetAppPath()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }

        public GameClock GetGameClock()
        {
            return mGameClock;
        }

        public string GetVersionString()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        public string GetMachineKey()
        {
            return new Licensing().GetHashedMacAddress();
        }

        /// <summary>
        /// Called once the licence server has accepted this machine.
        /// </summary>
        public void SaveMachineKey()
        {
            File.WriteAllText(GetAppPath() + MachineKeyFile, GetMachineKey());
        }

        /// <summary>
        /// Digits only, for starting scores and bonus points.
        /// </summary>
        public static bool IsTextAllowed(string text)
        {
            return !gNotDigits.IsMatch(text);
        }

        /// <summary>
        /// Digits and the minus sign, since adjustments can be negative.
        /// </summary>
        public static bool IsSignedTextAllowed(string text)
        {
            return !gNotDigitsOrMinus.IsMatch(text);
        }
    }
}
