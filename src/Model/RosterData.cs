/*
 * Holds a roster made of a pool of individuals and a list of teams, each team with its own
 * players, and marks both as data contract members for serialization. Dirty tracking, clearing,
 * refreshing and copying all handle the individuals collection first and then each team in list
 * order. The count constructor builds a roster of placeholder names. The copy constructor and
 * CopyFrom build new PersonsCollection and TeamData objects from a source roster. The highest-id
 * helpers scan for the largest id and return 0 for an empty list.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace QuizBowlMatch.Model
{
    [DataContract]
    internal class RosterData : INotifyPropertyChanged
    {
        [DataMember]
        public PersonsCollection RosterIndividuals { get; set; }

        [DataMember]
        public List<TeamData> RosterTeamData { get; set; }


        /// <summary>
        /// Leaves both collections null, and every method below dereferences them, so they must be
        /// set before any of those methods run.
        /// </summary>
        public RosterData()
        {

        }

        /// <summary>
        /// Returns true as soon as the individuals or any one team reports changes, so teams after
        /// the first dirty one are not checked.
        /// </summary>
        public bool IsDirty()
        {
            if (RosterIndividuals.IsDirty()) return true;

            foreach (TeamData teamData in RosterTeamData)
            {
                if (teamData.IsDirty()) return true;
            }

            return false;
        }

        public void ClearDirty()
        {
            RosterIndividuals.ClearDirty();

            foreach (TeamData teamData in RosterTeamData)
            {
                teamData.ClearDirty();
            }
        }

        /// <summary>
        /// Starts from 0, so an empty list or teams whose ids are all 0 or negative give 0; team
        /// ids 0, 4, 2 give 4.
        /// </summary>
        public int GetHighestTeamId()
        {
            int highestId = 0;

            for (int i = 0; i < RosterTeamData.Count; i++)
            {
                TeamData currentTeam = RosterTeamData[i];

                if (currentTeam.TeamId > highestId) highestId = currentTeam.TeamId;
            }

            return highestId;
        }

        public int GetHighestIndividualId()
        {
            int highestId = 0;

            for (int i = 0; i < RosterIndividuals.mPersons.Count; i++)
            {
                PersonsData person = RosterIndividuals.mPersons[i];

                if (person.PlayerId > highestId) highestId = person.PlayerId;
            }

            return highestId;
        }

        // deep copy
        public RosterData(RosterData rosterData)
        {
            // Sizes the new list to the source count and wraps each team in a new TeamData, so
            // adding or removing teams here leaves the source list unchanged.
            RosterIndividuals = new PersonsCollection(rosterData.RosterIndividuals);

            RosterTeamData = new List<TeamData>(rosterData.RosterTeamData.Count);

            foreach (TeamData teamData in rosterData.RosterTeamData)
            {
                RosterTeamData.Add(new TeamData(teamData));
            }
        }

        public RosterData(int numTeams, int numPlayersPerTeam, int numIndividuals)
        {
            RosterIndividuals = new PersonsCollection();

            for (int i = 0; i < numIndividuals; i++)
            {
                // Individuals are named from 1 and get index i plus i+1 as the next argument; for
                // i = 0 that is "Player 1" with values 0 and 1.
                RosterIndividuals.AddPerson(new PersonsData("Player " + (i + 1).ToString(), -1,
                                                                        i, i+1, "", 8, 8, 0.0, 0.0, 0));
            }

            RosterTeamData = new List<TeamData>(numTeams);

            for (int i= 0; i < numTeams; i ++)
            {
                TeamData teamData = new TeamData("Team " + (i + 1).ToString(), i, -1, 8, 8, 0);

                // Players is set to an empty collection before filling, and each team numbers its
                // players from "Player 1" again, passing 0 where individuals pass i+1.
                teamData.Players = new TrulyObservableCollection<PersonsData>();

                for (int j = 0; j < numPlayersPerTeam; j++)
                {
                    PersonsData personData = new PersonsData("Player " + (j + 1).ToString(), -1,
                                                                       j, 0, "", 8, 8, 0.0, 0.0, 0);
                    teamData.Players.Add(personData);
                }

                RosterTeamData.Add(teamData);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gives the same result as the copy constructor but replaces the collections on an
        /// existing instance; no change notification is raised, so bound views see the new data
        /// only after Refresh.
        /// </summary>
        public void CopyFrom(RosterData rosterData)
        {
            RosterIndividuals = new PersonsCollection(rosterData.RosterIndividuals);

            RosterTeamData = new List<TeamData>();

            for (int i = 0; i < rosterData.RosterTeamData.Count; i++)
            {
                RosterTeamData.Add(new TeamData(rosterData.RosterTeamData[i]));
            }
        }

        public void Refresh()
        {
            RosterIndividuals.Refresh();

            foreach (TeamData team in RosterTeamData)
            {
                team.Refresh();
            }

            // Children are refreshed first, then the roster-level names are raised so bindings
            // re-read the collections.
            OnPropertyChanged("RosterTeams");
            OnPropertyChanged("RosterIndividuals");
            OnPropertyChanged("RosterTeamData");
        }

        protected void OnPropertyChanged(string name)
        {
            // Copies the delegate to a local before the null check, so a handler removed between
            // the check and the call does not cause a null reference.
            PropertyChangedEventHandler handler = PropertyChanged;

            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
