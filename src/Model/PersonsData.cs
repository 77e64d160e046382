using System.ComponentModel;
using System.Runtime.Serialization;

namespace QuizBowlMatch.Model
{
    /// <summary>
    /// One player or individual. Each position array has one slot per team count, like TeamData,
    /// and PosX and PosY read the slot of the current team count.
    /// </summary>
    [DataContract]
    internal class PersonsData : INotifyPropertyChanged
    {
        [DataMember]
        private string mName;

        [DataMember]
        private int mPlayerId;

        [DataMember]
        public double[] _posX = new double[10];

        [DataMember]
        public double[] _posY = new double[10];

        [DataMember]
        public double[] _pubX = new double[10];

        [DataMember]
        public double[] _pubY = new double[10];

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The person starts at posX, posY in every slot on both screens. The team, index, text,
        /// font sizes and count that callers pass are not kept.
        /// </summary>
        public PersonsData(string name, int teamId, int indexInTeam, int playerId, string text,
                           int fontSize, int pubFontSize, double posX, double posY, int count)
        {
            mName = name;
            mPlayerId = playerId;

            for (int i = 0; i < 10; i++)
            {
                _posX[i] = posX;
                _posY[i] = posY;
                _pubX[i] = posX;
                _pubY[i] = posY;
            }
        }

        // deep copy
        public PersonsData(PersonsData personsData)
        {
            mName = personsData.mName;
            mPlayerId = personsData.mPlayerId;
            _posX = (double[])personsData._posX.Clone();
            _posY = (double[])personsData._posY.Clone();
            _pubX = (double[])personsData._pubX.Clone();
            _pubY = (double[])personsData._pubY.Clone();
        }

        public string Name
        {
            get { return mName; }
            set
            {
                if (mName == value)
                    return;
                mName = value;

                OnPropertyChanged("Name");
            }
        }

        public int PlayerId
        {
            get { return mPlayerId; }
        }

        public double PosX
        {
            get { return _posX[AppData.gInstance.NumTeamsDropDownIndex]; }
            set
            {
                _posX[AppData.gInstance.NumTeamsDropDownIndex] = value;

                OnPropertyChanged("PosX");
            }
        }

        public double PosY
        {
            get { return _posY[AppData.gInstance.NumTeamsDropDownIndex]; }
            set
            {
                _posY[AppData.gInstance.NumTeamsDropDownIndex] = value;

                OnPropertyChanged("PosY");
            }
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
