using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Windows;
using QuizBowlMatch.ViewModel;

namespace QuizBowlMatch.Model
{
    /// <summary>
    /// One team and its box on the host and public screens. Each position array has one slot per
    /// team count, the slot being AppData's NumTeamsDropDownIndex, so every layout keeps its own
    /// places.
    /// </summary>
    [DataContract]
    internal class TeamData : INotifyPropertyChanged
    {
        [DataMember]
        private string mName;

        [DataMember]
        private int mTeamId;

        [DataMember]
        private TrulyObservableCollection<PersonsData> mPlayers;

        [DataMember]
        public double[] _posX = new double[10];

        [DataMember]
        public double[] _posY = new double[10];

        [DataMember]
        public double[] _pubPosX = new double[10];

        [DataMember]
        public double[] _pubPosY = new double[10];

        [DataMember]
        private Size mTeamDimensions = new Size(230, 150);

        [DataMember]
        private Size mTeamDimensionsPub = new Size(230, 150);

        private int mScore;

        private bool mDirty;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The team starts at its default place in every slot. The status, font sizes and team
        /// count that callers pass are not kept, and Players stays null until assigned.
        /// </summary>
        public TeamData(string name, int teamId, int status, int fontSize, int pubFontSize, int numTeams)
        {
            mName = name;
            mTeamId = teamId;
            ResetPositions();
        }

        // deep copy
        public TeamData(TeamData teamData)
        {
            mName = teamData.mName;
            mTeamId = teamData.mTeamId;
            _posX = (double[])teamData._posX.Clone();
            _posY = (double[])teamData._posY.Clone();
            _pubPosX = (double[])teamData._pubPosX.Clone();
            _pubPosY = (double[])teamData._pubPosY.Clone();
            mTeamDimensions = teamData.mTeamDimensions;
            mTeamDimensionsPub = teamData.mTeamDimensionsPub;

            TrulyObservableCollection<PersonsData> players = new TrulyObservableCollection<PersonsData>();

            foreach (PersonsData person in teamData.mPlayers)
            {
                players.Add(new PersonsData(person));
            }
            Players = players;

            mDirty = teamData.mDirty;
        }

        public string Name
        {
            get { return mName; }
            set
            {
                if (mName == value)
                    return;
                mName = value;
                mDirty = true;

                OnPropertyChanged("Name");
            }
        }

        public int TeamId
        {
            get { return mTeamId; }
        }

        public TrulyObservableCollection<PersonsData> Players
        {
            get { return mPlayers; }
            set
            {
                if (mPlayers != null)
                    mPlayers.CollectionChanged -= OnPlayersChanged;
                mPlayers = value;
                if (mPlayers != null)
                    mPlayers.CollectionChanged += OnPlayersChanged;
                mDirty = true;

                OnPropertyChanged("Players");
            }
        }

        public double PosX
        {
            get { return _posX[AppData.gInstance.NumTeamsDropDownIndex]; }
        }

        public double PosY
        {
            get { return _posY[AppData.gInstance.NumTeamsDropDownIndex]; }
        }

        public double PubPosX
        {
            get { return _pubPosX[AppData.gInstance.NumTeamsDropDownIndex]; }
        }

        public double PubPosY
        {
            get { return _pubPosY[AppData.gInstance.NumTeamsDropDownIndex]; }
        }

        /// <summary>
        /// The size of the team's box on the host screen; TeamDimensionsPub is the public one.
        /// </summary>
        public Size TeamDimensions
        {
            get { return mTeamDimensions; }
            set
            {
                mTeamDimensions = value;

                OnPropertyChanged("TeamDimensions");
            }
        }

        public Size TeamDimensionsPub
        {
            get { return mTeamDimensionsPub; }
            set
            {
                mTeamDimensionsPub = value;

                OnPropertyChanged("TeamDimensionsPub");
            }
        }

        /// <summary>
        /// Only the first GetNumTeams() teams are shown.
        /// </summary>
        public bool IsShown
        {
            get { return mTeamId < AppLogic.gInstance.GetNumTeams(); }
        }

        public int Score
        {
            get { return mScore; }
        }

        public bool IsDirty()
        {
            return mDirty;
        }

        public void ClearDirty()
        {
            mDirty = false;
        }

        /// <summary>
        /// Puts the box back at its default place on both screens for every team count: five
        /// boxes to a row, in team order.
        /// </summary>
        public void ResetPositions()
        {
            for (int i = 0; i < 10; i++)
            {
                _posX[i] = 10 + (mTeamId % 5) * 240;
                _posY[i] = 10 + (mTeamId / 5) * 160;
                _pubPosX[i] = _posX[i];
                _pubPosY[i] = _posY[i];
            }
        }

        public void Refresh()
        {
            OnPropertyChanged("Name");
            OnPropertyChanged("PosX");
            OnPropertyChanged("PosY");
            OnPropertyChanged("PubPosX");
            OnPropertyChanged("PubPosY");
            OnPropertyChanged("TeamDimensions");
            OnPropertyChanged("TeamDimensionsPub");
            OnPropertyChanged("IsShown");
        }

        public void RefreshTeamScore()
        {
            mScore = ScoreManager.Instance.GetTeamScore(mTeamId);

            OnPropertyChanged("Score");
        }

        private void OnPlayersChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            mDirty = true;
        }

        /// <summary>
        /// Deserialization skips the constructor, so the loaded players are watched from here.
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            mPlayers.CollectionChanged += OnPlayersChanged;
        }

        protected void OnPropertyChanged(string name)
        {
            PropertyChangedEventHandler handler = PropertyChanged;

            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
