using System.Collections.Specialized;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace QuizBowlMatch.Model
{
    /// <summary>
    /// The individuals of a match or a roster. It is dirty once a person is changed, added or
    /// removed, until ClearDirty.
    /// </summary>
    [DataContract]
    internal class PersonsCollection : INotifyPropertyChanged
    {
        [DataMember]
        public TrulyObservableCollection<PersonsData> mPersons;

        private bool mDirty;

        public event PropertyChangedEventHandler PropertyChanged;

        public PersonsCollection()
        {
            mPersons = new TrulyObservableCollection<PersonsData>();
            mPersons.CollectionChanged += OnPersonsChanged;
        }

        // deep copy
        public PersonsCollection(PersonsCollection personsCollection)
        {
            mPersons = new TrulyObservableCollection<PersonsData>();

            foreach (PersonsData person in personsCollection.mPersons)
            {
                mPersons.Add(new PersonsData(person));
            }

            mPersons.CollectionChanged += OnPersonsChanged;
            mDirty = personsCollection.mDirty;
        }

        public void AddPerson(PersonsData person)
        {
            mPersons.Add(person);
        }

        /// <summary>
        /// Replaces the persons with count defaults. Roster persons are named "Player n" and the
        /// match's individuals "Empty n", both counted from 1.
        /// </summary>
        public void SetDefaults(int count, bool isRoster)
        {
            mPersons.Clear();

            for (int i = 0; i < count; i++)
            {
                string name = (isRoster ? "Player " : "Empty ") + (i + 1);
                AddPerson(new PersonsData(name, -1, i, i + 1, "", 8, 8, 0, 0, 1));
            }
        }

        public bool IsDirty()
        {
            return mDirty;
        }

        public void ClearDirty()
        {
            mDirty = false;
        }

        public void Refresh()
        {
            OnPropertyChanged("mPersons");
        }

        private void OnPersonsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            mDirty = true;
        }

        /// <summary>
        /// Deserialization skips the constructor, so the loaded list is watched from here.
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            mPersons.CollectionChanged += OnPersonsChanged;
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
