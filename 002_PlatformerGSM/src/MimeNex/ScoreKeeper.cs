/*
 * Tracks a player's progress across worlds: which bomb serials were collected in each world, which
 * levels were visited, the last level reached and one checkpoint per world, plus shared option
 * values. The progress collections belong to each ScoreKeeper instance. The saving switch, the
 * options and the current world and level are static and shared by every instance. Mutating
 * methods such as foundThisBomb and setCheckpointHere can call saveStats, which hands the
 * collections to the static saveGame; that packs them into a ScoreKeeperSaveData and writes it as
 * XML through Global.SaveDevice. Load reads that XML back and replays it through the same mutating
 * methods with saving turned off, and LoadOptions reads a separate three-line options file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PlatformerGSM;
using Microsoft.Xna.Framework;
using GameStateManagement;      //used to allow the saving and restoring of the inventory data
using System.Xml.Serialization;
using System.IO;
using EasyStorage;

namespace MimeNex
{
    /***
     * 
     * ScoreKeeper stores the level stats, which are which bombs the player collected, 
     * which levels the player visited, the last level visited and the checkpoints in each world.
     * 
     * **/
    public class ScoreKeeper
    {
        #region VARIABLES
        /// <summary>
        /// Defaults restored by saveOptions when clearData is set, and by LoadOptions when no
        /// options file exists.
        /// </summary>
        static bool defaultRumble = true;
        static int defaultSFXVolume = 5;
        static int defaultMusicVolume = 5;
        /// <summary>
        /// Current option values, shared by all instances; only LoadOptions assigns them after
        /// start-up, and the Rumble, SFXVolume and MusicVolume properties expose them read-only.
        /// </summary>
        static bool rumble = true;
        static string playerName = "Player";
        static int sfxVolume = defaultSFXVolume;
        static int musicVolume = defaultMusicVolume;
        /// <summary>
        /// Reported by getCurrentLevel only for some worlds; set from outside through the
        /// CurrentLevel property.
        /// </summary>
        static int currentLevel = 0;        //Which level the player is currently on
        /// <summary>
        /// Static, so the value set by the most recent constructor call governs saving for every
        /// ScoreKeeper; saveStats, saveGame, saveOptions, Clear and Load all check it.
        /// </summary>
        static bool allowSaving = true;

        public static bool testXMLOutput = false;

        public int numGems = 0;

        /// <summary>
        /// When filled through foundThisBomb, each world's list holds collected serial strings with
        /// no duplicates.
        /// </summary>
        Dictionary<WorldMapConfiguration, List<string>> bombInventory = new Dictionary<WorldMapConfiguration, List<string>>();             //Which bombs the player collected
        /// <summary>
        /// Holds the dictionary passed to the constructor itself, not a copy; numBombsInMap reads
        /// it and getNumberOfWorld counts its keys.
        /// </summary>
        Dictionary<WorldMapConfiguration, int> bombTotalsPerMap = new Dictionary<WorldMapConfiguration, int>();                     //The total amount of bombs in the map 
        /// <summary>
        /// Per world, a list indexed by level number whose entries are the bomb serials placed in
        /// that level; filled by constructBombList.
        /// </summary>
        Dictionary<WorldMapConfiguration, List<List<string>>> totalBombList = new Dictionary<WorldMapConfiguration, List<List<string>>>();
        /// <summary>
        /// Static current world, read by getCurrentLevel and written into each save that carries
        /// bomb data.
        /// </summary>
        static WorldMapConfiguration currentWorld = WorldMapConfiguration.HUBWORLD;
        /// <summary>
        /// Per-world reset counter; an entry appears on the first worldHasReset, and the counts are
        /// never passed to saveGame.
        /// </summary>
        Dictionary<WorldMapConfiguration, int> timesResetPerMap = new Dictionary<WorldMapConfiguration, int>();
        /// <summary>
        /// Per world, one flag per level index that tells whether that level was visited.
        /// </summary>
        Dictionary<WorldMapConfiguration, List<bool>> mapVisits = new Dictionary<WorldMapConfiguration, List<bool>>();
        /// <summary>
        /// Read by the integer value of a WorldMapConfiguration rather than by key, so only worlds
        /// whose enum value is below Count have a slot; the checkpoint list below uses the same
        /// indexing.
        /// </summary>
        List<int> lastLevelVisited = new List<int>();

        //Saves a level checkpoint
        List<int> checkpointsForLevels = new List<int>();
        #endregion

        #region INIT

        /// <summary>
        /// Leaves every collection empty and skips constructBombList, so lookups such as
        /// numLevelsInThisWorld or getListOfBombsForThisWorld throw KeyNotFoundException on such an
        /// instance; it also resets the shared allowSaving to true.
        /// </summary>
        public ScoreKeeper()
        {
            allowSaving = true;
        }

        /// <summary>
        /// Constructs a new ScoreKeeper.
        /// </summary>
        /// <param name="bombTotals"></param>
        /// <param name="levelTotalsPerMap"></param>
        /// <param name="saveGames"></param>
        public ScoreKeeper(Dictionary<WorldMapConfiguration, int> bombTotals, Dictionary<WorldMapConfiguration, int> levelTotalsPerMap, bool saveGames)
        {
            // Static assignment, so this also changes saving for every instance that already
            // exists.
            allowSaving = saveGames;
            bombTotalsPerMap = bombTotals;
            // Each world in bombTotals gets an empty inventory and all-false visit flags;
            // levelTotalsPerMap must have an entry for each of those worlds or its indexer throws.
            foreach (WorldMapConfiguration world in bombTotals.Keys)
            {
                bombInventory[world] = new List<string>();
                // The capacity only presizes the list; the loop adds the flags so that Count
                // equals the level total. Example: a total of 4 gives four false entries.
                mapVisits[world] = new List<bool>(levelTotalsPerMap[world]);
                for (int x = 0; x < levelTotalsPerMap[world]; x++)
                {
                    mapVisits[world].Add(false);
                }
            }

            // Fills totalBombList with fixed per-level serial lists that do not depend on the
            // constructor arguments.
            constructBombList();
            // Adds one zero slot per world for the last level and the checkpoint; since these
            // lists are read by enum value, three worlds give slots only to enum values 0 to 2.
            foreach (WorldMapConfiguration world in levelTotalsPerMap.Keys)
            {
                lastLevelVisited.Add(0);
                checkpointsForLevels.Add(0);
            }
        }


        #endregion
        #region GETTER/SETTER METHODS

        /// <summary>
        /// Returns the number of levels in the given world
        /// </summary>
        /// <param name="worldmap"></param>
        /// <returns></returns>
        public int numLevelsInThisWorld(WorldMapConfiguration worldmap)
        {
            // The level count is the length of the visit list built in the constructor; throws
            // KeyNotFoundException for a world that is not in it.
            List<bool> levels = mapVisits[worldmap];
            return levels.Count();
        }

        /// <summary>
        /// Was the given bomb collected earlier.
        /// </summary>
        /// <param name="worldmap"></param>
        /// <param name="serialNumber"></param>
        /// <returns></returns>
        public bool wasItCollected(WorldMapConfiguration worldmap, string serialNumber)
        {
            // An unknown world counts as not collected; otherwise a linear scan compares with
            // string ==, which compares the text ordinally.
            if (bombInventory.ContainsKey(worldmap))
            {
                List<string> listOfBombsFound = bombInventory[worldmap];
                foreach (string item in listOfBombsFound)
                {
                    if (item == serialNumber)
                        return true;
                }
                return false;
            }
            else
                return false;
        }

        #region ADDITIONS FOR DEMO

        /// <summary>
        /// Counts the worlds in the bomb totals, which can differ from the worlds in
        /// levelTotalsPerMap.
        /// </summary>
        public int getNumberOfWorld()
        {
            return bombTotalsPerMap.Keys.Count();
        }

        /// <summary>
        /// Flattens the per-level lists in level order. Example: TRAININGWORLD yields five serials,
        /// one each from levels 2 and 3, two from level 4 and one from level 5. Throws for a world
        /// that constructBombList did not fill.
        /// </summary>
        public List<string> getListOfBombsForThisWorld(WorldMapConfiguration world)
        {
            List<List<string>> bigBombList = totalBombList[world];
            List<string> totalBombList2 = new List<string>();
            foreach (List<string> list in bigBombList)
            {
                foreach (string item in list)
                {
                    totalBombList2.Add(item);
                }        
            }
            return totalBombList2;
        }

        /// <summary>
        /// Returns the stored list itself, so changes made by the caller alter it; returns null for
        /// a world that constructBombList did not set.
        /// </summary>
        public List<List<string>> getListOfBombsInThisWorldPerLevel(WorldMapConfiguration world)
        {
            if (totalBombList.ContainsKey(world))
                return totalBombList[world];
            else
                return null;
        }

        /// <summary>
        /// Visited this level. Will also set the lastLevelVisited to the level the player is currently on.
        /// </summary>
        /// <param name="world"></param>
        /// <param name="level"></param>
        public void visitedThisLevel(WorldMapConfiguration world, int level)
        {
            // Throws KeyNotFoundException for an unknown world; when the list is non-empty, level
            // must lie between 0 and Count-1.
            List<bool> visitedTheseLevels = mapVisits[world];
            // A world with zero levels skips the marking but still records its last level.
            if (visitedTheseLevels.Count > 0)
                visitedTheseLevels[level] = true;

            //and set the lastLevelVisisted
            setLastLevelVisited(world, level);
        }

        /// <summary>
        /// A world whose enum value has no slot is ignored; the save happens only when asked for.
        /// </summary>
        private void setLastLevelVisited(WorldMapConfiguration world, int level, bool doASave)
        {
            if ((int)world < lastLevelVisited.Count)
                lastLevelVisited[(int)world] = level;
            if (doASave)
                saveStats();
        }

        /// <summary>
        /// This public overload never saves; for persistence, callers use recordMovedLevel with
        /// doASave or call saveStats.
        /// </summary>
        public void setLastLevelVisited(WorldMapConfiguration world, int level)
        {
            setLastLevelVisited(world, level, false);
        }

        /// <summary>
        /// The store and the optional save happen only when the level differs from the stored one.
        /// Example: stored 2, a call with 2 does nothing; a call with 3 stores 3 and saves if
        /// asked. A world without a slot is ignored.
        /// </summary>
        public void setCheckpointHere(WorldMapConfiguration world, int level, bool doASave)
        {
            if ((int)world < checkpointsForLevels.Count)
            {
                if (checkpointsForLevels[(int)world] != level)
                {
                    checkpointsForLevels[(int)world] = level;
                    if (doASave)
                        saveStats();
                }
            }
        }

        /// <summary>
        /// Unlike setLastLevelVisited, the short public overload saves by default.
        /// </summary>
        public void setCheckpointHere(WorldMapConfiguration world, int level)
        {
            setCheckpointHere(world, level, true);
        }

        /// <summary>
        /// Marks the visit and updates the last level, then optionally writes one save covering
        /// both changes.
        /// </summary>
        public void recordMovedLevel(WorldMapConfiguration world, int level, bool doASave)
        {
            visitedThisLevel(world, level);
            if (doASave)
                saveStats();
        }

        /// <summary>
        /// Returns 0 when the world's rules do not save on each level; otherwise it indexes
        /// directly and throws ArgumentOutOfRangeException if the world's enum value has no slot.
        /// </summary>
        public int getFurthestLevel(WorldRules world)
        {
            if (world.SaveOnEachLevel)
            {
                return lastLevelVisited[(int)world.theWorldMapConfiguration];
            }
            else
                return 0;
        }
        #endregion

        #region GET SET AND ADD COLLECTABLES
        /// <summary>
        /// Returns the live inventory list for futureWorldMap, so adding to the result changes the
        /// stored inventory; an unknown world yields a fresh empty list that is not stored
        /// anywhere.
        /// </summary>
        public List<string> switchInventories(WorldMapConfiguration previousWorldMap, WorldMapConfiguration futureWorldMap, List<string> playersPreviousInventory)
        {
            List<string> bombsInFutureWorld = getBombsFoundInThisMap(futureWorldMap);
            if (bombsInFutureWorld == null)
                return new List<string>();
            else
                return bombsInFutureWorld;
        }

        /// <summary>
        /// Null for unknown worlds; public callers either replace the null or require the world to
        /// be present.
        /// </summary>
        private List<string> getBombsFoundInThisMap(WorldMapConfiguration worldmap)
        {
            if (bombInventory.ContainsKey(worldmap))
                return bombInventory[worldmap];
            else
                return null;
        }

        /// <summary>
        /// The world must have an inventory entry; otherwise the null result makes Count() throw.
        /// </summary>
        public int numBombsFoundInMap(WorldMapConfiguration worldmap)
        {
            return getBombsFoundInThisMap(worldmap).Count();
        }

        /// <summary>
        /// Throws KeyNotFoundException for a world absent from the constructor's bomb totals.
        /// </summary>
        public int numBombsInMap(WorldMapConfiguration worldmap)
        {
            return bombTotalsPerMap[worldmap];
        }

        /// <summary>
        /// For a known world the serial is added only if absent, so duplicates are ignored; an
        /// unknown world gets a new list holding just this serial.
        /// </summary>
        private void foundThisBomb(string foundBombSerial, WorldMapConfiguration worldmap, bool doASave)
        {
            List<string> itemsFoundInThisMap;
            if (bombInventory.ContainsKey(worldmap))
            {
                itemsFoundInThisMap = bombInventory[worldmap];
                if (!wasItCollected(worldmap, foundBombSerial))
                    itemsFoundInThisMap.Add(foundBombSerial);
            }
            else
            {
                itemsFoundInThisMap = new List<string>();
                itemsFoundInThisMap.Add(foundBombSerial);
            }
            // For a known world this stores the same list object again; it is needed so that the
            // new-list branch is kept.
            bombInventory[worldmap] = itemsFoundInThisMap;
            // Saves whenever asked, even if the serial was already present and nothing changed.
            if (doASave)
                saveStats();
        }
        /// <summary>
        /// This public overload always saves; Load uses the private overload with false, so
        /// replaying a file writes nothing per bomb.
        /// </summary>
        public void foundThisBomb(string foundBombSerial, WorldMapConfiguration worldmap)
        {
            foundThisBomb(foundBombSerial, worldmap, true);        
        }

        /// <summary>
        /// Empties the list in place, so lists handed out by switchInventories also become empty;
        /// saves even when the world has no entry.
        /// </summary>
        public void clearBombsFromThisWorld(WorldMapConfiguration worldmap)
        {
            if (bombInventory.ContainsKey(worldmap))
            {
                bombInventory[worldmap].Clear();
            }
            saveStats();

        }
        #endregion
        #region RESETS

        //Level Resets
        public void worldHasReset(WorldMapConfiguration worldmap)
        {
            // The first reset creates 0 and then increments it to 1; the counts live only in
            // memory.
            if (!timesResetPerMap.ContainsKey(worldmap))
                timesResetPerMap[worldmap] = 0;
            // The pre-increment updates the entry, and the assignment stores the same value again.
            // Example: 2 becomes 3.
            timesResetPerMap[worldmap] = (++timesResetPerMap[worldmap]);
        }

        /// <summary>
        /// Worlds never reset report 0.
        /// </summary>
        public int getNumberOfResets(WorldMapConfiguration worldmap)
        {
            if (timesResetPerMap.ContainsKey(worldmap))
                return timesResetPerMap[worldmap];
            else
                return 0;
        }
        #endregion
        #region LEVEL RELATED
        /// <summary>
        /// Returns the current level based on which world the player is currently on
        /// </summary>
        /// <returns></returns>
        protected static int getCurrentLevel()
        {
            // Only COUNTRYWORLD, TRAININGWORLD and TRIALWORLD_END report the static currentLevel;
            // every other world, including TRIALWORLD through default, yields 0. Example:
            // currentLevel 3 with CurrentWorld CITYWORLD gives 0.
            switch (CurrentWorld)
            {
                case WorldMapConfiguration.CITYWORLD:
                    {
                        return 0;
                    }
                case WorldMapConfiguration.COUNTRYWORLD:
                    {
                        return currentLevel;
                    }
                case WorldMapConfiguration.DEMOWORLD:
                    return 0;
                case WorldMapConfiguration.HUBWORLD:
                    {
                        return 0;
                    }
                case WorldMapConfiguration.RURALWORLD:
                    {
                        return 0;
                    }
                case WorldMapConfiguration.TRAININGWORLD:
                    {
                        return currentLevel;
                    }
                case WorldMapConfiguration.TRIALWORLD_END:
                    {
                        return currentLevel;
                    }
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Has no range check, unlike getLevelCheckpoint; throws when the world's enum value has no
        /// slot.
        /// </summary>
        public int getLastLevelVisted(WorldMapConfiguration world)
        {
            return lastLevelVisited[(int)world];
        }
        /// <summary>
        /// Falls back to 0 when there is no slot, for example on a default-constructed keeper.
        /// </summary>
        public int getLevelCheckpoint(WorldMapConfiguration world)
        {
            if ((int)world < checkpointsForLevels.Count)
                return checkpointsForLevels[(int)world];
            else
                return 0;
        }
        #endregion
        #endregion
        #region SAVING AND LOADING
        //
        // SAVING METHODS
        //
        /// <summary>
        /// To be used inside the main bulk of the game.
        /// </summary>
        public void saveStats()
        {
            //This will save all the stats the player has collected so far and only ones that the player has found
            if (allowSaving)
            {
                // Passes this instance's collections to the static writer, which packs them into a
                // ScoreKeeperSaveData.
                saveGame(bombInventory, mapVisits, lastLevelVisited, checkpointsForLevels);
            }


        }//end SaveStats

        /// <summary>
        /// Will clear any recorded progress from a player.
        /// </summary>
        public static void saveGame()
        {
            // Passes empty but non-null collections, so every branch in saveGame runs and the save
            // records CurrentWorld and getCurrentLevel with no progress; Load uses this to create
            // a save when none exists.
            if(allowSaving)
                saveGame(new Dictionary<WorldMapConfiguration, List<string>>(), new Dictionary<WorldMapConfiguration, List<bool>>(), new List<int>(), new List<int>()); 
        }

        /// <summary>
        /// Saves the given progress to the save file.
        /// </summary>
        /// <param name="myStats"></param>
        /// <param name="myLevelVisits"></param>
        /// <param name="lastLevelVisited"></param>
        /// <param name="checkpoints"></param>
        public static void saveGame(Dictionary<WorldMapConfiguration, List<string>> myStats, 
            Dictionary<WorldMapConfiguration, List<bool>> myLevelVisits,
            List<int> lastLevelVisited, List<int> checkpoints)
        {

            // Checked again here because this static overload is public and can be called
            // directly.
            if (allowSaving)
            {
                    ScoreKeeperSaveData tempSave = new ScoreKeeperSaveData();

                    //The ScoreKeeperSaveData has created lists (lists in an XML file, when read, look like Array Lists of their type) that will either 
                    //have all the possible bombs the player encounters and all the possible level records and, if a BombsFound is encountered, it will 
                    //find the corresponding bomb and label it as found. The same applies to LevelRecords.
                    if (myStats != null)
                    {
                        tempSave.createBombList(myStats);
                        tempSave.currentLevel = getCurrentLevel();
                        tempSave.currentMap = CurrentWorld;
                    }

                    if (myLevelVisits != null)
                    {
                        tempSave.createLevelList(myLevelVisits);
                        tempSave.setLastLevelVisited(lastLevelVisited);
                    }

                    if (checkpoints != null)
                        tempSave.setCheckpoints(checkpoints);

                    // Serialization runs in the delegate that SaveAsync invokes with the save
                    // file's stream; tempSave is captured, and disposing the StreamWriter also
                    // closes that stream.
                    Global.SaveDevice.SaveAsync(Global.containerName, Global.fileName_saves, delegate(Stream stream)
                    {
                        using (StreamWriter writer = new StreamWriter(stream))
                        {
                            XmlSerializer x = new XmlSerializer(typeof(ScoreKeeperSaveData));
                            x.Serialize(writer, tempSave);
                        }
                    });
            }
        }

        /// <summary>
        /// Will save the options to a file
        /// </summary>
        /// <param name="rumble"></param>
        /// <param name="sfxVolume"></param>
        /// <param name="musicVolume"></param>
        public static void saveOptions(bool rumble, int sfxVolume, int musicVolume, bool clearData)
        {
            // fi is still null when the ?? is reached, so the right side always runs and assigns
            // the lambda.
            FileAction fi = null;
            // The parameters shadow the static fields of the same names, so the defaults go only
            // into the written file; the static option fields keep their values until LoadOptions
            // runs.
            if (clearData)
            {
                rumble = defaultRumble;
                sfxVolume = defaultSFXVolume;
                musicVolume = defaultMusicVolume;
            }

            if (allowSaving)
            {
                // Nothing is written when the device is not ready; the file gets three lines, in
                // the order rumble, sfx, music, which is the order LoadOptions parses.
                if (Global.SaveDevice.IsReady)
                    Global.SaveDevice.SaveAsync(Global.containerName, Global.fileName_options, fi ?? (fi = stream =>
                    {
                        using (StreamWriter writer = new StreamWriter(stream))
                        {
                            // WriteLine(bool) writes True or False, which bool.Parse accepts when
                            // reading back.
                            writer.WriteLine(rumble);
                            writer.WriteLine(sfxVolume);
                            writer.WriteLine(musicVolume);
                        }
                    }));
            }
        }

        /// <summary>
        /// An instance wrapper for the static Clear; it writes cleared files but leaves this
        /// instance's in-memory collections as they are.
        /// </summary>
        public void clearTheStats()
        {
            Clear();
        }

        /// <summary>
        /// Writes the given values without resetting them to defaults.
        /// </summary>
        public void saveTheOptions(bool rumble, int sfx, int music)
        {
            saveOptions(rumble, sfx, music, false);
        }

        /// <summary>
        /// Will clear all bomb stats
        /// </summary>
        public static void Clear()
        {
            // saveGame with all nulls writes a save whose sections stay at ScoreKeeperSaveData
            // defaults; saveOptions with clearData true ignores the -1 arguments and writes true,
            // 5 and 5.
            if (allowSaving)
            {
                saveGame(null, null, null, null);
                saveOptions(true, -1, -1, true);
            }
        }

        public void constructBombList()
        {
            // Each outer index is a level number and each inner list holds the serials placed in
            // that level; HUBWORLD has four levels with a bomb only in the last. wasItCollected
            // compares the exact text, so collected serials must match these strings.
            List<List<string>> tempTotalBombList = new List<List<string>>() { new List<string>(){}, new List<string>(){}, new List<string>(){}, new List<string>(){"123"} };
            totalBombList[WorldMapConfiguration.HUBWORLD] = tempTotalBombList;
            tempTotalBombList = new List<List<string>>()
                        { new List<string>(){}, new List<string>(){}, new List<string>(){"200"}, new List<string>(){"300"}, new List<string>(){"4160312", "41120312"}
                    ,new List<string>(){"5160312"}};
            totalBombList[WorldMapConfiguration.TRAININGWORLD] = tempTotalBombList;
            tempTotalBombList = new List<List<string>>()
                        { new List<string>(){}, new List<string>(){}, new List<string>(){}, new List<string>(){}, new List<string>(){}, new List<string>(){"02050210"}
                    , new List<string>(){}, new List<string>(){}, new List<string>(){}, new List<string>(){}, new List<string>(){"3992600"}, new List<string>(){}
                    , new List<string>(){"1289629952"}, new List<string>(){}, new List<string>(){}, new List<string>(){}, new List<string>(){"1676816128"}
                    , new List<string>(){},new List<string>(){} };
            totalBombList[WorldMapConfiguration.CITYWORLD] = tempTotalBombList;
            tempTotalBombList = new List<List<string>>()
                        { new List<string>(){"000"}, new List<string>(){}, new List<string>(){"21120552"}, new List<string>(){"3640336"} };
            totalBombList[WorldMapConfiguration.COUNTRYWORLD] = tempTotalBombList;
            // Single-level worlds without bombs, so flattening them gives empty lists.
            tempTotalBombList = new List<List<string>>(){ new List<string>(){}};
            totalBombList[WorldMapConfiguration.RURALWORLD] = tempTotalBombList;
            tempTotalBombList = new List<List<string>>() { new List<string>() { } };
            totalBombList[WorldMapConfiguration.DEMOWORLD] = tempTotalBombList;
            tempTotalBombList = new List<List<string>>() { new List<string>() { } };
            totalBombList[WorldMapConfiguration.TRIALWORLD] = tempTotalBombList;
            tempTotalBombList = new List<List<string>>(){ new List<string>() { } };
            totalBombList[WorldMapConfiguration.TRIALWORLD_END] = tempTotalBombList;
        }


        //
        // LOADING METHODS 
        //
        /// <summary>
        /// Loads the ScoreKeeper as long as the disc is connected
        /// </summary>
        public void Load()
        {
            // As in saveOptions, fi is null at the ?? and always takes the lambda.
            FileAction fi = null;
            //If the user doesn't allow the game to access their storage device, we don't allow
            //  the loading of the inventory data.
            if (Global.SaveDevice.IsReady)
            {
                //Only load when a previously-saved file of the same name exists
                if (Global.SaveDevice.FileExists(Global.containerName, Global.fileName_saves))
                {
                    // Deserializes the whole file, then replays it through the mutators with
                    // saving off, so loading writes nothing back.
                    Global.SaveDevice.Load(Global.containerName, Global.fileName_saves,
                            fi ?? (fi = stream =>
                                {
                                    // Any exception in reading or replaying is caught and
                                    // discarded, so steps finished before the failure stay
                                    // applied.
                                    try
                                    {
                                        //Create the temporary holder
                                        ScoreKeeperSaveData tempLoad = new ScoreKeeperSaveData();
                                        //Create temporary bombs and bomb list
                                        {
                                            XmlSerializer x = new XmlSerializer(typeof(ScoreKeeperSaveData));

                                            // The deserialize function returns an
                                            // object, so we have to cast it.
                                            tempLoad = (ScoreKeeperSaveData)x.Deserialize(stream);
                                        }

                                        //Go through the saved file and find all the bombs you've collected and save them in this game
                                        //  by calling foundThisBomb
                                        for (int x = 0; x < tempLoad.serializedBombList.Count; x++)
                                        {
                                            // The world is stored as a number and cast back to the
                                            // enum; foundThisBomb ignores serials already present,
                                            // so reloading adds no duplicates.
                                            foundThisBomb(tempLoad.serializedBombList[x].SerialNum, (WorldMapConfiguration)tempLoad.serializedBombList[x].World, false);
                                        }
                                        //Go through the saved file and find which levels you've visited in each map, and set it in this game
                                        for (int x = 0; x < tempLoad.serializedLevelList.Count; x++)
                                        {
                                            for (int y = 0; y < tempLoad.serializedLevelList[x].Count; y++)
                                            {
                                                // Only true flags are replayed, so levels already
                                                // marked in memory stay visited; each replayed visit
                                                // also moves that world's last level.
                                                if (tempLoad.serializedLevelList[x][y].Visted)
                                                {
                                                    visitedThisLevel((WorldMapConfiguration)tempLoad.serializedLevelList[x][y].World, tempLoad.serializedLevelList[x][y].LevelNum);
                                                }
                                            }
                                        }

                                        // Runs after the visit loop so that the saved last-level
                                        // values replace the ones visitedThisLevel left behind;
                                        // list position x is treated as the world's enum value,
                                        // the same indexing the constructor's slots use.
                                        for (int x = 0; x < tempLoad.serializedLastLevelVisited.Count; x++)
                                        {
                                            setLastLevelVisited((WorldMapConfiguration)x, tempLoad.serializedLastLevelVisited[x], false);
                                        }
                                        for (int x = 0; x < tempLoad.serializedCheckpointList.Count; x++)
                                        {
                                            // The checkpoint setter writes only changed values,
                                            // and doASave false keeps it from saving.
                                            setCheckpointHere((WorldMapConfiguration)x, tempLoad.serializedCheckpointList[x], false);
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }));
                }
                else
                {
                    // No save file exists, so an empty one is written for later loads to find.
                    System.Console.WriteLine("NEW GAME");
                    if (allowSaving)
                        saveGame();
                }
            }
            //If the device isn't ready, we don't matter.  We're good to go.
        }

        /// <summary>
        /// The loaded options are static, so every instance sees them; when the device is not ready
        /// the current values stay.
        /// </summary>
        public void LoadOptions()
        {
            //if the device is ready and the options file exists, load these options
            if (Global.SaveDevice.IsReady)
            {
                if (Global.SaveDevice.FileExists(Global.containerName, Global.fileName_options))
                {
                    
                    Global.SaveDevice.Load(Global.containerName, Global.fileName_options,
                    stream =>
                        {
                            using (StreamReader reader = new StreamReader(stream))
                            {
                                //Options are rumble, sfx, music
                                rumble = bool.Parse(reader.ReadLine());
                                // bool.Parse and int.Parse throw on a missing or malformed line,
                                // and nothing in this method catches the exception.
                                sfxVolume = int.Parse(reader.ReadLine());
                                musicVolume = int.Parse(reader.ReadLine());
                            }
                        }
                            
                            );
                            
                }
                else
                {
                    // With no options file the statics return to their defaults, but nothing is
                    // written.
                    rumble = defaultRumble;
                    sfxVolume = defaultSFXVolume;
                    musicVolume = defaultMusicVolume;
                }
            }
        }
        #endregion


        public bool Rumble
        {
            get { return rumble; }
        }

        /// <summary>
        /// Static backing field, so the name is shared by all instances; neither save file contains
        /// it.
        /// </summary>
        public string PlayerName
        {
            get { return playerName; }
            set { playerName = value; }
        }

        public int SFXVolume
        {
            get { return sfxVolume; }
        }



        public int MusicVolume
        {
            get { return musicVolume; }
        }


        /// <summary>
        /// Static; getCurrentLevel reports it only for some worlds.
        /// </summary>
        public static int CurrentLevel
        {
            get { return currentLevel; }
            set { currentLevel = value; }
        }


        /// <summary>
        /// The setter changes saving for every instance, as the constructors do.
        /// </summary>
        public static bool AllowSaving
        {
            get { return allowSaving; }
            set { allowSaving = value; }
        }


        /// <summary>
        /// Written into the save only when saveGame receives non-null bomb data.
        /// </summary>
        public static WorldMapConfiguration CurrentWorld
        {
            get { return currentWorld; }
            set { currentWorld = value; }
        }
    }
}
