/*
 * Holds the scoreboard program's settings and screen layout in one bindable object. WPF views
 * observe it through PropertyChanged, and it is saved to and read from JSON with
 * DataContractJsonSerializer. Most settings are a [DataMember] backing field behind a property
 * whose setter skips equal values, stores the new one and raises PropertyChanged; a few setters
 * also refresh team views, change window controls or keep paired flags in step. The Init methods
 * build the team, individual and roster lists first, and the load methods then deserialize a
 * separate AppData and copy its values into this instance through the setters, so bindings hear
 * each change. Deserialization runs neither constructors nor field initializers, so
 * OnDeserializing re-applies a few defaults, and the temporary copy never replaces the static
 * gInstance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using QuizBowlMatch.ViewModel;

namespace QuizBowlMatch.Model
{
    /// <summary>
    /// Only members marked [DataMember] go into the JSON, and each is keyed by its member name, so
    /// renaming a marked field changes the key and older files stop filling it. Unmarked state such
    /// as _showPublicIp, _settingsFile, _answerTime, _showAnswerTimer and RosterData starts fresh
    /// on every run.
    /// </summary>
    [DataContract]
    internal class AppData : INotifyPropertyChanged
    {
        /// <summary>
        /// Set by the constructor, so it always refers to the most recently constructed AppData.
        /// DataContractJsonSerializer creates objects without calling constructors, so the
        /// temporary instances read in the load methods leave it unchanged. ReInitIndividualData
        /// and Load read font sizes and the clock through it rather than through this.
        /// </summary>
        public static AppData gInstance;

        /// <summary>
        /// Registering in the constructor means a second `new AppData()` takes over gInstance from
        /// the first.
        /// </summary>
        public AppData()
        {
            AppData.gInstance = this;
        }

        /// <summary>
        /// Raised only through OnPropertyChanged; an empty property name, used after loads, tells
        /// WPF that every property may have changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;


        #region MathRelay

        /// <summary>
        /// The MR fields hold six round file paths, a combo-box index for the round count and a
        /// selected round id. Load restores them only on a full load, never with roundOnly.
        /// </summary>
        [DataMember]
        private int _MRNumRoundsIndex;

        /// <summary>
        /// Full path of the first round file; MRRound1Name derives its display text from it, so the
        /// two are announced together.
        /// </summary>
        [DataMember]
        private string _MRRound1File;

        [DataMember]
        private string _MRRound2File;

        [DataMember]
        private string _MRRound3File;

        [DataMember]
        private string _MRRound4File;

        [DataMember]
        private string _MRRound5File;

        [DataMember]
        private string _MRRound6File;

        /// <summary>
        /// Stored as given; nothing here checks it against the number of round files that are set.
        /// </summary>
        [DataMember]
        private int _MRSelectedRoundId;

        /// <summary>
        /// The setter announces MRRound1Name before MRRound1File because the name is computed from
        /// the file on each read and has no field of its own.
        /// </summary>
        public string MRRound1File
        {
            get { return _MRRound1File;  }
            set
            {
                if (_MRRound1File == value)
                    return;
                _MRRound1File = value;

                OnPropertyChanged("MRRound1Name");
                OnPropertyChanged("MRRound1File");
            }
        }

        /// <summary>
        /// Returns the file name without folder or extension, so "rounds/round1.json" shows as
        /// "round1"; a null file gives null. The empty setter lets a two-way binding write here
        /// without an error, and the written value is dropped.
        /// </summary>
        public string MRRound1Name
        {
            get { return Path.GetFileNameWithoutExtension(MRRound1File);  }
            set { }
        }

        /// <summary>
        /// Same pattern as round 1: an equal value returns early, and a new one also announces the
        /// derived MRRound2Name.
        /// </summary>
        public string MRRound2File
        {
            get { return _MRRound2File; }
            set
            {
                if (_MRRound2File == value)
                    return;
                _MRRound2File = value;

                OnPropertyChanged("MRRound2Name");
                OnPropertyChanged("MRRound2File");
            }
        }

        /// <summary>
        /// Derived from MRRound2File on every read; writes are ignored.
        /// </summary>
        public string MRRound2Name
        {
            get { return Path.GetFileNameWithoutExtension(MRRound2File); }
            set { }
        }

        public string MRRound3File
        {
            get { return _MRRound3File; }
            set
            {
                if (_MRRound3File == value)
                    return;
                _MRRound3File = value;

                OnPropertyChanged("MRRound3Name");
                OnPropertyChanged("MRRound3File");
            }
        }

        public string MRRound3Name
        {
            get { return Path.GetFileNameWithoutExtension(MRRound3File); }
            set { }
        }

        public string MRRound4File
        {
            get { return _MRRound4File; }
            set
            {
                if (_MRRound4File == value)
                    return;
                _MRRound4File = value;

                OnPropertyChanged("MRRound4Name");
                OnPropertyChanged("MRRound4File");
            }
        }

        public string MRRound4Name
        {
            get { return Path.GetFileNameWithoutExtension(MRRound4File); }
            set { }
        }

        public string MRRound5File
        {
            get { return _MRRound5File; }
            set
            {
                if (_MRRound5File == value)
                    return;
                _MRRound5File = value;

                OnPropertyChanged("MRRound5Name");
                OnPropertyChanged("MRRound5File");
            }
        }

        public string MRRound5Name
        {
            get { return Path.GetFileNameWithoutExtension(MRRound5File); }
            set { }
        }

        public string MRRound6File
        {
            get { return _MRRound6File; }
            set
            {
                if (_MRRound6File == value)
                    return;
                _MRRound6File = value;

                OnPropertyChanged("MRRound6Name");
                OnPropertyChanged("MRRound6File");
            }
        }

        public string MRRound6Name
        {
            get { return Path.GetFileNameWithoutExtension(MRRound6File); }
            set { }
        }

        /// <summary>
        /// Holds a combo-box position, not a count of rounds; the mapping from index to count lives
        /// in whatever view binds it.
        /// </summary>
        public int MRNumRoundsIndex
        {
            get { return _MRNumRoundsIndex; }
            set
            {
                if (_MRNumRoundsIndex == value)
                    return;
                _MRNumRoundsIndex = value;

                OnPropertyChanged("MRNumRoundsIndex");
            }
        }


        /// <summary>
        /// Plain stored id with an equality guard; it is saved and restored with the other MR
        /// values.
        /// </summary>
        public int MRSelectedRoundId
        {
            get { return _MRSelectedRoundId; }
            set
            {
                if (_MRSelectedRoundId == value)
                    return;
                _MRSelectedRoundId = value;

                OnPropertyChanged("MRSelectedRoundId");
            }
        }



        #endregion
        /// <summary>
        /// The initializer only applies to instances built with new. A deserialized copy gets false
        /// here unless the file supplies the member, and Load then passes that value on through
        /// UseTeams.
        /// </summary>
        [DataMember]
        private bool _useTeams = true;

        /// <summary>
        /// Players per team is this index plus one, so the default 3 gives four players in
        /// InitTeamData and ReInitPlayers.
        /// </summary>
        [DataMember]
        private int _playersPerTeamDropDownIndex = 3;

        /// <summary>
        /// Combo-box position restored by Load; its initial value 1 applies only to instances built
        /// in code.
        /// </summary>
        [DataMember]
        private int _timerExpiredDropDownIndex = 1;

        [DataMember]
        private int _fastModeIndex = 1;

        /// <summary>
        /// Kept as minutes:seconds text; the default "9:00" is a nine-minute round.
        /// </summary>
        [DataMember]
        private string _roundTimer = "9:00";

        /// <summary>
        /// ClockToSec turns this text into seconds for the game clock, so "9:00" becomes 540 in
        /// Load.
        /// </summary>
        [DataMember]
        private string _clockTime = "9:00";

        /// <summary>
        /// Target size of IndividualsData: InitIndividualData creates this many people and
        /// ReInitIndividualData grows the list up to it.
        /// </summary>
        [DataMember]
        private int _numPlayersIndividual = 40;

        /// <summary>
        /// Passed to every team and player created in InitTeamData and ReInitPlayers; changing it
        /// later leaves existing ones as they are.
        /// </summary>
        [DataMember]
        private int _fontSize = 20;

        [DataMember]
        private int _pubFontSize = 20;

        /// <summary>
        /// The five timeout names and the five durations below are repeated in SetDefaults, because
        /// that is the only place that sets them for deserialized copies; keep both lists the same.
        /// </summary>
        [DataMember]
        private string _timeout1Name = "30-Second Timeout";

        [DataMember]
        private string _timeout2Name = "60-Second Timeout";

        [DataMember]
        private string _timeout3Name = "Inquiry Time";

        [DataMember]
        private string _timeout4Name = "Rebuttal Time";

        [DataMember]
        private string _timeout5Name = "Halftime";

        /// <summary>
        /// Durations in seconds: 30, 60, 180, 180 and 300 (five minutes) for timeouts 1 to 5.
        /// </summary>
        [DataMember]
        private int _timeout1Seconds = 30;

        [DataMember]
        private int _timeout2Seconds = 60;

        [DataMember]
        private int _timeout3Seconds = 180;

        [DataMember]
        private int _timeout4Seconds = 180;

        [DataMember]
        private int _timeout5Seconds = 300;

        /// <summary>
        /// Written with the settings. LoadSimpleData reads back only names and positions from it,
        /// by index, into the list built by InitIndividualData.
        /// </summary>
        [DataMember]
        public PersonsCollection IndividualsData { get; set; }

        /// <summary>
        /// The layout and load loops index entries 0 to 9, so this list is expected to hold ten
        /// teams, as InitTeamData builds it.
        /// </summary>
        [DataMember]
        public List<TeamData> TeamsData { get; set; }

        /// <summary>
        /// Not a [DataMember]; the roster is written and read separately by SaveRoster and
        /// LoadRoster.
        /// </summary>
        public RosterData RosterData { get; set; }

        /// <summary>
        /// Public field without [DataMember], so it is never saved; nothing in this class reads or
        /// writes it.
        /// </summary>
        public List<LayoutTeam> _LayoutTeams;

        /// <summary>
        /// Not persisted, so it is true again at every start regardless of what the user last
        /// chose.
        /// </summary>
        private bool _showPublicIp = true;

        /// <summary>
        /// The default is a bare file name. Load later compares the banner's file name with this
        /// same name to decide whether to take the image from the program folder.
        /// </summary>
        [DataMember]
        private string _bannerPath = "logo_quizbowl_pro.png";

        [DataMember]
        private bool _showBanner = true;

        /// <summary>
        /// Runtime-only state bound as a Visibility value; it is not saved.
        /// </summary>
        private Visibility _showAnswerTimer = Visibility.Hidden;

        public Visibility ShowAnswerTimer
        {
            get
            {
                return _showAnswerTimer;
            }
            set
            {
                if (_showAnswerTimer == value)
                    return;
                _showAnswerTimer = value;

                OnPropertyChanged("ShowAnswerTimer");
            }
        }

        /// <summary>
        /// Runtime text for the answer timer; not saved, and null until something assigns it.
        /// </summary>
        private string _answerTime;

        public string AnswerTime
        {
            get
            {
                return _answerTime;
            }
            set
            {
                if (_answerTime == value)
                    return;
                _answerTime = value;

                OnPropertyChanged("AnswerTime");
            }
        }

        /// <summary>
        /// Color is a value type, so the equality check in the setter compares color values and
        /// assigning an identical color raises nothing.
        /// </summary>
        [DataMember]
        private Color _backColor1;

        public Color BackColor1
        {
            get
            {
                return _backColor1;
            }
            set
            {
                if (_backColor1 == value)
                    return;
                _backColor1 = value;

                OnPropertyChanged("BackColor1");
            }
        }

        [DataMember]
        private Color _backColor2;

        public Color BackColor2
        {
            get
            {
                return _backColor2;
            }
            set
            {
                if (_backColor2 == value)
                    return;
                _backColor2 = value;

                OnPropertyChanged("BackColor2");
            }
        }

        /// <summary>
        /// Also announces BannerFile, which is computed from this path and has no field of its own.
        /// </summary>
        public string BannerPath
        {
            get
            {
                return _bannerPath;
            }
            set
            {
                if (_bannerPath == value)
                    return;
                _bannerPath = value;

                OnPropertyChanged("BannerPath");
                OnPropertyChanged("BannerFile");
            }
        }

        /// <summary>
        /// File name without folder or extension, so "images/logo.png" shows as "logo"; the empty
        /// setter accepts and drops writes from two-way bindings.
        /// </summary>
        public string BannerFile
        {
            get
            {
                return Path.GetFileNameWithoutExtension(_bannerPath);
            }
            set
            {
                // Do nothing
            }
        }

        /// <summary>
        /// Persisted switch for showing the banner image; Load restores it right after BannerPath.
        /// </summary>
        public bool ShowBanner
        {
            get
            {
                return _showBanner;
            }
            set
            {
                if (_showBanner == value)
                    return;
                _showBanner = value;

                OnPropertyChanged("ShowBanner");
            }
        }

        /// <summary>
        /// Backed by _fastMode, which is declared at the end of the class; it is stored separately
        /// from FastModeIndex and Load restores both.
        /// </summary>
        public bool FastMode
        {
            get
            {
                return _fastMode;
            }
            set
            {
                if (_fastMode == value)
                    return;
                _fastMode = value;

                OnPropertyChanged("FastMode");
            }
        }

        /// <summary>
        /// [DataMember] sits on this property, so it is written under the name ViewReverse; its
        /// backing field _viewReverse carries the attribute as well.
        /// </summary>
        [DataMember]
        public bool ViewReverse
        {
            get
            {
                return _viewReverse;
            }
            set
            {
                if (_viewReverse == value)
                    return;

                _viewReverse = value;

                OnPropertyChanged("ViewReverse");
            }
        }

        /// <summary>
        /// Keeps _useTeams and _useIndividuals opposite. The guard returns only when both already
        /// agree with value, so assigning the current value still repairs a mismatched
        /// _useIndividuals. Only UseTeams is announced, not UseIndividuals.
        /// </summary>
        [DataMember]
        public bool UseTeams
        {
            get
            {
                return _useTeams;
            }
            set
            {
                if (_useTeams == value && _useIndividuals == !value)
                    return;
                _useTeams = value;
                _useIndividuals = !value;

                OnPropertyChanged("UseTeams");
            }
        }

        /// <summary>
        /// Name of the last settings file loaded or saved without "_data" in its name; not
        /// persisted.
        /// </summary>
        private string _settingsFile;

        public string SettingsFile
        {
            get
            {
                return _settingsFile;
            }
            set
            {
                if (_settingsFile == value)
                    return;

                _settingsFile = value;

                OnPropertyChanged("SettingsFile");
            }
        }

        /// <summary>
        /// Load assigns this first and also for roundOnly loads, so a round-only file still
        /// switches the round type.
        /// </summary>
        [DataMember]
        private int _roundType;
        public int RoundType
        {
            get
            {
                return _roundType;
            }
            set
            {
                if (_roundType == value)
                    return;

                _roundType = value;

                OnPropertyChanged("RoundType");
            }
        }

        /// <summary>
        /// Not persisted; it is rebuilt from the saved _useTeams whenever Load assigns UseTeams,
        /// which sets this to the opposite value.
        /// </summary>
        private bool _useIndividuals;

        /// <summary>
        /// Mirror of UseTeams: it flips _useTeams to the opposite but announces only
        /// UseIndividuals.
        /// </summary>
        public bool UseIndividuals
        {
            get
            {
                return _useIndividuals;
            }
            set
            {
                if (_useIndividuals == value)
                    return;

                _useIndividuals = value;
                _useTeams = !value;

                OnPropertyChanged("UseIndividuals");
            }
        }

        /// <summary>
        /// Combo-box position for the number of teams; Load skips it when roundOnly is set.
        /// </summary>
        [DataMember]
        private int _numTeamsDropDownIndex;
        /// <summary>
        /// Besides its own name it announces LayoutTeams and calls Refresh on every team so team
        /// views re-evaluate. The loop walks TeamsData, so InitTeamData must have run before this
        /// setter is used.
        /// </summary>
        public int NumTeamsDropDownIndex
        {
            get
            {
                return _numTeamsDropDownIndex;
            }
            set
            {
                if (_numTeamsDropDownIndex == value)
                    return;
                _numTeamsDropDownIndex = value;

                OnPropertyChanged("NumTeamsDropDownIndex");
                OnPropertyChanged("LayoutTeams");

                foreach (TeamData t in TeamsData)
                {
                    t.Refresh();
                }
            }
        }

        /// <summary>
        /// Only refreshes the teams; resizing their Players lists to the new count is left to
        /// ReInitPlayers.
        /// </summary>
        public int PlayersPerTeamDropDownIndex
        {
            get
            {
                return _playersPerTeamDropDownIndex;
            }
            set
            {
                if (_playersPerTeamDropDownIndex == value)
                    return;
                _playersPerTeamDropDownIndex = value;

                OnPropertyChanged("PlayersPerTeamDropDownIndex");

                // Walks TeamsData like NumTeamsDropDownIndex, so the team list must already exist.
                foreach (TeamData t in TeamsData)
                {
                    t.Refresh();
                }
            }
        }

        [DataMember]
        private int _orientationDropDownIndex;
        public int OrientationDropDownIndex
        {
            get
            {
                return _orientationDropDownIndex;
            }
            set
            {
                if (_orientationDropDownIndex == value)
                    return;
                _orientationDropDownIndex = value;

                OnPropertyChanged("OrientationDropDownIndex");
            }
        }

        /// <summary>
        /// Stored as text with no parsing here; Load restores it before ClockTime.
        /// </summary>
        public string RoundTimer
        {
            get
            {
                return _roundTimer;
            }
            set
            {
                if (_roundTimer == value)
                    return;

                _roundTimer = value;

                OnPropertyChanged("RoundTimer");
            }
        }

        /// <summary>
        /// Load passes this text through ClockToSec to set the game clock and both timers.
        /// </summary>
        public string ClockTime
        {
            get
            {
                return _clockTime;
            }
            set
            {
                if (_clockTime == value)
                    return;
                _clockTime = value;

                OnPropertyChanged("ClockTime");
            }
        }

        /// <summary>
        /// Replaces any existing IndividualsData with a new collection of _numPlayersIndividual
        /// people. Call it before LoadSimpleData, which writes into mPersons by index.
        /// </summary>
        public void InitIndividualData()
        {
            IndividualsData = new PersonsCollection();
            IndividualsData.SetDefaults(_numPlayersIndividual, false);
        }

        /// <summary>
        /// Only grows IndividualsData up to _numPlayersIndividual; when the setting is lower than
        /// the current count nothing is removed. IndividualsData must not be null.
        /// </summary>
        public void ReInitIndividualData()
        {
            if(_numPlayersIndividual > IndividualsData.mPersons.Count)
            {
                // Starting at the current count continues the numbering: with 40 people and a
                // setting of 42 the loop adds index 40 and 41 as "Empty 41" and "Empty 42".
                for (int i = IndividualsData.mPersons.Count; i < _numPlayersIndividual; i++)
                {
                    // Font sizes come from AppData.gInstance rather than this, which is the same
                    // object only while this is the most recently constructed AppData.
                    IndividualsData.AddPerson(new PersonsData("Empty " + (i + 1), -1, i, i + 1, "", AppData.gInstance.FontSize, AppData.gInstance.PubFontSize, 0, 0, 1));
                }
            }

        }

        /// <summary>
        /// Resizes every team's player list to the players-per-team setting (index plus one) while
        /// keeping existing players. New players are appended as "Empty n", with n counted from 1
        /// within the team. Their ids are i * players + j + 1, as InitTeamData gives them, so with 4
        /// players a new third player in team 1 gets id 7.
        /// </summary>
        public void ReInitPlayers()
        {
            // Fixed at ten to match InitTeamData, so TeamsData needs at least ten entries or the
            // indexer throws.
            int maxTeams = 10;
            int players = _playersPerTeamDropDownIndex + 1;

            for (int i = 0; i < maxTeams; ++i)
            {
                TeamData td = TeamsData[i];
                // Only the missing tail is added; existing players keep their names, ids and
                // positions.
                if (td.Players.Count < players)
                {
                    for (int j = td.Players.Count; j < players; j++)
                        td.Players.Add(new PersonsData("Empty " + (j + 1), i, j, i * players + j + 1, "", this.FontSize, this.PubFontSize, 0, 0, players));
                }

                else if (td.Players.Count > players)
                {
                    // Removing at index players each pass trims from the end: with 6 players and a
                    // setting of 4 it removes index 4 twice and keeps the first four.
                    while (td.Players.Count > players)
                    {
                        td.Players.RemoveAt(players);
                    }
                }
            }

        }

        /// <summary>
        /// Combo-box position restored by Load in both full and round-only loads.
        /// </summary>
        [DataMember]
        private int _coachDropDownIndex;
        public int CoachDropDownIndex
        {
            get
            {
                return _coachDropDownIndex;
            }
            set
            {
                if (_coachDropDownIndex == value)
                    return;
                _coachDropDownIndex = value;

                OnPropertyChanged("CoachDropDownIndex");
            }
        }

        /// <summary>
        /// Combo-box position for the round timer option; stored and restored like the other
        /// indices.
        /// </summary>
        [DataMember]
        private int _roundTimerDropDownIndex;
        public int RoundTimerDropDownIndex
        {
            get
            {
                return _roundTimerDropDownIndex;
            }
            set
            {
                if (_roundTimerDropDownIndex == value)
                    return;
                _roundTimerDropDownIndex = value;

                OnPropertyChanged("RoundTimerDropDownIndex");
            }
        }

        /// <summary>
        /// Default 1 applies only to instances built in code; a file lacking the member reads 0.
        /// </summary>
        public int TimerExpiredDropDownIndex
        {
            get
            {
                return _timerExpiredDropDownIndex;
            }
            set
            {
                if (_timerExpiredDropDownIndex == value)
                    return;
                _timerExpiredDropDownIndex = value;

                OnPropertyChanged("TimerExpiredDropDownIndex");
            }
        }

        /// <summary>
        /// Index form of the fast mode option, kept separately from the FastMode bool.
        /// </summary>
        public int FastModeIndex
        {
            get
            {
                return _fastModeIndex;
            }
            set
            {
                if (_fastModeIndex == value)
                    return;
                _fastModeIndex = value;

                OnPropertyChanged("FastModeIndex");
            }
        }

        /// <summary>
        /// Persisted flag restored by Load; the setter only stores and announces it.
        /// </summary>
        [DataMember]
        private bool _isFlipped;
        public bool IsFlipped
        {
            get
            {
                return _isFlipped;
            }
            set
            {
                if (_isFlipped == value)
                    return;
                _isFlipped = value;

                OnPropertyChanged("IsFlipped");
            }
        }

        /// <summary>
        /// Backing field for ViewReverse; it carries [DataMember] as well as the property.
        /// </summary>
        [DataMember]
        private bool _viewReverse;
        /// <summary>
        /// Initial scores for teams 1 to 10 default to 0 and are restored only on full loads, never
        /// with roundOnly.
        /// </summary>
        [DataMember]
        private int _team1InitScore;
        [DataMember]
        private int _team2InitScore;
        [DataMember]
        private int _team3InitScore;
        [DataMember]
        private int _team4InitScore;
        [DataMember]
        private int _team5InitScore;
        [DataMember]
        private int _team6InitScore;
        [DataMember]
        private int _team7InitScore;
        [DataMember]
        private int _team8InitScore;
        [DataMember]
        private int _team9InitScore;
        [DataMember]
        private int _team10InitScore;

        /// <summary>
        /// Changing this does not resize IndividualsData; ReInitIndividualData does that, and only
        /// upward.
        /// </summary>
        public int NumPlayersIndividual
        {
            get
            {
                return _numPlayersIndividual;
            }
            set
            {
                if (_numPlayersIndividual == value)
                    return;

                _numPlayersIndividual = value;

                OnPropertyChanged("NumPlayersIndividual");
            }
        }

        /// <summary>
        /// Used when creating teams and players; the setter changes no existing team or player.
        /// </summary>
        public int FontSize
        {
            get
            {
                return _fontSize;
            }
            set
            {
                if (_fontSize == value)
                    return;

                _fontSize = value;

                OnPropertyChanged("FontSize");
            }
        }

        /// <summary>
        /// Second font size handed to new teams and players alongside FontSize; existing ones are
        /// not updated here.
        /// </summary>
        public int PubFontSize
        {
            get
            {
                return _pubFontSize;
            }
            set
            {
                if (_pubFontSize == value)
                    return;

                _pubFontSize = value;

                OnPropertyChanged("PubFontSize");
            }
        }

        /// <summary>
        /// Free text restored by Load; null when neither code nor file sets it.
        /// </summary>
        [DataMember]
        private string _roundName;
        public string RoundName
        {
            get
            {
                return _roundName;
            }
            set
            {
                if (_roundName == value)
                    return;

                _roundName = value;

                OnPropertyChanged("RoundName");
            }
        }

        /// <summary>
        /// Stored and restored as given; nothing in this class applies it to team scores.
        /// </summary>
        [DataMember]
        private int _startingScore;
        public int StartingScore
        {
            get
            {
                return _startingScore;
            }
            set
            {
                if (_startingScore == value)
                    return;
                _startingScore = value;

                OnPropertyChanged("StartingScore");
            }
        }

        /// <summary>
        /// The three sound flags are independent bools; no setter here clears the others when one
        /// is set.
        /// </summary>
        [DataMember]
        private bool _sndStandard;
        public bool SndStandard
        {
            get
            {
                return _sndStandard;
            }
            set
            {
                if (_sndStandard == value)
                    return;
                _sndStandard = value;

                OnPropertyChanged("SndStandard");
            }
        }

        [DataMember]
        private bool _sndTeamSpecific;

        public bool SndTeamSpecific
        {
            get
            {
                return _sndTeamSpecific;
            }
            set
            {
                if (_sndTeamSpecific == value)
                    return;
                _sndTeamSpecific = value;

                OnPropertyChanged("SndTeamSpecific");
            }
        }

        [DataMember]
        private bool _sndPlayerSpecific;
        public bool SndPlayerSpecific
        {
            get
            {
                return _sndPlayerSpecific;
            }
            set
            {
                if (_sndPlayerSpecific == value)
                    return;
                _sndPlayerSpecific = value;

                OnPropertyChanged("SndPlayerSpecific");
            }
        }

        /// <summary>
        /// Stored as an int rather than a bool and restored by Load with the other sound settings.
        /// </summary>
        [DataMember]
        private int _sndPlaybackOn;

        public int SndPlaybackOn
        {
            get
            {
                return _sndPlaybackOn;
            }
            set
            {
                if (_sndPlaybackOn == value)
                    return;
                _sndPlaybackOn = value;

                OnPropertyChanged("SndPlaybackOn");
            }
        }
        /// <summary>
        /// Switch for the timeout feature; the five names and durations are kept whether it is on
        /// or off.
        /// </summary>
        [DataMember]
        private bool _useTimeouts;

        public bool UseTimeouts
        {
            get
            {
                return _useTimeouts;
            }
            set
            {
                if (_useTimeouts == value)
                    return;
                _useTimeouts = value;

                OnPropertyChanged("UseTimeouts");
            }
        }

        /// <summary>
        /// The five name setters and five seconds setters share one pattern: an equal value returns
        /// early, otherwise the field is stored and announced.
        /// </summary>
        public string Timeout1Name
        {
            get
            {
                return _timeout1Name;
            }
            set
            {
                if (_timeout1Name == value)
                    return;
                _timeout1Name = value;

                OnPropertyChanged("Timeout1Name");
            }
        }

        public string Timeout2Name
        {
            get
            {
                return _timeout2Name;
            }
            set
            {
                if (_timeout2Name == value)
                    return;
                _timeout2Name = value;

                OnPropertyChanged("Timeout2Name");
            }
        }

        public string Timeout3Name
        {
            get
            {
                return _timeout3Name;
            }
            set
            {
                if (_timeout3Name == value)
                    return;
                _timeout3Name = value;

                OnPropertyChanged("Timeout3Name");
            }
        }

        public string Timeout4Name
        {
            get
            {
                return _timeout4Name;
            }
            set
            {
                if (_timeout4Name == value)
                    return;
                _timeout4Name = value;

                OnPropertyChanged("Timeout4Name");
            }
        }

        public string Timeout5Name
        {
            get
            {
                return _timeout5Name;
            }
            set
            {
                if (_timeout5Name == value)
                    return;
                _timeout5Name = value;

                OnPropertyChanged("Timeout5Name");
            }
        }

        /// <summary>
        /// Seconds are not range-checked here; any int from the view or a file is kept as is.
        /// </summary>
        public int Timeout1Seconds
        {
            get
            {
                return _timeout1Seconds;
            }
            set
            {
                if (_timeout1Seconds == value)
                    return;
                _timeout1Seconds = value;

                OnPropertyChanged("Timeout1Seconds");
            }
        }

        public int Timeout2Seconds
        {
            get
            {
                return _timeout2Seconds;
            }
            set
            {
                if (_timeout2Seconds == value)
                    return;
                _timeout2Seconds = value;

                OnPropertyChanged("Timeout2Seconds");
            }
        }

        public int Timeout3Seconds
        {
            get
            {
                return _timeout3Seconds;
            }
            set
            {
                if (_timeout3Seconds == value)
                    return;
                _timeout3Seconds = value;

                OnPropertyChanged("Timeout3Seconds");
            }
        }

        public int Timeout4Seconds
        {
            get
            {
                return _timeout4Seconds;
            }
            set
            {
                if (_timeout4Seconds == value)
                    return;
                _timeout4Seconds = value;

                OnPropertyChanged("Timeout4Seconds");
            }
        }

        public int Timeout5Seconds
        {
            get
            {
                return _timeout5Seconds;
            }
            set
            {
                if (_timeout5Seconds == value)
                    return;
                _timeout5Seconds = value;

                OnPropertyChanged("Timeout5Seconds");
            }
        }

        /// <summary>
        /// Value and index are stored independently; nothing here ties the number to the chosen
        /// index.
        /// </summary>
        [DataMember]
        private int _timeoutAlertValue;

        public int TimeoutAlertValue
        {
            get
            {
                return _timeoutAlertValue;
            }
            set
            {
                if (_timeoutAlertValue == value)
                    return;
                _timeoutAlertValue = value;

                OnPropertyChanged("TimeoutAlertValue");
            }
        }

        [DataMember]
        private int _timeoutAlertIndex;

        public int TimeoutAlertIndex
        {
            get
            {
                return _timeoutAlertIndex;
            }
            set
            {
                if (_timeoutAlertIndex == value)
                    return;
                _timeoutAlertIndex = value;

                OnPropertyChanged("TimeoutAlertIndex");
            }
        }
        /// <summary>
        /// Switch for toss-up questions; TossUpPointValue below is kept regardless of it.
        /// </summary>
        [DataMember]
        private bool _useTossUpQuestions;

        public bool UseTossUpQuestions
        {
            get
            {
                return _useTossUpQuestions;
            }
            set
            {
                if (_useTossUpQuestions == value)
                    return;
                _useTossUpQuestions = value;

                OnPropertyChanged("UseTossUpQuestions");
            }
        }

        /// <summary>
        /// Points for a toss-up, 0 unless a file or view sets it.
        /// </summary>
        [DataMember]
        private int _tossUpPointValue;

        public int TossUpPointValue
        {
            get
            {
                return _tossUpPointValue;
            }
            set
            {
                if (_tossUpPointValue == value)
                    return;
                _tossUpPointValue = value;

                OnPropertyChanged("TossUpPointValue");
            }
        }

        /// <summary>
        /// The early bonus and early penalty options each come as an index plus a separate point
        /// value, all stored without cross-checks.
        /// </summary>
        [DataMember]
        private int _earlyBonusIndex;
        public int EarlyBonusIndex
        {
            get
            {
                return _earlyBonusIndex;
            }
            set
            {
                if (_earlyBonusIndex == value)
                    return;
                _earlyBonusIndex = value;

                OnPropertyChanged("EarlyBonusIndex");
            }
        }

        [DataMember]
        private int _earlyPenaltyIndex;
        public int EarlyPenaltyIndex
        {
            get
            {
                return _earlyPenaltyIndex;
            }
            set
            {
                if (_earlyPenaltyIndex == value)
                    return;
                _earlyPenaltyIndex = value;

                OnPropertyChanged("EarlyPenaltyIndex");
            }
        }

        [DataMember]

        private int _earlyBonusPoints;

        public int EarlyBonusPoints
        {
            get
            {
                return _earlyBonusPoints;
            }
            set
            {
                if (_earlyBonusPoints == value)
                    return;
                _earlyBonusPoints = value;

                OnPropertyChanged("EarlyBonusPoints");
            }
        }

        [DataMember]
        private int _earlyPenaltyPoints;

        public int EarlyPenaltyPoints
        {
            get
            {
                return _earlyPenaltyPoints;
            }
            set
            {
                if (_earlyPenaltyPoints == value)
                    return;
                _earlyPenaltyPoints = value;

                OnPropertyChanged("EarlyPenaltyPoints");
            }
        }

        /// <summary>
        /// The wrong-answer settings are indices and point values copied one by one in Load; none
        /// of their setters has side effects.
        /// </summary>
        [DataMember]
        private int _wronganswerPenaltyIndex;

        public int WronganswerPenaltyIndex
        {
            get
            {
                return _wronganswerPenaltyIndex;
            }
            set
            {
                if (_wronganswerPenaltyIndex == value)
                    return;
                _wronganswerPenaltyIndex = value;

                OnPropertyChanged("WronganswerPenaltyIndex");
            }
        }

        [DataMember]
        private int _wronganswerPoints;

        public int WronganswerPoints
        {
            get
            {
                return _wronganswerPoints;
            }
            set
            {
                if (_wronganswerPoints == value)
                    return;
                _wronganswerPoints = value;

                OnPropertyChanged("WronganswerPoints");
            }
        }

        [DataMember]
        private int _wronganswerEarlyPenaltyActionIndex;

        public int WronganswerEarlyPenaltyActionIndex
        {
            get
            {
                return _wronganswerEarlyPenaltyActionIndex;
            }
            set
            {
                if (_wronganswerEarlyPenaltyActionIndex == value)
                    return;
                _wronganswerEarlyPenaltyActionIndex = value;

                OnPropertyChanged("WronganswerEarlyPenaltyActionIndex");
            }
        }

        [DataMember]
        private int _wronganswerInvokePenaltyOnIndex;

        public int WronganswerInvokePenaltyOnIndex
        {
            get
            {
                return _wronganswerInvokePenaltyOnIndex;
            }
            set
            {
                if (_wronganswerInvokePenaltyOnIndex == value)
                    return;
                _wronganswerInvokePenaltyOnIndex = value;

                OnPropertyChanged("WronganswerInvokePenaltyOnIndex");
            }
        }

        /// <summary>
        /// The field and property names are used as they stand; since the field name is the JSON
        /// key, renaming it would stop existing files from filling it.
        /// </summary>
        [DataMember]
        private int _wrongnaswerEarlyPoints;

        public int WrongnaswerEarlyPoints
        {
            get
            {
                return _wrongnaswerEarlyPoints;
            }
            set
            {
                if (_wrongnaswerEarlyPoints == value)
                    return;
                _wrongnaswerEarlyPoints = value;

                OnPropertyChanged("WrongnaswerEarlyPoints");
            }
        }

        [DataMember]
        private int _wronganswerEarlyAnswerPenIndex;

        public int WronganswerEarlyAnswerPenIndex
        {
            get
            {
                return _wronganswerEarlyAnswerPenIndex;
            }
            set
            {
                if (_wronganswerEarlyAnswerPenIndex == value)
                    return;
                _wronganswerEarlyAnswerPenIndex = value;

                OnPropertyChanged("WronganswerEarlyAnswerPenIndex");
            }
        }

        [DataMember]
        private int _wronganswerEarlyPenOnIndex;

        public int WronganswerEarlyPenOnIndex
        {
            get
            {
                return _wronganswerEarlyPenOnIndex;
            }
            set
            {
                if (_wronganswerEarlyPenOnIndex == value)
                    return;
                _wronganswerEarlyPenOnIndex = value;

                OnPropertyChanged("WronganswerEarlyPenOnIndex");
            }
        }

        [DataMember]
        private int _wronganswerEarlyPenActionIndex;

        public int WronganswerEarlyPenActionIndex
        {
            get
            {
                return _wronganswerEarlyPenActionIndex;
            }
            set
            {
                if (_wronganswerEarlyPenActionIndex == value)
                    return;
                _wronganswerEarlyPenActionIndex = value;

                OnPropertyChanged("WronganswerEarlyPenActionIndex");
            }
        }

        /// <summary>
        /// Combo-box position for the ring-in limit; restored by Load after
        /// RinginidentIdentifyIndex.
        /// </summary>
        [DataMember]
        private int _ringinidentRingInLimitIndex;

        public int RinginidentRingInLimitIndex
        {
            get
            {
                return _ringinidentRingInLimitIndex;
            }
            set
            {
                if (_ringinidentRingInLimitIndex == value)
                    return;
                _ringinidentRingInLimitIndex = value;

                OnPropertyChanged("RinginidentRingInLimitIndex");
            }
        }

        /// <summary>
        /// Backs both the index binding and the UseFirstRingIn/UseAllRingIn radio pair, so each
        /// setter for it announces all three names.
        /// </summary>
        [DataMember]
        private int _ringinidentIdentifyIndex;

        public int RinginidentIdentifyIndex
        {
            get
            {
                return _ringinidentIdentifyIndex;
            }
            set
            {
                if (_ringinidentIdentifyIndex == value)
                    return;
                _ringinidentIdentifyIndex = value;

                // Announcing the two derived bools keeps both radio buttons in step when the index
                // changes from a combo box or a load.
                OnPropertyChanged("RinginidentIdentifyIndex");
                OnPropertyChanged("UseFirstRingIn");
                OnPropertyChanged("UseAllRingIn");
            }
        }
        /// <summary>
        /// True only while the identify index is 0; values other than 0 and 1 leave both radio
        /// properties false.
        /// </summary>
        public bool UseFirstRingIn
        {
            get
            {
                return _ringinidentIdentifyIndex == 0;
            }
            // The setter ignores value, so even assigning false selects index 0; it returns early
            // when 0 is already selected.
            set
            {
                if (_ringinidentIdentifyIndex == 0)
                    return;
                _ringinidentIdentifyIndex = 0;

                OnPropertyChanged("RinginidentIdentifyIndex");
                OnPropertyChanged("UseFirstRingIn");
                OnPropertyChanged("UseAllRingIn");
            }
        }

        /// <summary>
        /// True only while the identify index is 1; like UseFirstRingIn, its setter selects 1
        /// whatever value is assigned.
        /// </summary>
        public bool UseAllRingIn
        {
            get
            {
                return _ringinidentIdentifyIndex == 1;
            }
            set
            {
                if (_ringinidentIdentifyIndex == 1)
                    return;
                _ringinidentIdentifyIndex = 1;

                OnPropertyChanged("RinginidentIdentifyIndex");
                OnPropertyChanged("UseFirstRingIn");
                OnPropertyChanged("UseAllRingIn");
            }
        }

        /// <summary>
        /// The toss-up timer settings from here on are index/value pairs stored independently and
        /// copied one by one in Load.
        /// </summary>
        [DataMember]
        private int _tossuptimerRingInIndex;

        public int TossuptimerRingInIndex
        {
            get
            {
                return _tossuptimerRingInIndex;
            }
            set
            {
                if (_tossuptimerRingInIndex == value)
                    return;
                _tossuptimerRingInIndex = value;

                OnPropertyChanged("TossuptimerRingInIndex");
            }
        }

        [DataMember]
        private int _tossuptimerRingInValue;

        public int TossuptimerRingInValue
        {
            get
            {
                return _tossuptimerRingInValue;
            }
            set
            {
                if (_tossuptimerRingInValue == value)
                    return;
                _tossuptimerRingInValue = value;

                OnPropertyChanged("TossuptimerRingInValue");
            }
        }

        /// <summary>
        /// Index for the timed-answer option; its number of seconds is kept in
        /// _tossuptimerTimedAnswerValue.
        /// </summary>
        [DataMember]
        private int _tossuptimerTimedAnswerIndex;

        public int TossuptimerTimedAnswerIndex
        {
            get
            {
                return _tossuptimerTimedAnswerIndex;
            }
            set
            {
                if (_tossuptimerTimedAnswerIndex == value)
                    return;
                _tossuptimerTimedAnswerIndex = value;

                OnPropertyChanged("TossuptimerTimedAnswerIndex");
            }
        }

        [DataMember]
        private int _tossuptimerTimedAnswerExpSoundIndex;
        public int TossuptimerTimedAnswerExpSoundIndex
        {
            get
            {
                return _tossuptimerTimedAnswerExpSoundIndex;
            }
            set
            {
                if (_tossuptimerTimedAnswerExpSoundIndex == value)
                    return;
                _tossuptimerTimedAnswerExpSoundIndex = value;

                OnPropertyChanged("TossuptimerTimedAnswerExpSoundIndex");
            }
        }

        [DataMember]
        private int _tossuptimerTimedAnswerValue;

        public int TossuptimerTimedAnswerValue
        {
            get
            {
                return _tossuptimerTimedAnswerValue;
            }
            set
            {
                if (_tossuptimerTimedAnswerValue == value)
                    return;
                _tossuptimerTimedAnswerValue = value;

                OnPropertyChanged("TossuptimerTimedAnswerValue");
            }
        }

        /// <summary>
        /// Computation-time option and its value are separate members; either can be set without
        /// the other.
        /// </summary>
        [DataMember]
        private int _tossuptimerComputationTimeIndex;
        public int TossuptimerComputationTimeIndex
        {
            get
            {
                return _tossuptimerComputationTimeIndex;
            }
            set
            {
                if (_tossuptimerComputationTimeIndex == value)
                    return;
                _tossuptimerComputationTimeIndex = value;

                OnPropertyChanged("TossuptimerComputationTimeIndex");
            }
        }

        [DataMember]
        private int _tossuptimerComputationTimeValue;
        public int TossuptimerComputationTimeValue
        {
            get
            {
                return _tossuptimerComputationTimeValue;
            }
            set
            {
                if (_tossuptimerComputationTimeValue == value)
                    return;
                _tossuptimerComputationTimeValue = value;

                OnPropertyChanged("TossuptimerComputationTimeValue");
            }
        }

        [DataMember]
        private int _tossuptimerNonTimedReadingModeIndex;
        public int TossuptimerNonTimedReadingModeIndex
        {
            get
            {
                return _tossuptimerNonTimedReadingModeIndex;
            }
            set
            {
                if (_tossuptimerNonTimedReadingModeIndex == value)
                    return;
                _tossuptimerNonTimedReadingModeIndex = value;

                OnPropertyChanged("TossuptimerNonTimedReadingModeIndex");
            }
        }

        [DataMember]
        private int _tossuptimerPausedRingInTimerIndex;
        public int TossuptimerPausedRingInTimerIndex
        {
            get
            {
                return _tossuptimerPausedRingInTimerIndex;
            }
            set
            {
                if (_tossuptimerPausedRingInTimerIndex == value)
                    return;
                _tossuptimerPausedRingInTimerIndex = value;

                OnPropertyChanged("TossuptimerPausedRingInTimerIndex");
            }
        }


        /// <summary>
        /// The reset-on-incorrect option has three parts (on/off index, type index and a value),
        /// all stored without validation.
        /// </summary>
        [DataMember]
        private int _tossuptimerResetIncorrectIndex;
        public int TossuptimerResetIncorrectIndex
        {
            get
            {
                return _tossuptimerResetIncorrectIndex;
            }
            set
            {
                if (_tossuptimerResetIncorrectIndex == value)
                    return;
                _tossuptimerResetIncorrectIndex = value;

                OnPropertyChanged("TossuptimerResetIncorrectIndex");
            }
        }

        [DataMember]
        private int _tossuptimerResetIncorrectTypeIndex;
        public int TossuptimerResetIncorrectTypeIndex
        {
            get
            {
                return _tossuptimerResetIncorrectTypeIndex;
            }
            set
            {
                if (_tossuptimerResetIncorrectTypeIndex == value)
                    return;
                _tossuptimerResetIncorrectTypeIndex = value;

                OnPropertyChanged("TossuptimerResetIncorrectTypeIndex");
            }
        }

        [DataMember]
        private int _tossuptimerResetIncorrectValue;
        public int TossuptimerResetIncorrectValue
        {
            get
            {
                return _tossuptimerResetIncorrectValue;
            }
            set
            {
                if (_tossuptimerResetIncorrectValue == value)
                    return;
                _tossuptimerResetIncorrectValue = value;

                OnPropertyChanged("TossuptimerResetIncorrectValue");
            }
        }

        [DataMember]
        private int _tossuptimerAddTimeAfterIndex;
        public int TossuptimerAddTimeAfterIndex
        {
            get
            {
                return _tossuptimerAddTimeAfterIndex;
            }
            set
            {
                if (_tossuptimerAddTimeAfterIndex == value)
                    return;
                _tossuptimerAddTimeAfterIndex = value;

                OnPropertyChanged("TossuptimerAddTimeAfterIndex");
            }
        }


        [DataMember]
        private int _tossuptimerAddTimeAfterValue;
        public int TossuptimerAddTimeAfterValue
        {
            get
            {
                return _tossuptimerAddTimeAfterValue;
            }
            set
            {
                if (_tossuptimerAddTimeAfterValue == value)
                    return;
                _tossuptimerAddTimeAfterValue = value;

                OnPropertyChanged("TossuptimerAddTimeAfterValue");
            }
        }
        /// <summary>
        /// Preserve-minimum option index and value; restored by Load like the other toss-up timer
        /// members.
        /// </summary>
        [DataMember]
        private int _tossuptimerPreserveMinRingInIndex;
        public int TossuptimerPreserveMinRingInIndex
        {
            get
            {
                return _tossuptimerPreserveMinRingInIndex;
            }
            set
            {
                if (_tossuptimerPreserveMinRingInIndex == value)
                    return;
                _tossuptimerPreserveMinRingInIndex = value;

                OnPropertyChanged("TossuptimerPreserveMinRingInIndex");
            }
        }

        [DataMember]
        private int _tossuptimerPreserveMinRingInValue;
        public int TossuptimerPreserveMinRingInValue
        {
            get
            {
                return _tossuptimerPreserveMinRingInValue;
            }
            set
            {
                if (_tossuptimerPreserveMinRingInValue == value)
                    return;
                _tossuptimerPreserveMinRingInValue = value;

                OnPropertyChanged("TossuptimerPreserveMinRingInValue");
            }
        }
        [DataMember]
        private int _tossuptimerPlayRingInTimeSoundIndex;
        public int TossuptimerPlayRingInTimeSoundIndex
        {
            get
            {
                return _tossuptimerPlayRingInTimeSoundIndex;
            }
            set
            {
                if (_tossuptimerPlayRingInTimeSoundIndex == value)
                    return;
                _tossuptimerPlayRingInTimeSoundIndex = value;

                OnPropertyChanged("TossuptimerPlayRingInTimeSoundIndex");
            }
        }
        [DataMember]
        private int _tossuptimerDisplayRingTimerIndex;
        public int TossuptimerDisplayRingTimerIndex
        {
            get
            {
                return _tossuptimerDisplayRingTimerIndex;
            }
            set
            {
                if (_tossuptimerDisplayRingTimerIndex == value)
                    return;
                _tossuptimerDisplayRingTimerIndex = value;

                OnPropertyChanged("TossuptimerDisplayRingTimerIndex");
            }
        }
        [DataMember]
        private int _tossuptimerDisplayRingTimerValue;
        public int TossuptimerDisplayRingTimerValue
        {
            get
            {
                return _tossuptimerDisplayRingTimerValue;
            }
            set
            {
                if (_tossuptimerDisplayRingTimerValue == value)
                    return;
                _tossuptimerDisplayRingTimerValue = value;

                OnPropertyChanged("TossuptimerDisplayRingTimerValue");
            }
        }

        [DataMember]
        private int _tossuptimerPlayRingInAlertIndex;
        public int TossuptimerPlayRingInAlertIndex
        {
            get
            {
                return _tossuptimerPlayRingInAlertIndex;
            }
            set
            {
                if (_tossuptimerPlayRingInAlertIndex == value)
                    return;
                _tossuptimerPlayRingInAlertIndex = value;

                OnPropertyChanged("TossuptimerPlayRingInAlertIndex");
            }
        }
        /// <summary>
        /// Deserialized copies get 1 here from SetDefaults when a file lacks the member; instances
        /// built in code start at 0.
        /// </summary>
        [DataMember]
        private int _tossuptimerEarlyRingInDetIndex;
        public int TossuptimerEarlyRingInDetIndex
        {
            get
            {
                return _tossuptimerEarlyRingInDetIndex;
            }
            set
            {
                if (_tossuptimerEarlyRingInDetIndex == value)
                    return;
                _tossuptimerEarlyRingInDetIndex = value;

                OnPropertyChanged("TossuptimerEarlyRingInDetIndex");
            }
        }
        /// <summary>
        /// Also set to 1 by SetDefaults for deserialized copies that lack the member, and 0 for
        /// instances built in code.
        /// </summary>
        [DataMember]
        private int _tossuptimerAutoDetectRinginIndex;
        public int TossuptimerAutoDetectRinginIndex
        {
            get
            {
                return _tossuptimerAutoDetectRinginIndex;
            }
            set
            {
                if (_tossuptimerAutoDetectRinginIndex == value)
                    return;
                _tossuptimerAutoDetectRinginIndex = value;

                OnPropertyChanged("TossuptimerAutoDetectRinginIndex");
            }
        }

        /// <summary>
        /// Switch for bonus questions; the bonus part values and timers are kept whether it is on
        /// or off.
        /// </summary>
        [DataMember]
        private bool _activateBonusQuestions;

        public bool ActivateBonusQuestions
        {
            get
            {
                return _activateBonusQuestions;
            }
            set
            {
                if (_activateBonusQuestions == value)
                    return;
                _activateBonusQuestions = value;

                OnPropertyChanged("ActivateBonusQuestions");
            }
        }

        [DataMember]
        private int _bonusControlIndex;

        public int BonusControlIndex
        {
            get
            {
                return _bonusControlIndex;
            }
            set
            {
                if (_bonusControlIndex == value)
                    return;
                _bonusControlIndex = value;

                OnPropertyChanged("BonusControlIndex");
            }
        }

        [DataMember]
        private int _bonusQuestionFollowTossupIndex;

        public int BonusQuestionFollowTossupIndex
        {
            get
            {
                return _bonusQuestionFollowTossupIndex;
            }
            set
            {
                if (_bonusQuestionFollowTossupIndex == value)
                    return;
                _bonusQuestionFollowTossupIndex = value;

                OnPropertyChanged("BonusQuestionFollowTossupIndex");
            }
        }

        /// <summary>
        /// Radio index 0 to 6 selects how many parts a bonus has: indices 0 to 4 map to
        /// IsBonusPart1Checked to IsBonusPart5Checked, 5 to IsBonusPart8Checked and 6 to
        /// IsBonusPart10Checked.
        /// </summary>
        [DataMember]
        private int _bonuspartvaluesPartRadioIndex;

        /// <summary>
        /// Unlike the radio setters, this setter does not test _changingPart; it announces the
        /// index and all seven radio properties, then clears _changingPart.
        /// </summary>
        public int BonuspartvaluesPartRadioIndex
        {
            get
            {
                return _bonuspartvaluesPartRadioIndex;
            }
            set
            {
                if (_bonuspartvaluesPartRadioIndex == value)
                    return;
                _bonuspartvaluesPartRadioIndex = value;

                OnPropertyChanged("BonuspartvaluesPartRadioIndex");

                // All seven radios are announced so the previously checked one reads false and the
                // new one reads true.
                OnPropertyChanged("IsBonusPart1Checked");
                OnPropertyChanged("IsBonusPart2Checked");
                OnPropertyChanged("IsBonusPart3Checked");
                OnPropertyChanged("IsBonusPart4Checked");
                OnPropertyChanged("IsBonusPart5Checked");
                OnPropertyChanged("IsBonusPart8Checked");
                OnPropertyChanged("IsBonusPart10Checked");
                _changingPart = false;

            }
        }

        /// <summary>
        /// Radio for index 0. Setters of this kind ignore value: any assignment, true or false,
        /// selects this index unless the guard or the equality check returns first.
        /// </summary>
        public bool IsBonusPart1Checked
        {
            get
            {
                return _bonuspartvaluesPartRadioIndex == 0;
            }
            set
            {
                // Writes arriving while another radio setter is raising notifications are dropped,
                // so a binding that answers a notification cannot move the index a second time.
                if (_changingPart)
                    return;

                if (_bonuspartvaluesPartRadioIndex == 0)
                    return;
                // The guard is raised before the index changes and the notifications go out, and
                // it is lowered only after the last one.
                _changingPart = true;

                _bonuspartvaluesPartRadioIndex = 0;

                OnPropertyChanged("BonuspartvaluesPartRadioIndex");
                OnPropertyChanged("IsBonusPart1Checked");
                OnPropertyChanged("IsBonusPart2Checked");
                OnPropertyChanged("IsBonusPart3Checked");
                OnPropertyChanged("IsBonusPart4Checked");
                OnPropertyChanged("IsBonusPart5Checked");
                OnPropertyChanged("IsBonusPart8Checked");
                OnPropertyChanged("IsBonusPart10Checked");
                _changingPart = false;
            }
        }

        /// <summary>
        /// Radio for index 1; same guard and notification sequence as IsBonusPart1Checked.
        /// </summary>
        public bool IsBonusPart2Checked
        {
            get
            {
                return _bonuspartvaluesPartRadioIndex == 1;
            }
            set
            {
                if (_changingPart)
                    return;

                if (_bonuspartvaluesPartRadioIndex == 1)
                    return;
                _changingPart = true;

                _bonuspartvaluesPartRadioIndex = 1;

                OnPropertyChanged("BonuspartvaluesPartRadioIndex");
                OnPropertyChanged("IsBonusPart1Checked");
                OnPropertyChanged("IsBonusPart2Checked");
                OnPropertyChanged("IsBonusPart3Checked");
                OnPropertyChanged("IsBonusPart4Checked");
                OnPropertyChanged("IsBonusPart5Checked");
                OnPropertyChanged("IsBonusPart8Checked");
                OnPropertyChanged("IsBonusPart10Checked");
                _changingPart = false;
            }
        }

        public bool IsBonusPart3Checked
        {
            get
            {
                return _bonuspartvaluesPartRadioIndex == 2;
            }
            set
            {
                if (_changingPart)
                    return;

                if (_bonuspartvaluesPartRadioIndex == 2)
                    return;
                _changingPart = true;

                _bonuspartvaluesPartRadioIndex = 2;

                OnPropertyChanged("BonuspartvaluesPartRadioIndex");
                OnPropertyChanged("IsBonusPart1Checked");
                OnPropertyChanged("IsBonusPart2Checked");
                OnPropertyChanged("IsBonusPart3Checked");
                OnPropertyChanged("IsBonusPart4Checked");
                OnPropertyChanged("IsBonusPart5Checked");
                OnPropertyChanged("IsBonusPart8Checked");
                OnPropertyChanged("IsBonusPart10Checked");
                _changingPart = false;
            }
        }

        public bool IsBonusPart4Checked
        {
            get
            {
                return _bonuspartvaluesPartRadioIndex == 3;
            }
            set
            {
                if (_changingPart)
                    return;

                if (_bonuspartvaluesPartRadioIndex == 3)
                    return;
                _changingPart = true;

                _bonuspartvaluesPartRadioIndex = 3;

                OnPropertyChanged("BonuspartvaluesPartRadioIndex");
                OnPropertyChanged("IsBonusPart1Checked");
                OnPropertyChanged("IsBonusPart2Checked");
                OnPropertyChanged("IsBonusPart3Checked");
                OnPropertyChanged("IsBonusPart4Checked");
                OnPropertyChanged("IsBonusPart5Checked");
                OnPropertyChanged("IsBonusPart8Checked");
                OnPropertyChanged("IsBonusPart10Checked");
                _changingPart = false;
            }
        }

        public bool IsBonusPart5Checked
        {
            get
            {
                return _bonuspartvaluesPartRadioIndex == 4;
            }
            set
            {
                if (_changingPart)
                    return;

                if (_bonuspartvaluesPartRadioIndex == 4)
                    return;
                _changingPart = true;

                _bonuspartvaluesPartRadioIndex = 4;

                OnPropertyChanged("BonuspartvaluesPartRadioIndex");
                OnPropertyChanged("IsBonusPart1Checked");
                OnPropertyChanged("IsBonusPart2Checked");
                OnPropertyChanged("IsBonusPart3Checked");
                OnPropertyChanged("IsBonusPart4Checked");
                OnPropertyChanged("IsBonusPart5Checked");
                OnPropertyChanged("IsBonusPart8Checked");
                OnPropertyChanged("IsBonusPart10Checked");
                _changingPart = false;
            }
        }

        /// <summary>
        /// Radio for index 5; its name refers to the eight-part option whose total is
        /// BonuspartSumPart8.
        /// </summary>
        public bool IsBonusPart8Checked
        {
            get
            {
                return _bonuspartvaluesPartRadioIndex == 5;
            }
            set
            {
                if (_changingPart)
                    return;

                if (_bonuspartvaluesPartRadioIndex == 5)
                    return;
                _changingPart = true;

                _bonuspartvaluesPartRadioIndex = 5;

                OnPropertyChanged("BonuspartvaluesPartRadioIndex");
                OnPropertyChanged("IsBonusPart1Checked");
                OnPropertyChanged("IsBonusPart2Checked");
                OnPropertyChanged("IsBonusPart3Checked");
                OnPropertyChanged("IsBonusPart4Checked");
                OnPropertyChanged("IsBonusPart5Checked");
                OnPropertyChanged("IsBonusPart8Checked");
                OnPropertyChanged("IsBonusPart10Checked");
                _changingPart = false;
            }
        }

        /// <summary>
        /// Radio for index 6, the ten-part option whose total is BonuspartSumPart10.
        /// </summary>
        public bool IsBonusPart10Checked
        {
            get
            {
                return _bonuspartvaluesPartRadioIndex == 6;
            }
            set
            {
                if (_changingPart)
                    return;

                if (_bonuspartvaluesPartRadioIndex == 6)
                    return;
                _changingPart = true;


                _bonuspartvaluesPartRadioIndex = 6;

                OnPropertyChanged("BonuspartvaluesPartRadioIndex");
                OnPropertyChanged("IsBonusPart1Checked");
                OnPropertyChanged("IsBonusPart2Checked");
                OnPropertyChanged("IsBonusPart3Checked");
                OnPropertyChanged("IsBonusPart4Checked");
                OnPropertyChanged("IsBonusPart5Checked");
                OnPropertyChanged("IsBonusPart8Checked");
                OnPropertyChanged("IsBonusPart10Checked");
                _changingPart = false;
            }
        }

        /// <summary>
        /// Part N of the bonus layout has N boxes for N of 1 to 5, and each box setter also
        /// announces that part's BonuspartSumPartN.
        /// </summary>
        [DataMember]
        private int _bonuspart1PartBox1;

        public int Bonuspart1PartBox1
        {
            get
            {
                return _bonuspart1PartBox1;
            }
            set
            {
                if (_bonuspart1PartBox1 == value)
                    return;
                _bonuspart1PartBox1 = value;

                OnPropertyChanged("Bonuspart1PartBox1");
                OnPropertyChanged("BonuspartSumPart1");
            }
        }

        /// <summary>
        /// First of two boxes for the two-part option; both feed BonuspartSumPart2.
        /// </summary>
        [DataMember]
        private int _bonuspart2PartBox1;

        public int Bonuspart2PartBox1
        {
            get
            {
                return _bonuspart2PartBox1;
            }
            set
            {
                if (_bonuspart2PartBox1 == value)
                    return;
                _bonuspart2PartBox1 = value;

                OnPropertyChanged("Bonuspart2PartBox1");
                OnPropertyChanged("BonuspartSumPart2");

            }
        }

        [DataMember]
        private int _bonuspart2PartBox2;

        public int Bonuspart2PartBox2
        {
            get
            {
                return _bonuspart2PartBox2;
            }
            set
            {
                if (_bonuspart2PartBox2 == value)
                    return;
                _bonuspart2PartBox2 = value;

                OnPropertyChanged("Bonuspart2PartBox2");
                OnPropertyChanged("BonuspartSumPart2");
            }
        }

        [DataMember]
        private int _bonuspart3PartBox1;

        public int Bonuspart3PartBox1
        {
            get
            {
                return _bonuspart3PartBox1;
            }
            set
            {
                if (_bonuspart3PartBox1 == value)
                    return;
                _bonuspart3PartBox1 = value;

                OnPropertyChanged("Bonuspart3PartBox1");
                OnPropertyChanged("BonuspartSumPart3");
            }
        }

        [DataMember]
        private int _bonuspart3PartBox2;

        public int Bonuspart3PartBox2
        {
            get
            {
                return _bonuspart3PartBox2;
            }
            set
            {
                if (_bonuspart3PartBox2 == value)
                    return;
                _bonuspart3PartBox2 = value;

                OnPropertyChanged("Bonuspart3PartBox2");
                OnPropertyChanged("BonuspartSumPart3");
            }
        }

        [DataMember]
        private int _bonuspart3PartBox3;

        public int Bonuspart3PartBox3
        {
            get
            {
                return _bonuspart3PartBox3;
            }
            set
            {
                if (_bonuspart3PartBox3 == value)
                    return;
                _bonuspart3PartBox3 = value;

                OnPropertyChanged("Bonuspart3PartBox3");
                OnPropertyChanged("BonuspartSumPart3");
            }
        }

        [DataMember]
        private int _bonuspart4PartBox1;

        public int Bonuspart4PartBox1
        {
            get
            {
                return _bonuspart4PartBox1;
            }
            set
            {
                if (_bonuspart4PartBox1 == value)
                    return;
                _bonuspart4PartBox1 = value;

                OnPropertyChanged("Bonuspart4PartBox1");
                OnPropertyChanged("BonuspartSumPart4");
            }
        }

        [DataMember]
        private int _bonuspart4PartBox2;

        public int Bonuspart4PartBox2
        {
            get
            {
                return _bonuspart4PartBox2;
            }
            set
            {
                if (_bonuspart4PartBox2 == value)
                    return;
                _bonuspart4PartBox2 = value;

                OnPropertyChanged("Bonuspart4PartBox2");
                OnPropertyChanged("BonuspartSumPart4");
            }
        }

        [DataMember]
        private int _bonuspart4PartBox3;

        public int Bonuspart4PartBox3
        {
            get
            {
                return _bonuspart4PartBox3;
            }
            set
            {
                if (_bonuspart4PartBox3 == value)
                    return;
                _bonuspart4PartBox3 = value;

                OnPropertyChanged("Bonuspart4PartBox3");
                OnPropertyChanged("BonuspartSumPart4");
            }
        }

        [DataMember]
        private int _bonuspart4PartBox4;

        public int Bonuspart4PartBox4
        {
            get
            {
                return _bonuspart4PartBox4;
            }
            set
            {
                if (_bonuspart4PartBox4 == value)
                    return;
                _bonuspart4PartBox4 = value;

                OnPropertyChanged("Bonuspart4PartBox4");
                OnPropertyChanged("BonuspartSumPart4");
            }
        }

        [DataMember]
        private int _bonuspart5PartBox1;

        public int Bonuspart5PartBox1
        {
            get
            {
                return _bonuspart5PartBox1;
            }
            set
            {
                if (_bonuspart5PartBox1 == value)
                    return;
                _bonuspart5PartBox1 = value;

                OnPropertyChanged("Bonuspart5PartBox1");
                OnPropertyChanged("BonuspartSumPart5");
            }
        }

        [DataMember]
        private int _bonuspart5PartBox2;

        public int Bonuspart5PartBox2
        {
            get
            {
                return _bonuspart5PartBox2;
            }
            set
            {
                if (_bonuspart5PartBox2 == value)
                    return;
                _bonuspart5PartBox2 = value;

                OnPropertyChanged("Bonuspart5PartBox2");
                OnPropertyChanged("BonuspartSumPart5");
            }
        }

        [DataMember]
        private int _bonuspart5PartBox3;

        public int Bonuspart5PartBox3
        {
            get
            {
                return _bonuspart5PartBox3;
            }
            set
            {
                if (_bonuspart5PartBox3 == value)
                    return;
                _bonuspart5PartBox3 = value;

                OnPropertyChanged("Bonuspart5PartBox3");
                OnPropertyChanged("BonuspartSumPart5");
            }
        }

        [DataMember]
        private int _bonuspart5PartBox4;

        public int Bonuspart5PartBox4
        {
            get
            {
                return _bonuspart5PartBox4;
            }
            set
            {
                if (_bonuspart5PartBox4 == value)
                    return;
                _bonuspart5PartBox4 = value;

                OnPropertyChanged("Bonuspart5PartBox4");
                OnPropertyChanged("BonuspartSumPart5");
            }
        }

        [DataMember]
        private int _bonuspart5PartBox5;

        public int Bonuspart5PartBox5
        {
            get
            {
                return _bonuspart5PartBox5;
            }
            set
            {
                if (_bonuspart5PartBox5 == value)
                    return;
                _bonuspart5PartBox5 = value;

                OnPropertyChanged("Bonuspart5PartBox5");
                OnPropertyChanged("BonuspartSumPart5");
            }
        }

        /// <summary>
        /// The eight-part option has one box that holds the per-part value; BonuspartSumPart8
        /// multiplies it by 8.
        /// </summary>
        [DataMember]
        private int _bonuspart8PartBox1;

        public int Bonuspart8PartBox1
        {
            get
            {
                return _bonuspart8PartBox1;
            }
            set
            {
                if (_bonuspart8PartBox1 == value)
                    return;
                _bonuspart8PartBox1 = value;

                OnPropertyChanged("Bonuspart8PartBox1");
                OnPropertyChanged("BonuspartSumPart8");
            }
        }

        /// <summary>
        /// The ten-part option also has one box; BonuspartSumPart10 multiplies it by 10.
        /// </summary>
        [DataMember]
        private int _bonuspart10PartBox1;

        public int Bonuspart10PartBox1
        {
            get
            {
                return _bonuspart10PartBox1;
            }
            set
            {
                if (_bonuspart10PartBox1 == value)
                    return;
                _bonuspart10PartBox1 = value;

                OnPropertyChanged("Bonuspart10PartBox1");
                OnPropertyChanged("BonuspartSumPart10");
            }
        }

        /// <summary>
        /// Sweep option index and its value are stored independently, like the other index/value
        /// pairs.
        /// </summary>
        [DataMember]
        private int _bonuspartQuestSweepIndex;
        public int BonuspartQuestSweepIndex
        {
            get
            {
                return _bonuspartQuestSweepIndex;
            }
            set
            {
                if (_bonuspartQuestSweepIndex == value)
                    return;
                _bonuspartQuestSweepIndex = value;

                OnPropertyChanged("BonuspartQuestSweepIndex");
            }
        }

        [DataMember]
        private int _bonuspartQuestSweepValue;
        public int BonuspartQuestSweepValue
        {
            get
            {
                return _bonuspartQuestSweepValue;
            }
            set
            {
                if (_bonuspartQuestSweepValue == value)
                    return;
                _bonuspartQuestSweepValue = value;

                OnPropertyChanged("BonuspartQuestSweepValue");
            }
        }

        /// <summary>
        /// The sums have getters only and are refreshed when a box setter announces them; for one
        /// part the sum is the single box.
        /// </summary>
        public int BonuspartSumPart1
        {
            get
            {
                return _bonuspart1PartBox1;
            }
        }

        /// <summary>
        /// Adds both boxes, so 10 and 15 give 25.
        /// </summary>
        public int BonuspartSumPart2
        {
            get
            {
                return _bonuspart2PartBox1 + _bonuspart2PartBox2;
            }
        }

        /// <summary>
        /// Adds all three boxes, so 10, 20 and 30 give 60.
        /// </summary>
        public int BonuspartSumPart3
        {
            get
            {
                return _bonuspart3PartBox1 + _bonuspart3PartBox2 + _bonuspart3PartBox3;
            }
        }

        public int BonuspartSumPart4
        {
            get
            {
                return _bonuspart4PartBox1 + _bonuspart4PartBox2 + _bonuspart4PartBox3 + _bonuspart4PartBox4;
            }
        }

        public int BonuspartSumPart5
        {
            get
            {
                return _bonuspart5PartBox1 + _bonuspart5PartBox2 + _bonuspart5PartBox3 + _bonuspart5PartBox4 + _bonuspart5PartBox5;
            }
        }

        /// <summary>
        /// One box times eight, so a box of 5 gives 40.
        /// </summary>
        public int BonuspartSumPart8
        {
            get
            {
                return _bonuspart8PartBox1 * 8;
            }
        }

        /// <summary>
        /// One box times ten, so a box of 5 gives 50.
        /// </summary>
        public int BonuspartSumPart10
        {
            get
            {
                return _bonuspart10PartBox1 * 10;
            }
        }

        /// <summary>
        /// Rebounding settings: an enable index and an immediate index, both stored without side
        /// effects.
        /// </summary>
        [DataMember]
        private int _reboundingbouncebackEnableIndex;

        public int ReboundingbouncebackEnableIndex
        {
            get
            {
                return _reboundingbouncebackEnableIndex;
            }
            set
            {
                if (_reboundingbouncebackEnableIndex == value)
                    return;
                _reboundingbouncebackEnableIndex = value;

                OnPropertyChanged("ReboundingbouncebackEnableIndex");
            }
        }

        [DataMember]
        private int _reboundingbouncebackImmediateIndex;

        public int ReboundingbouncebackImmediateIndex
        {
            get
            {
                return _reboundingbouncebackImmediateIndex;
            }
            set
            {
                if (_reboundingbouncebackImmediateIndex == value)
                    return;
                _reboundingbouncebackImmediateIndex = value;

                OnPropertyChanged("ReboundingbouncebackImmediateIndex");
            }
        }

        /// <summary>
        /// Bonus question timer settings; the controlling-team and other-team values below are
        /// separate ints.
        /// </summary>
        [DataMember]
        private int _bonusquestiontimerComputationTimeIndex;
        public int BonusquestiontimerComputationTimeIndex
        {
            get
            {
                return _bonusquestiontimerComputationTimeIndex;
            }
            set
            {
                if (_bonusquestiontimerComputationTimeIndex == value)
                    return;
                _bonusquestiontimerComputationTimeIndex = value;

                OnPropertyChanged("BonusquestiontimerComputationTimeIndex");
            }
        }

        [DataMember]
        private int _bonusquestiontimerTimedAnswerIndex;

        public int BonusquestiontimerTimedAnswerIndex
        {
            get
            {
                return _bonusquestiontimerTimedAnswerIndex;
            }
            set
            {
                if (_bonusquestiontimerTimedAnswerIndex == value)
                    return;
                _bonusquestiontimerTimedAnswerIndex = value;

                OnPropertyChanged("BonusquestiontimerTimedAnswerIndex");
            }
        }

        [DataMember]
        private int _bonusquestiontimerControllingTeamValue;

        public int BonusquestiontimerControllingTeamValue
        {
            get
            {
                return _bonusquestiontimerControllingTeamValue;
            }
            set
            {
                if (_bonusquestiontimerControllingTeamValue == value)
                    return;
                _bonusquestiontimerControllingTeamValue = value;

                OnPropertyChanged("BonusquestiontimerControllingTeamValue");
            }
        }

        [DataMember]
        private int _bonusquestiontimerOtherTeamValue;

        public int BonusquestiontimerOtherTeamValue
        {
            get
            {
                return _bonusquestiontimerOtherTeamValue;
            }
            set
            {
                if (_bonusquestiontimerOtherTeamValue == value)
                    return;
                _bonusquestiontimerOtherTeamValue = value;

                OnPropertyChanged("BonusquestiontimerOtherTeamValue");
            }
        }

        [DataMember]
        private int _bonusquestiontimerTimeImmIndex;
        public int BonusquestiontimerTimeImmIndex
        {
            get
            {
                return _bonusquestiontimerTimeImmIndex;
            }
            set
            {
                if (_bonusquestiontimerTimeImmIndex == value)
                    return;
                _bonusquestiontimerTimeImmIndex = value;

                OnPropertyChanged("BonusquestiontimerTimeImmIndex");
            }
        }

        [DataMember]
        private int _bonusquestiontimerCompTimeContTeamIndex;
        public int BonusquestiontimerCompTimeContTeamIndex
        {
            get
            {
                return _bonusquestiontimerCompTimeContTeamIndex;
            }
            set
            {
                if (_bonusquestiontimerCompTimeContTeamIndex == value)
                    return;
                _bonusquestiontimerCompTimeContTeamIndex = value;

                OnPropertyChanged("BonusquestiontimerCompTimeContTeamIndex");
            }
        }

        [DataMember]
        private int _bonusquestiontimerPlayAnswerExpSoundIndex;
        public int BonusquestiontimerPlayAnswerExpSoundIndex
        {
            get
            {
                return _bonusquestiontimerPlayAnswerExpSoundIndex;
            }
            set
            {
                if (_bonusquestiontimerPlayAnswerExpSoundIndex == value)
                    return;
                _bonusquestiontimerPlayAnswerExpSoundIndex = value;

                OnPropertyChanged("BonusquestiontimerPlayAnswerExpSoundIndex");
            }
        }


        /// <summary>
        /// Bonus deliberation settings: index/value pairs restored one by one in Load.
        /// </summary>
        [DataMember]
        private int _bonusquestiondelibDelibIndex;
        public int BonusquestiondelibDelibIndex
        {
            get
            {
                return _bonusquestiondelibDelibIndex;
            }
            set
            {
                if (_bonusquestiondelibDelibIndex == value)
                    return;
                _bonusquestiondelibDelibIndex = value;

                OnPropertyChanged("BonusquestiondelibDelibIndex");
            }
        }

        [DataMember]
        private int _bonusquestiondelibDelibValue;
        public int BonusquestiondelibDelibValue
        {
            get
            {
                return _bonusquestiondelibDelibValue;
            }
            set
            {
                if (_bonusquestiondelibDelibValue == value)
                    return;
                _bonusquestiondelibDelibValue = value;

                OnPropertyChanged("BonusquestiondelibDelibValue");
            }
        }

        [DataMember]
        private int _bonusquestiondelibEnableEndDelibIndex;
        public int BonusquestiondelibEnableEndDelibIndex
        {
            get
            {
                return _bonusquestiondelibEnableEndDelibIndex;
            }
            set
            {
                if (_bonusquestiondelibEnableEndDelibIndex == value)
                    return;
                _bonusquestiondelibEnableEndDelibIndex = value;

                OnPropertyChanged("BonusquestiondelibEnableEndDelibIndex");
            }
        }

        [DataMember]
        private int _bonusquestiondelibAnswerDuringDelibIndex;
        public int BonusquestiondelibAnswerDuringDelibIndex
        {
            get
            {
                return _bonusquestiondelibAnswerDuringDelibIndex;
            }
            set
            {
                if (_bonusquestiondelibAnswerDuringDelibIndex == value)
                    return;
                _bonusquestiondelibAnswerDuringDelibIndex = value;

                OnPropertyChanged("BonusquestiondelibAnswerDuringDelibIndex");
            }
        }

        [DataMember]
        private int _bonusquestiondelibPlayDelibExpSoundIndex;
        public int BonusquestiondelibPlayDelibExpSoundIndex
        {
            get
            {
                return _bonusquestiondelibPlayDelibExpSoundIndex;
            }
            set
            {
                if (_bonusquestiondelibPlayDelibExpSoundIndex == value)
                    return;
                _bonusquestiondelibPlayDelibExpSoundIndex = value;

                OnPropertyChanged("BonusquestiondelibPlayDelibExpSoundIndex");
            }
        }

        /// <summary>
        /// The initializer and SetDefaults both give 0, so built and deserialized instances start
        /// the same.
        /// </summary>
        [DataMember]
        private int _displayScoreboxesIndex = 0;
        /// <summary>
        /// After announcing the change it asks AppLogic for the live team count and refreshes each
        /// team it returns, skipping nulls, so score boxes redraw at once.
        /// </summary>
        public int DisplayScoreboxesIndex
        {
            get
            {
                return _displayScoreboxesIndex;
            }
            set
            {
                if (_displayScoreboxesIndex == value)
                    return;
                _displayScoreboxesIndex = value;

                OnPropertyChanged("DisplayScoreboxesIndex");

                // The count comes from AppLogic rather than TeamsData, so only the teams AppLogic
                // reports are refreshed.
                for (int i = 0; i < AppLogic.gInstance.GetNumTeams(); i++)
                {
                    TeamData tdata = AppLogic.gInstance.GetTeamData(i);
                    if (tdata != null)
                        tdata.Refresh();
                }
            }
        }

        /// <summary>
        /// Combo-box positions for question display; restored by Load and otherwise inert here.
        /// </summary>
        [DataMember]
        private int _displayoptionNumQuestionOnScreenIndex;
        public int DisplayoptionNumQuestionOnScreenIndex
        {
            get
            {
                return _displayoptionNumQuestionOnScreenIndex;
            }
            set
            {
                if (_displayoptionNumQuestionOnScreenIndex == value)
                    return;
                _displayoptionNumQuestionOnScreenIndex = value;

                OnPropertyChanged("DisplayoptionNumQuestionOnScreenIndex");
            }
        }

        [DataMember]
        private int _displayoptionResetQuestionEachRndIndex;
        public int DisplayoptionResetQuestionEachRndIndex
        {
            get
            {
                return _displayoptionResetQuestionEachRndIndex;
            }
            set
            {
                if (_displayoptionResetQuestionEachRndIndex == value)
                    return;
                _displayoptionResetQuestionEachRndIndex = value;

                OnPropertyChanged("DisplayoptionResetQuestionEachRndIndex");
            }
        }

        /// <summary>
        /// Initializer and SetDefaults both give 0; the setter only stores and announces.
        /// </summary>
        [DataMember]
        private int _displayScoresOnMobileIndex = 0;
        public int DisplayScoresOnMobileIndex
        {
            get
            {
                return _displayScoresOnMobileIndex;
            }
            set
            {
                if (_displayScoresOnMobileIndex == value)
                    return;
                _displayScoresOnMobileIndex = value;

                OnPropertyChanged("DisplayScoresOnMobileIndex");
            }
        }

        /// <summary>
        /// 0 shows the address label in the main window and any other value hides it. SetDefaults
        /// writes the field directly, so deserialization never touches the window.
        /// </summary>
        [DataMember]
        private int _displayIPAddressIndex = 0;
        public int DisplayIPAddressIndex
        {
            get
            {
                return _displayIPAddressIndex;
            }
            set
            {
                if (_displayIPAddressIndex == value)
                    return;
                _displayIPAddressIndex = value;
                // This setter writes MainWindow.gInstance.LblIp directly, so it needs the main
                // window to exist, including during Load.
                if (value == 0)
                {
                    MainWindow.gInstance.LblIp.Visibility = Visibility.Visible;
                }
                else
                {
                    MainWindow.gInstance.LblIp.Visibility = Visibility.Hidden;
                }
                // The label is updated before the notification goes out.
                OnPropertyChanged("DisplayIPAddressIndex");
            }
        }

        /// <summary>
        /// SetDefaults gives this 1 for deserialized copies lacking the member; instances built in
        /// code start at 0.
        /// </summary>
        [DataMember]
        private int _bonusquestiontimerPlayAnswerAlertSound;
        public int BonusquestiontimerPlayAnswerAlertSound
        {
            get
            {
                return _bonusquestiontimerPlayAnswerAlertSound;
            }
            set
            {
                if (_bonusquestiontimerPlayAnswerAlertSound == value)
                    return;
                _bonusquestiontimerPlayAnswerAlertSound = value;

                OnPropertyChanged("BonusquestiontimerPlayAnswerAlertSound");
            }
        }

        /// <summary>
        /// SetDefaults gives 5 seconds here for deserialized copies; instances built in code start
        /// at 0.
        /// </summary>
        [DataMember]
        private int _bonusquestiontimerDispAnswerTimerSeconds;
        public int BonusquestiontimerDispAnswerTimerSeconds
        {
            get
            {
                return _bonusquestiontimerDispAnswerTimerSeconds;
            }
            set
            {
                if (_bonusquestiontimerDispAnswerTimerSeconds == value)
                    return;
                _bonusquestiontimerDispAnswerTimerSeconds = value;

                OnPropertyChanged("BonusquestiontimerDispAnswerTimerSeconds");
            }
        }

        [DataMember]
        private int _bonusquestiontimerDispAnswerTimerAlert;
        public int BonusquestiontimerDispAnswerTimerAlert
        {
            get
            {
                return _bonusquestiontimerDispAnswerTimerAlert;
            }
            set
            {
                if (_bonusquestiontimerDispAnswerTimerAlert == value)
                    return;
                _bonusquestiontimerDispAnswerTimerAlert = value;

                OnPropertyChanged("BonusquestiontimerDispAnswerTimerAlert");
            }
        }

        /// <summary>
        /// The toss-up answer-timer alert, seconds and sound mirror the bonus ones above and get
        /// the same SetDefaults values, 1, 5 and 1.
        /// </summary>
        [DataMember]
        private int _tossuptimerDispAnswerTimerAlert;
        public int TossuptimerDispAnswerTimerAlert
        {
            get
            {
                return _tossuptimerDispAnswerTimerAlert;
            }
            set
            {
                if (_tossuptimerDispAnswerTimerAlert == value)
                    return;
                _tossuptimerDispAnswerTimerAlert = value;

                OnPropertyChanged("TossuptimerDispAnswerTimerAlert");
            }
        }

        [DataMember]
        private int _tossuptimerDispAnswerTimerSeconds;
        public int TossuptimerDispAnswerTimerSeconds
        {
            get
            {
                return _tossuptimerDispAnswerTimerSeconds;
            }
            set
            {
                if (_tossuptimerDispAnswerTimerSeconds == value)
                    return;
                _tossuptimerDispAnswerTimerSeconds = value;

                OnPropertyChanged("TossuptimerDispAnswerTimerSeconds");
            }
        }

        [DataMember]
        private int _tossuptimerPlayAnswerAlertSound;
        public int TossuptimerPlayAnswerAlertSound
        {
            get
            {
                return _tossuptimerPlayAnswerAlertSound;
            }
            set
            {
                if (_tossuptimerPlayAnswerAlertSound == value)
                    return;
                _tossuptimerPlayAnswerAlertSound = value;

                OnPropertyChanged("TossuptimerPlayAnswerAlertSound");
            }
        }

        /// <summary>
        /// Team question settings: an activation flag, deliberation time and alert options, all
        /// restored by Load.
        /// </summary>
        [DataMember]
        private bool _teamquestionActivateQuestion;
        public bool TeamquestionActivateQuestion
        {
            get
            {
                return _teamquestionActivateQuestion;
            }
            set
            {
                if (_teamquestionActivateQuestion == value)
                    return;
                _teamquestionActivateQuestion = value;

                OnPropertyChanged("TeamquestionActivateQuestion");
            }
        }

        /// <summary>
        /// Deliberation time is kept as separate minute and second ints; nothing here normalizes 90
        /// seconds into 1:30.
        /// </summary>
        [DataMember]
        private int _teamquestionDelibTimeMin;
        public int TeamquestionDelibTimeMin
        {
            get
            {
                return _teamquestionDelibTimeMin;
            }
            set
            {
                if (_teamquestionDelibTimeMin == value)
                    return;
                _teamquestionDelibTimeMin = value;

                OnPropertyChanged("TeamquestionDelibTimeMin");
            }
        }

        [DataMember]
        private int _teamquestionDelibTimeSec;
        public int TeamquestionDelibTimeSec
        {
            get
            {
                return _teamquestionDelibTimeSec;
            }
            set
            {
                if (_teamquestionDelibTimeSec == value)
                    return;
                _teamquestionDelibTimeSec = value;

                OnPropertyChanged("TeamquestionDelibTimeSec");
            }
        }

        [DataMember]
        private int _teamquestionEnableEndDelibIndex;
        public int TeamquestionEnableEndDelibIndex
        {
            get
            {
                return _teamquestionEnableEndDelibIndex;
            }
            set
            {
                if (_teamquestionEnableEndDelibIndex == value)
                    return;
                _teamquestionEnableEndDelibIndex = value;

                OnPropertyChanged("TeamquestionEnableEndDelibIndex");
            }
        }

        [DataMember]
        private int _teamquestionPlayDelibSoundIndex;
        public int TeamquestionPlayDelibSoundIndex
        {
            get
            {
                return _teamquestionPlayDelibSoundIndex;
            }
            set
            {
                if (_teamquestionPlayDelibSoundIndex == value)
                    return;
                _teamquestionPlayDelibSoundIndex = value;

                OnPropertyChanged("TeamquestionPlayDelibSoundIndex");
            }
        }

        [DataMember]
        private int _teamquestionSoundIntervalIndex;
        public int TeamquestionSoundIntervalIndex
        {
            get
            {
                return _teamquestionSoundIntervalIndex;
            }
            set
            {
                if (_teamquestionSoundIntervalIndex == value)
                    return;
                _teamquestionSoundIntervalIndex = value;

                OnPropertyChanged("TeamquestionSoundIntervalIndex");
            }
        }

        [DataMember]
        private int _teamquestionDelibTimerAlertIndex;
        public int TeamquestionDelibTimerAlertIndex
        {
            get
            {
                return _teamquestionDelibTimerAlertIndex;
            }
            set
            {
                if (_teamquestionDelibTimerAlertIndex == value)
                    return;
                _teamquestionDelibTimerAlertIndex = value;

                OnPropertyChanged("TeamquestionDelibTimerAlertIndex");
            }
        }

        [DataMember]
        private int _teamquestionDelibTimerValue;
        public int TeamquestionDelibTimerValue
        {
            get
            {
                return _teamquestionDelibTimerValue;
            }
            set
            {
                if (_teamquestionDelibTimerValue == value)
                    return;
                _teamquestionDelibTimerValue = value;

                OnPropertyChanged("TeamquestionDelibTimerValue");
            }
        }

        /// <summary>
        /// Plain bool stored and restored like the other team question settings.
        /// </summary>
        [DataMember]
        private bool _teamquestionDelibPlaySoundWhenReached;
        public bool TeamquestionDelibPlaySoundWhenReached
        {
            get
            {
                return _teamquestionDelibPlaySoundWhenReached;
            }
            set
            {
                if (_teamquestionDelibPlaySoundWhenReached == value)
                    return;
                _teamquestionDelibPlaySoundWhenReached = value;

                OnPropertyChanged("TeamquestionDelibPlaySoundWhenReached");
            }
        }

        /// <summary>
        /// Load restores the delib alert value and sound before this index; the order does not
        /// matter since these setters have no side effects.
        /// </summary>
        [DataMember]
        private int _bonusquestiondelibAlertIndex;
        public int BonusquestiondelibAlertIndex
        {
            get
            {
                return _bonusquestiondelibAlertIndex;
            }
            set
            {
                if (_bonusquestiondelibAlertIndex == value)
                    return;
                _bonusquestiondelibAlertIndex = value;

                OnPropertyChanged("BonusquestiondelibAlertIndex");
            }
        }

        [DataMember]
        private int _bonusquestiondelibAlertValue;
        public int BonusquestiondelibAlertValue
        {
            get
            {
                return _bonusquestiondelibAlertValue;
            }
            set
            {
                if (_bonusquestiondelibAlertValue == value)
                    return;
                _bonusquestiondelibAlertValue = value;

                OnPropertyChanged("BonusquestiondelibAlertValue");
            }
        }

        [DataMember]
        private int _bonusquestiondelibPlayDelibAlertSoundIndex;
        public int BonusquestiondelibPlayDelibAlertSoundIndex
        {
            get
            {
                return _bonusquestiondelibPlayDelibAlertSoundIndex;
            }
            set
            {
                if (_bonusquestiondelibPlayDelibAlertSoundIndex == value)
                    return;
                _bonusquestiondelibPlayDelibAlertSoundIndex = value;

                OnPropertyChanged("BonusquestiondelibPlayDelibAlertSoundIndex");
            }
        }

        /// <summary>
        /// The ten initial score setters share one pattern; Load restores them only on full loads.
        /// </summary>
        public int Team1InitScore
        {
            get
            {
                return _team1InitScore;
            }
            set
            {
                if (_team1InitScore == value)
                    return;
                _team1InitScore = value;

                OnPropertyChanged("Team1InitScore");
            }
        }
        public int Team2InitScore
        {
            get
            {
                return _team2InitScore;
            }
            set
            {
                if (_team2InitScore == value)
                    return;
                _team2InitScore = value;

                OnPropertyChanged("Team2InitScore");
            }
        }
        public int Team3InitScore
        {
            get
            {
                return _team3InitScore;
            }
            set
            {
                if (_team3InitScore == value)
                    return;
                _team3InitScore = value;

                OnPropertyChanged("Team3InitScore");
            }
        }
        public int Team4InitScore
        {
            get
            {
                return _team4InitScore;
            }
            set
            {
                if (_team4InitScore == value)
                    return;
                _team4InitScore = value;

                OnPropertyChanged("Team4InitScore");
            }
        }
        public int Team5InitScore
        {
            get
            {
                return _team5InitScore;
            }
            set
            {
                if (_team5InitScore == value)
                    return;
                _team5InitScore = value;

                OnPropertyChanged("Team5InitScore");
            }
        }
        public int Team6InitScore
        {
            get
            {
                return _team6InitScore;
            }
            set
            {
                if (_team6InitScore == value)
                    return;
                _team6InitScore = value;

                OnPropertyChanged("Team6InitScore");
            }
        }
        public int Team7InitScore
        {
            get
            {
                return _team7InitScore;
            }
            set
            {
                if (_team7InitScore == value)
                    return;
                _team7InitScore = value;

                OnPropertyChanged("Team7InitScore");
            }
        }
        public int Team8InitScore
        {
            get
            {
                return _team8InitScore;
            }
            set
            {
                if (_team8InitScore == value)
                    return;
                _team8InitScore = value;

                OnPropertyChanged("Team8InitScore");
            }
        }
        public int Team9InitScore
        {
            get
            {
                return _team9InitScore;
            }
            set
            {
                if (_team9InitScore == value)
                    return;
                _team9InitScore = value;

                OnPropertyChanged("Team9InitScore");
            }
        }
        public int Team10InitScore
        {
            get
            {
                return _team10InitScore;
            }
            set
            {
                if (_team10InitScore == value)
                    return;
                _team10InitScore = value;

                OnPropertyChanged("Team10InitScore");
            }
        }

        /// <summary>
        /// Getter only, and returns a resource path chosen by AppLogic.IsPro; UpdateLogo must be
        /// called after that flag changes so bindings read it again.
        /// </summary>
        public string QuizBowlLogo
        {
            get
            {
                if (AppLogic.IsPro)
                    return "/Resource/logo_quizbowl_pro.png";
                return "/Resource/logo_quizbowl_lite.png";
            }
        }

        /// <summary>
        /// Runtime flag with change notification; its field is not persisted.
        /// </summary>
        public bool ShowPublicIp
        {
            get
            {
                return _showPublicIp;
            }
            set
            {
                if (_showPublicIp == value)
                    return;
                _showPublicIp = value;

                OnPropertyChanged("ShowPublicIp");
            }
        }


        /// <summary>
        /// Announces QuizBowlLogo so bound images re-read the pro or lite path.
        /// </summary>
        public void UpdateLogo()
        {
            OnPropertyChanged("QuizBowlLogo");
        }

        /// <summary>
        /// Replaces RosterData with a default roster: 40 individuals and ten teams "Team 1" to
        /// "Team 10" with five players each, all with fixed font sizes of 8.
        /// </summary>
        public void InitRosterData()
        {
            this.RosterData = new RosterData();
            this.RosterData.RosterIndividuals = new PersonsCollection();
            // Passes true as the second argument where InitIndividualData passes false, so the two
            // default lists are built with different options.
            this.RosterData.RosterIndividuals.SetDefaults(40, true);
            this.RosterData.RosterTeamData = new List<TeamData>();

            for (int i = 0; i < 10; ++i)
            {
                this.RosterData.RosterTeamData.Add(new TeamData("Team " + (i + 1), i, -1, 8, 8, 2));
                // Each team's Players is replaced with a fresh collection before the five players
                // are added.
                this.RosterData.RosterTeamData[i].Players = new TrulyObservableCollection<PersonsData>();
                for (int j = 0; j < 5; j++)
                {
                    // Ids leave ten per team, so the team at index 2 starts at id 21 (2 * 10 + 0 +
                    // 1) though only five are used.
                    this.RosterData.RosterTeamData[i].Players.Add(new PersonsData("Player " + (j + 1), i, j, i * 10 + j + 1, "", 8, 8, 0, 0, 0));
                }
            }
        }

        /// <summary>
        /// Replaces TeamsData with ten teams "Empty 1" to "Empty 10", each with players-per-team
        /// players. It must run before NumTeamsDropDownIndex, PlayersPerTeamDropDownIndex,
        /// ReInitPlayers or LoadSimpleData touch TeamsData.
        /// </summary>
        public void InitTeamData()
        {
            int maxTeams = 10;
            int players = _playersPerTeamDropDownIndex + 1;

            TeamsData = new List<TeamData>();

            for (int i = 0; i < maxTeams; ++i)
            {
                // Teams take FontSize and PubFontSize, unlike the roster teams, which use 8.
                TeamData team = new TeamData("Empty " + (i + 1), i, -1, this.FontSize, this.PubFontSize, maxTeams);
                team.Name = "Empty " + (i + 1);
                team.Players = new TrulyObservableCollection<PersonsData>();
                for (int j = 0; j < players; j++)
                {
                    // Ids run on across teams: with 4 players the team at index 2, player index 1
                    // gets 2 * 4 + 1 + 1 = 10. Each player starts at its team's PosX and PosY.
                    team.Players.Add(new PersonsData("Empty " + (j + 1), i, j, i * players + j + 1, "", this.FontSize, this.PubFontSize, team.PosX, team.PosY, players));
                }
                TeamsData.Add(team);
            }
        }

        /// <summary>
        /// Loads the per-user layout file, then pushes the model into the main window's controls.
        /// </summary>
        public void Load(string path, string username)
        {
            // Spaces are removed from the user name, so a user "a b" reads "ab_data.json" from the
            // given folder; path must end with a separator for the names to join.
            LoadSimpleData(path + username.Replace(" ", "") + "_data.json");
            MainWindow.gInstance.ConvertDataToInterface();
        }

        //RESET DATA MODEL FROM JSONFILE
        public void LoadSimpleData(string jsonPath)
        {
            // Restores only layout from the file: team names, team and player positions, team
            // dimensions, and individuals' names and positions. It writes into TeamsData and
            // IndividualsData by index, so both must already be built. Any exception falls to the
            // catch, which resets positions instead.
            try
            {
                // new Uri needs an absolute path or URI; a relative string throws, which lands in
                // the catch and resets positions.
                FileStream loadFile = new FileStream(new Uri(jsonPath).LocalPath, FileMode.Open, FileAccess.Read);

                DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(AppData));

                AppData data;
                // The using closes the file before the copying starts, so a later failure leaves
                // no open handle.
                using (loadFile)
                {
                    data = (AppData)serializer.ReadObject(loadFile);
                }

                // Files with "_data" in the name, like the per-user layout, leave SettingsFile
                // alone; "regional.json" would set it to "regional".
                string name = System.IO.Path.GetFileNameWithoutExtension(jsonPath);
                if (!name.Contains("_data"))
                {
                    this.SettingsFile = name;
                }



                // Assumes ten teams in both the file and TeamsData, each with ten position slots
                // for both views.
                if (data.TeamsData != null)
                {
                    for (int i = 0; i < 10; i++)
                    {
                        TeamsData[i].Name = data.TeamsData[i].Name;

                        for (int j = 0; j < 10; ++j)
                        {
                            TeamsData[i]._posX[j] = data.TeamsData[i]._posX[j];
                            TeamsData[i]._posY[j] = data.TeamsData[i]._posY[j];
                            TeamsData[i]._pubPosX[j] = data.TeamsData[i]._pubPosX[j];
                            TeamsData[i]._pubPosY[j] = data.TeamsData[i]._pubPosY[j];
                        }

                        // Every team takes the dimensions of team 0 in the file, so all teams
                        // share one size.
                        TeamsData[i].TeamDimensions = data.TeamsData[0].TeamDimensions;
                        TeamsData[i].TeamDimensionsPub = data.TeamsData[0].TeamDimensionsPub;

                        // Copies positions only for players present on both sides: a file team
                        // with 5 players and a current team with 4 copies 4, and the rest keep
                        // their current positions.
                        int minPlayers = Math.Min(data.TeamsData[i].Players.Count, TeamsData[i].Players.Count);

                        for (int j = 0; j < minPlayers; ++j)
                        {
                            for (int k = 0; k < 10; ++k)
                            {
                                TeamsData[i].Players[j]._posX[k] = data.TeamsData[i].Players[j]._posX[k];
                                TeamsData[i].Players[j]._posY[k] = data.TeamsData[i].Players[j]._posY[k];
                                TeamsData[i].Players[j]._pubX[k] = data.TeamsData[i].Players[j]._pubX[k];
                                TeamsData[i].Players[j]._pubY[k] = data.TeamsData[i].Players[j]._pubY[k];
                            }
                        }
                    }
                }

                // The loop is bounded by the file's count, so the current collection needs at
                // least that many people.
                if (data.IndividualsData != null)
                {
                    for (int i = 0; i < data.IndividualsData.mPersons.Count; i++)
                    {
                        // A null name in the file keeps the current name; positions are always
                        // copied.
                        if (data.IndividualsData.mPersons[i].Name != null)
                        {
                            IndividualsData.mPersons[i].Name = data.IndividualsData.mPersons[i].Name;
                        }
                        IndividualsData.mPersons[i].PosX = data.IndividualsData.mPersons[i].PosX;
                        IndividualsData.mPersons[i].PosY = data.IndividualsData.mPersons[i].PosY;
                    }
                }

                // An empty property name tells WPF every binding may have changed, so the layout
                // redraws once.
                this.OnPropertyChanged("");
            }
            catch (Exception) // failed to load team settings, use defaults
            {
                // Notifies first, then asks the main menu to reset positions with null sender and
                // arguments.
                this.OnPropertyChanged("");

                QuizBowlMatch.Controls.MainMenu.Instance.OnResetPositions(null, null);
            }
        }

        /// <summary>
        /// Reads a settings file and copies its values into this instance through the setters, so
        /// each change is announced and setter side effects run. With roundOnly the team setup,
        /// initial scores and MR round files are kept. Any failure shows a message and stops the
        /// copy where it failed.
        /// </summary>
        public void Load(string jsonPath, bool roundOnly = false)
        {

            try
            {
                string fullPath = "";

                // A colon marks a drive letter or URI scheme, so the path is used as is; anything
                // else is appended to the program path, so "rounds/a.json" is resolved under that
                // folder.
                if (jsonPath.Contains(":"))
                {
                    fullPath = new Uri(jsonPath).LocalPath;
                }
                else
                {
                    fullPath = new Uri(AppLogic.gInstance.GetAppPath() + jsonPath).LocalPath;
                }

                FileStream loadFile = new FileStream(fullPath, FileMode.Open, FileAccess.Read);

                DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(AppData));

                AppData data;
                using (loadFile)
                {
                    data = (AppData)serializer.ReadObject(loadFile);
                }

                // Same rule as in LoadSimpleData: names containing "_data" don't change
                // SettingsFile.
                string name = System.IO.Path.GetFileNameWithoutExtension(jsonPath);
                if (!name.Contains("_data"))
                {
                    this.SettingsFile = name;
                }

                // RoundType is restored before the roundOnly check, so round-only loads still
                // apply it.
                this.RoundType = data._roundType;

                if (!roundOnly)
                {
                    // Setting UseTeams also sets the unsaved _useIndividuals to its opposite.
                    this.UseTeams = data._useTeams;
                    // This and the next setter refresh every team, so TeamsData must already
                    // exist.
                    this.NumTeamsDropDownIndex = data._numTeamsDropDownIndex;
                    this.PlayersPerTeamDropDownIndex = data._playersPerTeamDropDownIndex;
                }
                this.OrientationDropDownIndex = data._orientationDropDownIndex;
                this.RoundTimer = data._roundTimer;
                this.ClockTime = data._clockTime;
                this.CoachDropDownIndex = data._coachDropDownIndex;
                this.RoundTimerDropDownIndex = data._roundTimerDropDownIndex;
                this.TimerExpiredDropDownIndex = data._timerExpiredDropDownIndex;
                this.FastModeIndex = data._fastModeIndex;
                this.IsFlipped = data._isFlipped;
                // Only stores the count; IndividualsData keeps its size until ReInitIndividualData
                // runs.
                this.NumPlayersIndividual = data._numPlayersIndividual;
                this.FontSize = data._fontSize;
                this.PubFontSize = data._pubFontSize;
                this.RoundName = data._roundName;
                this.StartingScore = data._startingScore;
                this.SndStandard = data._sndStandard;
                this.SndPlaybackOn = data._sndPlaybackOn;
                this.SndPlayerSpecific = data._sndPlayerSpecific;
                this.SndTeamSpecific = data._sndTeamSpecific;
                this.UseTimeouts = data._useTimeouts;
                this.Timeout1Name = data._timeout1Name;
                this.Timeout2Name = data._timeout2Name;
                this.Timeout3Name = data._timeout3Name;
                this.Timeout4Name = data._timeout4Name;
                this.Timeout5Name = data._timeout5Name;
                this.Timeout1Seconds = data._timeout1Seconds;
                this.Timeout2Seconds = data._timeout2Seconds;
                this.Timeout3Seconds = data._timeout3Seconds;
                this.Timeout4Seconds = data._timeout4Seconds;
                this.Timeout5Seconds = data._timeout5Seconds;
                this.TimeoutAlertValue = data._timeoutAlertValue;
                this.TimeoutAlertIndex = data._timeoutAlertIndex;
                this.UseTossUpQuestions = data._useTossUpQuestions;
                this.TossUpPointValue = data._tossUpPointValue;
                this.EarlyBonusIndex = data._earlyBonusIndex;
                this.EarlyPenaltyIndex = data._earlyPenaltyIndex;
                this.EarlyBonusPoints = data._earlyBonusPoints;
                this.EarlyPenaltyPoints = data._earlyPenaltyPoints;
                if (!roundOnly)
                {
                    this.Team1InitScore = data._team1InitScore;
                    this.Team2InitScore = data._team2InitScore;
                    this.Team3InitScore = data._team3InitScore;
                    this.Team4InitScore = data._team4InitScore;
                    this.Team5InitScore = data._team5InitScore;
                    this.Team6InitScore = data._team6InitScore;
                    this.Team7InitScore = data._team7InitScore;
                    this.Team8InitScore = data._team8InitScore;
                    this.Team9InitScore = data._team9InitScore;
                    this.Team10InitScore = data._team10InitScore;
                }
                // gracefully handle nulls from older save files
                this.BannerPath = data._bannerPath;
                // An empty or missing path becomes the default banner file under the program path,
                // which the banner block below recognizes by its file name.
                if (string.IsNullOrEmpty(this.BannerPath))
                    this.BannerPath = AppLogic.gInstance.GetAppPath() + "/logo_quizbowl_pro.png";

                this.ShowBanner = data._showBanner;
                this.FastMode = data._fastMode;
                // Colors lacking from the file arrive as the default Color value, since
                // SetDefaults doesn't set them.
                this.BackColor1 = data._backColor1;
                this.BackColor2 = data._backColor2;

                this.WronganswerPenaltyIndex = data._wronganswerPenaltyIndex;
                this.WronganswerPoints = data._wronganswerPoints;
                this.WronganswerEarlyPenaltyActionIndex = data._wronganswerEarlyPenaltyActionIndex;
                this.WronganswerInvokePenaltyOnIndex = data._wronganswerInvokePenaltyOnIndex;
                // Field and property names are copied as they stand, keeping the file key
                // unchanged.
                this.WrongnaswerEarlyPoints = data._wrongnaswerEarlyPoints;
                this.WronganswerEarlyAnswerPenIndex = data._wronganswerEarlyAnswerPenIndex;
                this.WronganswerEarlyPenOnIndex = data._wronganswerEarlyPenOnIndex;
                this.WronganswerEarlyPenActionIndex = data._wronganswerEarlyPenActionIndex;
                this.TossuptimerRingInIndex = data._tossuptimerRingInIndex;
                this.TossuptimerRingInValue = data._tossuptimerRingInValue;
                this.TossuptimerTimedAnswerIndex = data._tossuptimerTimedAnswerIndex;
                this.TossuptimerTimedAnswerExpSoundIndex = data._tossuptimerTimedAnswerExpSoundIndex;
                this.TossuptimerTimedAnswerValue = data._tossuptimerTimedAnswerValue;
                this.TossuptimerComputationTimeIndex = data._tossuptimerComputationTimeIndex;
                this.TossuptimerComputationTimeValue = data._tossuptimerComputationTimeValue;
                this.TossuptimerNonTimedReadingModeIndex = data._tossuptimerNonTimedReadingModeIndex;
                this.TossuptimerEarlyRingInDetIndex = data._tossuptimerEarlyRingInDetIndex;
                this.TossuptimerAutoDetectRinginIndex = data._tossuptimerAutoDetectRinginIndex;
                this.TossuptimerPausedRingInTimerIndex = data._tossuptimerPausedRingInTimerIndex;
                this.TossuptimerResetIncorrectIndex = data._tossuptimerResetIncorrectIndex;
                this.TossuptimerResetIncorrectTypeIndex = data._tossuptimerResetIncorrectTypeIndex;
                this.TossuptimerResetIncorrectValue = data._tossuptimerResetIncorrectValue;
                this.TossuptimerAddTimeAfterIndex = data._tossuptimerAddTimeAfterIndex;
                this.TossuptimerAddTimeAfterValue = data._tossuptimerAddTimeAfterValue;
                this.TossuptimerPreserveMinRingInIndex = data._tossuptimerPreserveMinRingInIndex;
                this.TossuptimerPreserveMinRingInValue = data._tossuptimerPreserveMinRingInValue;
                this.TossuptimerPlayRingInTimeSoundIndex = data._tossuptimerPlayRingInTimeSoundIndex;
                this.TossuptimerDisplayRingTimerIndex = data._tossuptimerDisplayRingTimerIndex;
                this.TossuptimerDisplayRingTimerValue = data._tossuptimerDisplayRingTimerValue;
                this.TossuptimerPlayRingInAlertIndex = data._tossuptimerPlayRingInAlertIndex;
                // Restoring the identify index also updates the UseFirstRingIn and UseAllRingIn
                // radio buttons.
                this.RinginidentIdentifyIndex = data._ringinidentIdentifyIndex;
                this.RinginidentRingInLimitIndex = data._ringinidentRingInLimitIndex;
                // This setter shows or hides the main window's address label, so Load requires
                // that window to exist.
                this.DisplayIPAddressIndex = data._displayIPAddressIndex;
                // Refreshes the teams AppLogic reports when the value differs from the current
                // one.
                this.DisplayScoreboxesIndex = data._displayScoreboxesIndex;
                this.DisplayScoresOnMobileIndex = data._displayScoresOnMobileIndex;
                this.TeamquestionActivateQuestion = data._teamquestionActivateQuestion;
                this.TeamquestionDelibTimeMin = data._teamquestionDelibTimeMin;
                this.TeamquestionDelibTimeSec = data._teamquestionDelibTimeSec;
                this.TeamquestionEnableEndDelibIndex = data._teamquestionEnableEndDelibIndex;
                this.TeamquestionPlayDelibSoundIndex = data._teamquestionPlayDelibSoundIndex;
                this.TeamquestionSoundIntervalIndex = data._teamquestionSoundIntervalIndex;
                this.TeamquestionDelibTimerAlertIndex = data._teamquestionDelibTimerAlertIndex;
                this.TeamquestionDelibTimerValue = data._teamquestionDelibTimerValue;
                this.TeamquestionDelibPlaySoundWhenReached = data._teamquestionDelibPlaySoundWhenReached;
                this.DisplayoptionNumQuestionOnScreenIndex = data._displayoptionNumQuestionOnScreenIndex;
                this.DisplayoptionResetQuestionEachRndIndex = data._displayoptionResetQuestionEachRndIndex;
                this.ActivateBonusQuestions = data._activateBonusQuestions;
                this.BonusControlIndex = data._bonusControlIndex;
                this.BonusQuestionFollowTossupIndex = data._bonusQuestionFollowTossupIndex;
                // Assigning the radio index through its property during a load also clears
                // _changingPart.
                this.BonuspartvaluesPartRadioIndex = data._bonuspartvaluesPartRadioIndex;
                // Each box setter announces its part's sum, so the totals update as the boxes
                // load.
                this.Bonuspart1PartBox1 = data._bonuspart1PartBox1;
                this.Bonuspart2PartBox1 = data._bonuspart2PartBox1;
                this.Bonuspart2PartBox2 = data._bonuspart2PartBox2;
                this.Bonuspart3PartBox1 = data._bonuspart3PartBox1;
                this.Bonuspart3PartBox2 = data._bonuspart3PartBox2;
                this.Bonuspart3PartBox3 = data._bonuspart3PartBox3;
                this.Bonuspart4PartBox1 = data._bonuspart4PartBox1;
                this.Bonuspart4PartBox2 = data._bonuspart4PartBox2;
                this.Bonuspart4PartBox3 = data._bonuspart4PartBox3;
                this.Bonuspart4PartBox4 = data._bonuspart4PartBox4;
                this.Bonuspart5PartBox1 = data._bonuspart5PartBox1;
                this.Bonuspart5PartBox2 = data._bonuspart5PartBox2;
                this.Bonuspart5PartBox3 = data._bonuspart5PartBox3;
                this.Bonuspart5PartBox4 = data._bonuspart5PartBox4;
                this.Bonuspart5PartBox5 = data._bonuspart5PartBox5;
                this.Bonuspart8PartBox1 = data._bonuspart8PartBox1;
                this.Bonuspart10PartBox1 = data._bonuspart10PartBox1;
                this.BonuspartQuestSweepIndex = data._bonuspartQuestSweepIndex;
                this.BonuspartQuestSweepValue = data._bonuspartQuestSweepValue;
                this.ReboundingbouncebackEnableIndex = data._reboundingbouncebackEnableIndex;
                this.ReboundingbouncebackImmediateIndex = data._reboundingbouncebackImmediateIndex;
                this.BonusquestiontimerComputationTimeIndex = data._bonusquestiontimerComputationTimeIndex;
                this.BonusquestiontimerTimedAnswerIndex = data._bonusquestiontimerTimedAnswerIndex;
                this.BonusquestiontimerControllingTeamValue = data._bonusquestiontimerControllingTeamValue;
                this.BonusquestiontimerOtherTeamValue = data._bonusquestiontimerOtherTeamValue;
                this.BonusquestiontimerTimeImmIndex = data._bonusquestiontimerTimeImmIndex;
                this.BonusquestiontimerCompTimeContTeamIndex = data._bonusquestiontimerCompTimeContTeamIndex;
                this.BonusquestiontimerPlayAnswerExpSoundIndex = data._bonusquestiontimerPlayAnswerExpSoundIndex;
                this.BonusquestiondelibDelibIndex = data._bonusquestiondelibDelibIndex;
                this.BonusquestiondelibDelibValue = data._bonusquestiondelibDelibValue;
                this.BonusquestiondelibEnableEndDelibIndex = data._bonusquestiondelibEnableEndDelibIndex;
                this.BonusquestiondelibAnswerDuringDelibIndex = data._bonusquestiondelibAnswerDuringDelibIndex;
                this.BonusquestiondelibPlayDelibExpSoundIndex = data._bonusquestiondelibPlayDelibExpSoundIndex;

                this.BonusquestiontimerPlayAnswerAlertSound = data._bonusquestiontimerPlayAnswerAlertSound;
                this.BonusquestiontimerDispAnswerTimerSeconds = data._bonusquestiontimerDispAnswerTimerSeconds;
                this.BonusquestiontimerDispAnswerTimerAlert = data._bonusquestiontimerDispAnswerTimerAlert;
                this.TossuptimerDispAnswerTimerAlert = data._tossuptimerDispAnswerTimerAlert;
                this.TossuptimerDispAnswerTimerSeconds = data._tossuptimerDispAnswerTimerSeconds;
                this.TossuptimerPlayAnswerAlertSound = data._tossuptimerPlayAnswerAlertSound;

                this.BonusquestiondelibAlertValue = data._bonusquestiondelibAlertValue;
                this.BonusquestiondelibPlayDelibAlertSoundIndex = data._bonusquestiondelibPlayDelibAlertSoundIndex;
                this.BonusquestiondelibAlertIndex = data._bonusquestiondelibAlertIndex;

                // The MR round files, count index and selected id are kept as they are on
                // round-only loads.
                if (!roundOnly)
                {
                    this.MRRound1File = data._MRRound1File;
                    this.MRRound2File = data._MRRound2File;
                    this.MRRound3File = data._MRRound3File;
                    this.MRRound4File = data._MRRound4File;
                    this.MRRound5File = data._MRRound5File;
                    this.MRRound6File = data._MRRound6File;
                    this.MRNumRoundsIndex = data._MRNumRoundsIndex;
                    this.MRSelectedRoundId = data._MRSelectedRoundId;
                }


                // Banner loading has its own try so a missing or unreadable image leaves the
                // banner unchanged and the rest of Load still runs.
                try
                {
                    // Reads BannerPath through AppLogic.gInstance.Data rather than this.
                    if (AppLogic.gInstance.Data.BannerPath != null)
                    {
                        var splitPath = System.IO.Path.GetFileName(AppLogic.gInstance.Data.BannerPath);
                        // The default banner is always taken from the program folder, whatever
                        // folder the stored path names.
                        if (splitPath == "logo_quizbowl_pro.png")
                        {
                            MainWindow.gInstance.Banner1.Source = new BitmapImage(new Uri(AppLogic.gInstance.GetAppPath() + "/" + splitPath));
                            QuizBowlMatch.Views.PublicWindow.gInstance.Banner1.Source = new BitmapImage(new Uri(AppLogic.gInstance.GetAppPath() + "/" + splitPath));
                        }
                        else
                        {
                            // Any other banner path is given to new Uri as is, so it has to be
                            // absolute for the image to load.
                            MainWindow.gInstance.Banner1.Source = new BitmapImage(new Uri(AppLogic.gInstance.Data.BannerPath));
                            QuizBowlMatch.Views.PublicWindow.gInstance.Banner1.Source = new BitmapImage(new Uri(AppLogic.gInstance.Data.BannerPath));
                        }


                    }
                }
                catch { }

                // The clock text is read through gInstance and converted by ClockToSec, so "9:00"
                // sets 540 seconds on the game clock and both timer displays.
                AppLogic.gInstance.GetGameClock().SetTotalTime(ClockToSec(gInstance.ClockTime));
                MainWindow.gInstance.GameTimer.RefreshTime(ClockToSec(gInstance.ClockTime), false);
                QuizBowlMatch.Views.PublicWindow.gInstance.PubGameTimer.RefreshTime(ClockToSec(gInstance.ClockTime), false);
                // A final all-properties notification refreshes any binding the individual setters
                // didn't cover.
                this.OnPropertyChanged("");

            }
            catch (Exception)
            {
                // Fields assigned before the failure keep their new values; the message names the
                // path as given.
                MessageBox.Show("Unable to open " + jsonPath);
                this.OnPropertyChanged("");
            }
        }

        /// <summary>
        /// Writes the roster as JSON, replacing any existing file, then clears its dirty state.
        /// Errors are not caught here, so a failed write reaches the caller and ClearDirty is
        /// skipped.
        /// </summary>
        public void SaveRoster(RosterData data, String path)
        {
            FileStream saveFile = new FileStream(new Uri(path).LocalPath, FileMode.Create);

            DataContractJsonSerializerSettings settings = new DataContractJsonSerializerSettings();
            // UseSimpleDictionaryFormat writes dictionaries as plain JSON objects instead of
            // key/value arrays.
            settings.UseSimpleDictionaryFormat = true;

            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(RosterData), settings);
            using (saveFile)
            {
                serializer.WriteObject(saveFile, data);
            }
            data.ClearDirty();
        }

        //LOAD ROSTER
        public RosterData LoadRoster(string path)
        {
            // Reads a roster file and marks it clean before returning; a missing file or bad JSON
            // throws to the caller, since nothing here catches.
            FileStream loadFile = new FileStream(new Uri(path).LocalPath, FileMode.Open, FileAccess.Read);

            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(RosterData));

            RosterData data;
            using (loadFile)
            {
                data = (RosterData)serializer.ReadObject(loadFile);
            }
            // Clearing dirty state right after reading makes a freshly loaded roster count as
            // unchanged.
            data.ClearDirty();

            return data;
        }

        /// <summary>
        /// Saves to the per-user file that Load(path, username) reads.
        /// </summary>
        public void Save(string path, string username)
        {
            // A null user name returns without writing anything or reporting it.
            if(username == null)
            {
                return;
            }
            
            // Spaces are stripped the same way as in Load, so both methods agree on the file name.
            Save(path + username.Replace(" ", "") + "_data.json");
        }

        public void Save(string fullpath)
        {
            // Pulls current values from the window's controls into this object first, so edits not
            // yet pushed through bindings are written.
            MainWindow.gInstance.ConvertDataFromInterface();


            // FileMode.Create truncates an existing file; the path must be absolute for new Uri.
            FileStream saveFile = new FileStream(new Uri(fullpath).LocalPath, FileMode.Create);

            DataContractJsonSerializerSettings settings = new DataContractJsonSerializerSettings();
            settings.UseSimpleDictionaryFormat = true;

            // Serializes this whole object, including IndividualsData and TeamsData, as JSON.
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(AppData), settings);
            using (saveFile)
            {
                serializer.WriteObject(saveFile, this);
            }

            // Saving under a name without "_data" makes it the current settings file.
            String name = System.IO.Path.GetFileNameWithoutExtension(fullpath);
            if (!name.Contains("_data"))
            {
                this.SettingsFile = name;
            }
        }

        protected void OnPropertyChanged(string name)
        {
            // Copying the handler to a local first means the null check and the call see the same
            // value.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        // Time parse helper
        private int ClockToSec(string time)
        {
            // Adds a zero hour so "m:ss" parses as hours:minutes:seconds: "9:00" becomes 00:09:00
            // and returns 540, and "1:30" returns 90. Text that doesn't parse gives 0, including
            // minutes above 59 such as "75:00".
            TimeSpan timeSpan;
            if (TimeSpan.TryParse("00:" + time, System.Globalization.CultureInfo.InvariantCulture, out timeSpan))
            {
                return (int)timeSpan.TotalSeconds;
            }

            return 0;
        }


        /// <summary>
        /// Runs before the serializer reads any member, so values present in the file overwrite
        /// what SetDefaults puts here.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext context)
        {
            SetDefaults();
        }

        /// <summary>
        /// Sets only these members. Others absent from a file get type defaults rather than their
        /// initializers, so _useTeams reads false and _bannerPath null.
        /// </summary>
        private void SetDefaults()
        {
            _timeout1Name = "30-Second Timeout";
            _timeout2Name = "60-Second Timeout";
            _timeout3Name = "Inquiry Time";
            _timeout4Name = "Rebuttal Time";
            _timeout5Name = "Halftime";

            // Must match the field initializers for the timeouts, since this is the only place
            // deserialized copies get them.
            _timeout1Seconds = 30;
            _timeout2Seconds = 60;
            _timeout3Seconds = 180;
            _timeout4Seconds = 180;
            _timeout5Seconds = 300;

            // Both ring-in detection indices default to 1 when a file lacks them.
            _tossuptimerEarlyRingInDetIndex = 1;
            _tossuptimerAutoDetectRinginIndex = 1;

            // These three match their initializers, 0.
            _displayScoreboxesIndex = 0;
            _displayIPAddressIndex = 0;
            _displayScoresOnMobileIndex = 0;
            // The answer-timer defaults are alert 1, 5 seconds and sound 1 for both the bonus and
            // toss-up timers.
            _bonusquestiontimerPlayAnswerAlertSound = 1;
            _bonusquestiontimerDispAnswerTimerSeconds = 5;
            _bonusquestiontimerDispAnswerTimerAlert = 1;
            _tossuptimerDispAnswerTimerAlert = 1;
            _tossuptimerDispAnswerTimerSeconds = 5;
            _tossuptimerPlayAnswerAlertSound = 1;

        }

        //is a crude fix for a wpf combobox selected item bug
        //without a manual lock selectedindex might actually be changed twice
        private bool _changingPart = false;


        /// <summary>
        /// Backing field for FastMode; unlike the settings SetDefaults covers, a file lacking it
        /// reads false.
        /// </summary>
        [DataMember]
        private bool _fastMode = false;

    }
}
