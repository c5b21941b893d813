/*
 * Checks that progress kept by ScoreKeeper reaches the save file and is read back. One test plays
 * the paid game and publishes bomb and checkpoint events. The others build ScoreKeepers directly
 * through Keeper, which takes each world's bomb and level counts from WorldRules. ReadSave
 * deserializes the file through Global.SaveDevice with XmlSerializer so the stored lists can be
 * checked. Load must create a missing file with an empty bomb list. The ScoreKeeperSaveData
 * setters must copy the lists they are given.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using GameStateManagement;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using MimeNex;
using Xunit;

namespace PlatformerGSM.Tests
{
    [Collection("game")]
    public class SaveTests
    {
        static string SaveFile
        {
            get { return Path.Combine(GameDriver.SaveRoot, Global.containerName, Global.fileName_saves); }
        }

        /// <summary>
        /// The save file as the device has it once its queued writes are done.
        /// </summary>
        static ScoreKeeperSaveData ReadSave()
        {
            ScoreKeeperSaveData data = null;
            // The file is read through a delegate that receives its stream; data stays null if the
            // delegate is not called.
            Global.SaveDevice.Load(Global.containerName, Global.fileName_saves,
                stream => data = (ScoreKeeperSaveData)new XmlSerializer(typeof(ScoreKeeperSaveData)).Deserialize(stream));
            return data;
        }

        /// <summary>
        /// A ScoreKeeper for the given worlds, set up as the GameplayScreen sets up its own.
        /// </summary>
        static ScoreKeeper Keeper(params WorldMapConfiguration[] worlds)
        {
            Dictionary<WorldMapConfiguration, int> bombs = new Dictionary<WorldMapConfiguration, int>();
            Dictionary<WorldMapConfiguration, int> levels = new Dictionary<WorldMapConfiguration, int>();
            foreach (WorldMapConfiguration world in worlds)
            {
                WorldRules rules = new WorldRules(world);
                bombs[world] = rules.NumberOfBombs;
                levels[world] = rules.totalNumberOfLevels;
            }
            return new ScoreKeeper(bombs, levels, true);
        }

        /// <summary>
        /// Every value of the enum, so the keeper has an entry for each world.
        /// </summary>
        static readonly WorldMapConfiguration[] AllWorlds = (WorldMapConfiguration[])System.Enum.GetValues(typeof(WorldMapConfiguration));

        [Fact]
        public void CheckpointAndBombFromTheFullGameComeBackOnTheNextStart()
        {
            GameDriver.MainMenu();
            try
            {
                GameDriver.On(g => Guide.IsTrialMode = false);
                GameDriver.Frames(2);
                GameDriver.Press(Keys.Enter);
                GameDriver.WaitFor<GameplayScreen>();
                GameDriver.On(g =>
                {
                    // The id "123" is what the collected check reads back after the restart.
                    EventRouter.Publish(LevelEvent.gotBomb, null, new List<string> { "123", "0", "3" });
                    EventRouter.Publish(LevelEvent.set_checkpoint, null, new List<int> { (int)WorldMapConfiguration.HUBWORLD, 3 });
                });

                GameDriver.MainMenu();
                GameDriver.Press(Keys.Enter);
                GameplayScreen again = GameDriver.WaitFor<GameplayScreen>();
                // After going back to the main menu and starting again, play must resume at the
                // saved hub checkpoint, level 3.
                Assert.Equal(3, GameDriver.LevelOf(again).levelNumber);
                Assert.True(GameDriver.On(g => GameplayScreen.GAME_STATS.wasItCollected(WorldMapConfiguration.HUBWORLD, "123")));

                Assert.True(File.Exists(SaveFile));
                // The saved lists are indexed by the world's enum value.
                Assert.Equal(3, ReadSave().serializedCheckpointList[(int)WorldMapConfiguration.HUBWORLD]);
            }
            finally
            {
                // Restores trial mode and a hub checkpoint of 0 for the tests that follow.
                GameDriver.On(g => { Guide.IsTrialMode = true; GameplayScreen.GAME_STATS.setCheckpointHere(WorldMapConfiguration.HUBWORLD, 0); });
            }
        }

        [Fact]
        public void ProgressSavedIsLoadedBackAndAMissingFileStartsEmpty()
        {
            GameDriver.MainMenu();
            // Removes the file so Load meets a missing one.
            if (File.Exists(SaveFile))
                File.Delete(SaveFile);
            ScoreKeeper fresh = Keeper(AllWorlds);
            fresh.Load();
            Assert.True(Global.SaveDevice.FileExists(Global.containerName, Global.fileName_saves));
            Assert.Empty(ReadSave().serializedBombList);
            Assert.False(fresh.wasItCollected(WorldMapConfiguration.TRAININGWORLD, "4160312"));

            // A checkpoint saved before any bomb is found comes back too.
            fresh.setCheckpointHere(WorldMapConfiguration.TRAININGWORLD, 4);
            // A new keeper reads the file, so setCheckpointHere alone must have written the
            // checkpoint, without saveStats.
            ScoreKeeper back = Keeper(AllWorlds);
            back.Load();
            Assert.Equal(4, back.getLevelCheckpoint(WorldMapConfiguration.TRAININGWORLD));

            fresh.foundThisBomb("4160312", WorldMapConfiguration.TRAININGWORLD);
            fresh.visitedThisLevel(WorldMapConfiguration.TRAININGWORLD, 5);
            fresh.saveStats();

            back = Keeper(AllWorlds);
            back.Load();
            Assert.True(back.wasItCollected(WorldMapConfiguration.TRAININGWORLD, "4160312"));
            Assert.Equal(5, back.getLastLevelVisted(WorldMapConfiguration.TRAININGWORLD));
            Assert.Equal(4, back.getLevelCheckpoint(WorldMapConfiguration.TRAININGWORLD));
        }

        [Fact]
        public void SaveDataIsASnapshotAndTakesWorldsThatAreNotFirst()
        {
            // The demo registers DEMOWORLD alone: its visits are saved under its own number.
            GameDriver.MainMenu();
            ScoreKeeper demo = Keeper(WorldMapConfiguration.DEMOWORLD);
            demo.visitedThisLevel(WorldMapConfiguration.DEMOWORLD, 2);
            demo.saveStats();
            // The level list is indexed by world, then by level number.
            Assert.True(ReadSave().serializedLevelList[(int)WorldMapConfiguration.DEMOWORLD][2].Visted);

            List<int> checkpoints = new List<int> { 1, 2 };
            ScoreKeeperSaveData data = new ScoreKeeperSaveData();
            data.setCheckpoints(checkpoints);
            data.setLastLevelVisited(checkpoints);
            // Changing the source list after the setters must not change the data, so both setters
            // must copy it.
            checkpoints[0] = 9;
            Assert.Equal(1, data.serializedCheckpointList[0]);
            Assert.Equal(1, data.serializedLastLevelVisited[0]);
        }
    }
}
