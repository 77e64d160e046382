/*
 * Exercises RosterData and PersonsCollection: how the sized constructor names and numbers teams,
 * players and individuals, that both copy routes make deep copies, that every kind of edit sets
 * the dirty flag until ClearDirty, that a JSON round trip keeps positions and change tracking, how
 * the highest ids are found and how default persons are named.
 */
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using QuizBowlMatch.Model;
using Xunit;

namespace QuizBowlMatch.Tests
{
    public class RosterDataTests
    {
        [Fact]
        public void BuildsTeamsPlayersAndIndividuals()
        {
            // Two teams of three players and four individuals; team ids start at 0 while
            // individual PlayerIds start at 1.
            RosterData roster = new RosterData(2, 3, 4);

            Assert.Equal(new[] { "Team 1", "Team 2" }, roster.RosterTeamData.Select(t => t.Name));
            Assert.Equal(new[] { 0, 1 }, roster.RosterTeamData.Select(t => t.TeamId));
            Assert.All(roster.RosterTeamData, t => Assert.Equal(new[] { "Player 1", "Player 2", "Player 3" }, t.Players.Select(p => p.Name)));
            Assert.Equal(new[] { "Player 1", "Player 2", "Player 3", "Player 4" }, roster.RosterIndividuals.mPersons.Select(p => p.Name));
            Assert.Equal(new[] { 1, 2, 3, 4 }, roster.RosterIndividuals.mPersons.Select(p => p.PlayerId));
        }

        [Fact]
        public void CopiesAreIndependentOfTheirSource()
        {
            RosterData source = new RosterData(2, 2, 2);
            RosterData copy = new RosterData(source);
            RosterData copiedFrom = new RosterData();
            copiedFrom.CopyFrom(source);

            // The same edits go to the copy-constructor result and the CopyFrom result before the
            // source is checked, so each assertion holds only if names, players, _posX arrays and
            // the team list itself are not shared.
            foreach (RosterData changed in new[] { copy, copiedFrom })
            {
                changed.RosterTeamData[0].Name = "Changed";
                changed.RosterTeamData[0].Players[0].Name = "Changed";
                changed.RosterTeamData[0]._posX[0] = 99;
                changed.RosterTeamData[0].Players[0]._posX[0] = 99;
                changed.RosterIndividuals.mPersons[0].Name = "Changed";
                changed.RosterTeamData.RemoveAt(1);
            }

            Assert.Equal(2, source.RosterTeamData.Count);
            Assert.Equal("Team 1", source.RosterTeamData[0].Name);
            Assert.Equal("Player 1", source.RosterTeamData[0].Players[0].Name);
            Assert.NotEqual(99, source.RosterTeamData[0]._posX[0]);
            Assert.NotEqual(99, source.RosterTeamData[0].Players[0]._posX[0]);
            Assert.Equal("Player 1", source.RosterIndividuals.mPersons[0].Name);
        }

        [Fact]
        public void AnyChangeMakesTheRosterDirtyUntilCleared()
        {
            RosterData roster = new RosterData(2, 2, 2);
            roster.ClearDirty();
            Assert.False(roster.IsDirty());

            // Each step below makes one kind of change and clears afterwards, so each assertion
            // depends on that change alone: team name, player name, removing a player, individual
            // name and adding a person.
            roster.RosterTeamData[1].Name = "Eagles";
            Assert.True(roster.IsDirty());
            roster.ClearDirty();

            roster.RosterTeamData[1].Players[1].Name = "Ada";
            Assert.True(roster.IsDirty());
            roster.ClearDirty();

            roster.RosterTeamData[0].Players.RemoveAt(0);
            Assert.True(roster.IsDirty());
            roster.ClearDirty();

            roster.RosterIndividuals.mPersons[1].Name = "Grace";
            Assert.True(roster.IsDirty());
            roster.ClearDirty();

            roster.RosterIndividuals.AddPerson(new PersonsData("Alan", -1, 2, 3, "", 8, 8, 0, 0, 0));
            Assert.True(roster.IsDirty());
            roster.ClearDirty();
            Assert.False(roster.IsDirty());
        }

        [Fact]
        public void RosterReadBackFromJsonKeepsPlacesAndTracksChanges()
        {
            RosterData roster = new RosterData(2, 2, 2);
            roster.RosterTeamData[1]._posX[3] = 77;
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(RosterData));
            MemoryStream stream = new MemoryStream();
            serializer.WriteObject(stream, roster);
            // Rewinds the stream to its start; otherwise ReadObject would begin at the end of the
            // written JSON and find nothing to read.
            stream.Position = 0;

            // DataContractJsonSerializer builds objects without running their constructors, so the
            // asserts below show change tracking still works on a roster created that way.
            RosterData loaded = (RosterData)serializer.ReadObject(stream);
            loaded.ClearDirty();

            Assert.Equal(77, loaded.RosterTeamData[1]._posX[3]);
            Assert.Equal("Player 2", loaded.RosterTeamData[1].Players[1].Name);
            loaded.RosterTeamData[1].Players[1].Name = "Ada";
            Assert.True(loaded.IsDirty());
            loaded.ClearDirty();
            loaded.RosterIndividuals.mPersons[1].Name = "Grace";
            Assert.True(loaded.IsDirty());
        }

        [Fact]
        public void HighestIdsAreFoundAndZeroWhenEmpty()
        {
            // Three teams get ids 0 to 2 and five individuals ids 1 to 5, so the highest ids are 2
            // and 5.
            RosterData roster = new RosterData(3, 2, 5);

            Assert.Equal(2, roster.GetHighestTeamId());
            Assert.Equal(5, roster.GetHighestIndividualId());

            RosterData empty = new RosterData(0, 0, 0);

            // An empty roster reports 0 for both, which for teams is also the id the first team
            // gets.
            Assert.Equal(0, empty.GetHighestTeamId());
            Assert.Equal(0, empty.GetHighestIndividualId());
        }

        [Fact]
        public void DefaultPersonsAreNamedForTheRosterOrTheMatch()
        {
            PersonsCollection persons = new PersonsCollection();

            persons.SetDefaults(3, true);
            Assert.Equal(new[] { "Player 1", "Player 2", "Player 3" }, persons.mPersons.Select(p => p.Name));

            // A second call replaces the three earlier persons rather than adding to them, since
            // exactly two names remain.
            persons.SetDefaults(2, false);
            Assert.Equal(new[] { "Empty 1", "Empty 2" }, persons.mPersons.Select(p => p.Name));
        }
    }
}
