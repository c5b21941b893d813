/*
 * Builds the fixed settings of one world from its WorldMapConfiguration value. The constructor's
 * switch fills the level count, time limit and behavior, bomb counts, start position, level
 * folder, saving flags and a per-level list of booleans, all read through public fields,
 * properties and getBackgroundList. StartingLevel, NumberOfBombs, WorldSpeed and LastLevelVisited
 * stay writable afterward. IsDemoMode, SaveOnEachLevel and AllowSaving can only be set inside the
 * class.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using MimeNex;

namespace PlatformerGSM
{
    public class WorldRules
    {
        /// <summary>
        /// Every case sets 0, and the setter changes only this value, not lastLevelVisited.
        /// </summary>
        public int StartingLevel
        {
            get { return startingLevel; }
            set { startingLevel = value; }
        }
       /// <summary>
       /// Each case sets this to the length of its backgroundList, from 2 for TRIALWORLD_END to 18
       /// for CITYWORLD.
       /// </summary>
       public int totalNumberOfLevels;
       /// <summary>
       /// Left at 0 by every case except HUBWORLD, which sets 3.
       /// </summary>
       public int levelToGoAfterDeath = 0;
       public bool IsDemoMode
       {
           get { return isDemoMode; }
       }
       public bool SaveOnEachLevel
       {
           get { return saveOnEachLevel; }
       }
       public bool AllowSaving
       {
           get { return allowSaving; }
       }
       public WorldMapConfiguration theWorldMapConfiguration;
       /// <summary>
       /// Every world starts at 0. NumberOfBombs holds the per-world count, ranging from 0 for
       /// DEMOWORLD to 7 for TRIALWORLD_END.
       /// </summary>
       public int startingNumberOfBombs;
       public string levelFileFolder;
       private int startingLevel = 0;
       /// <summary>
       /// Defaults to five minutes, and each case overrides it. TRAININGWORLD and TRIALWORLD get 60
       /// seconds, COUNTRYWORLD and TRIALWORLD_END three minutes, and DEMOWORLD ten.
       /// </summary>
       public TimeSpan TIME_LIMIT = TimeSpan.FromMinutes(5.0);

       /// <summary>
       /// These three have getters only, so besides their initializers the constructor is the sole
       /// place they are set. Only DEMOWORLD turns demo mode on, and only TRIALWORLD turns saving
       /// off.
       /// </summary>
       private bool isDemoMode = false;
       private bool saveOnEachLevel = false;
       private bool allowSaving = true;

       private int numberOfBombs;
       public int NumberOfBombs
       {
           get { return numberOfBombs; }
           set { numberOfBombs = value; }
       }
       public int lastLevelVisited;
       public UIMode uiMode = UIMode.HIDDEN;
       /// <summary>
       /// Stays 1 unless the world is DEMOWORLD, which sets 5.
       /// </summary>
       private int worldSpeed = 1;
       public int WorldSpeed
       {
           get { return worldSpeed; }
           set { worldSpeed = value; }
       }
       public int LastLevelVisited
       {
           get { return lastLevelVisited; }
           set { lastLevelVisited = value; }
       }
       public TimeBehavior timeBehavior;
       public Vector2 playerStartingPosition;
        public WorldRules(WorldMapConfiguration theWorldSet)
        {
            theWorldMapConfiguration = theWorldSet;
            // There is no default branch, so a value without a case keeps the field defaults. That
            // leaves totalNumberOfLevels at 0, the five-minute limit, no level folder and a null
            // backgroundList.
            switch (theWorldSet)
            {
                case (WorldMapConfiguration.HUBWORLD):
                    totalNumberOfLevels = 11;
                    startingLevel = 0;
                    lastLevelVisited = startingLevel;
                    levelToGoAfterDeath = 3;
                    TIME_LIMIT = TimeSpan.FromMinutes(5.0);
                    startingNumberOfBombs = 0;
                    numberOfBombs = 1;
                    timeBehavior = TimeBehavior.NOLIMIT;
                    // X is 320 in every world. Y comes from a Level constant: GROUNDLEVEL for
                    // CITYWORLD and SUBWAYLEVEL for all others.
                    playerStartingPosition = new Vector2(320,Level.SUBWAYLEVEL);
                    levelFileFolder = "HUBWORLD";
                    // One entry per level, eleven here to match totalNumberOfLevels.
                    backgroundList = new List<bool>(new bool[] { true, true, true, true, true, false, false, true, true, true, true });
                    saveOnEachLevel = false;
                    allowSaving = true;
                    break;
                case (WorldMapConfiguration.CITYWORLD):
                    totalNumberOfLevels = 18;
                    startingLevel =0;
                    lastLevelVisited = startingLevel;
                    TIME_LIMIT = TimeSpan.FromMinutes(5.0);
                    startingNumberOfBombs = 0;
                    numberOfBombs = 4;
                    // Only the city uses COUNTDOWN_WITH_LEVEL_PROGRESS. The hub has NOLIMIT, and
                    // the remaining worlds use COUNTDOWN_WITH_LEVEL_STAY.
                    timeBehavior = TimeBehavior.COUNTDOWN_WITH_LEVEL_PROGRESS;
                    playerStartingPosition = new Vector2(320, Level.GROUNDLEVEL);
                    levelFileFolder = "CITYWORLD";
                    saveOnEachLevel = false;
                    backgroundList = new List<bool>(new bool[] { false, false, false, false, false, false, false, false, true, false, false, true, true, true, false, false, true, false });
                        saveOnEachLevel = false;
                    allowSaving = true;
                    break;

                case (WorldMapConfiguration.TRAININGWORLD):
                    totalNumberOfLevels = 7;
                      startingLevel = 0;
                    lastLevelVisited = startingLevel;
                    TIME_LIMIT = TimeSpan.FromSeconds(60.0);
                    startingNumberOfBombs = 0;
                    numberOfBombs = 5;
                    timeBehavior = TimeBehavior.COUNTDOWN_WITH_LEVEL_STAY;
                    playerStartingPosition = new Vector2(320, Level.SUBWAYLEVEL);
                    levelFileFolder = "TRAININGWORLD";
                    backgroundList = new List<bool>(new bool[] { true, true, true, false, true, true, false});
                 
                    saveOnEachLevel = false;
                    allowSaving = true;
                    break;
                case (WorldMapConfiguration.COUNTRYWORLD):
                    totalNumberOfLevels = 7;
                    startingLevel = 0;
                    lastLevelVisited = startingLevel;
                    TIME_LIMIT = TimeSpan.FromMinutes(3.0);
                    startingNumberOfBombs = 0;
                    numberOfBombs = 3;
                    timeBehavior = TimeBehavior.COUNTDOWN_WITH_LEVEL_STAY;
                    playerStartingPosition = new Vector2(320, Level.SUBWAYLEVEL);
                    levelFileFolder = "COUNTRYWORLD";
                    backgroundList = new List<bool>(new bool[] { false, false, true, false, false, false, false});
                    saveOnEachLevel = false;
                    allowSaving = true;
                    break;
                case (WorldMapConfiguration.DEMOWORLD):
                    totalNumberOfLevels = 7;
                    uiMode = UIMode.HIDDEN;
                    startingLevel = 0;
                    lastLevelVisited = startingLevel;
                    TIME_LIMIT = TimeSpan.FromMinutes(10.0);
                    startingNumberOfBombs = 0;
                    worldSpeed = 5;
                    numberOfBombs = 0;
                    isDemoMode = true;
                    timeBehavior = TimeBehavior.COUNTDOWN_WITH_LEVEL_STAY;
                    playerStartingPosition = new Vector2(320, Level.SUBWAYLEVEL);
                    levelFileFolder = "DEMOWORLD";
                    backgroundList = new List<bool>(new bool[] { true,false,true,false,false,true,true});
                    saveOnEachLevel = false;
                    allowSaving = true;
                    break;
                case (WorldMapConfiguration.TRIALWORLD):
                    totalNumberOfLevels = 7;
                   
                    startingLevel = 0;
                    lastLevelVisited = startingLevel;
                    TIME_LIMIT = TimeSpan.FromSeconds(60.0);
                    startingNumberOfBombs = 0;
                    numberOfBombs = 5;
                    timeBehavior = TimeBehavior.COUNTDOWN_WITH_LEVEL_STAY;
                    playerStartingPosition = new Vector2(320, Level.SUBWAYLEVEL);
                    levelFileFolder = "TRIALWORLD";
                    backgroundList = new List<bool>(new bool[] { true, true, true, false, true, true, false });
                  
                    saveOnEachLevel = false;
                    allowSaving = false;
                    break;
                case (WorldMapConfiguration.TRIALWORLD_END):
                    totalNumberOfLevels = 2;
                    startingLevel = 0;
                    lastLevelVisited = startingLevel;
                    TIME_LIMIT = TimeSpan.FromMinutes(3.0);
                    startingNumberOfBombs = 0;
                    numberOfBombs = 7;
                    timeBehavior = TimeBehavior.COUNTDOWN_WITH_LEVEL_STAY;
                    playerStartingPosition = new Vector2(320, Level.SUBWAYLEVEL);
                    levelFileFolder = "TRIALWORLD_END";
                    backgroundList = new List<bool>(new bool[] { false, false });
                    saveOnEachLevel = false;
                    allowSaving = true;
                    break;
            }
            // Repeats each case's own assignment. For a value with no case it copies the default
            // startingLevel of 0.
            lastLevelVisited = startingLevel;
        }

        /// <summary>
        /// Declared here but assigned only by the constructor's switch.
        /// </summary>
        protected List<bool>  backgroundList;
        public  List<bool> getBackgroundList()
        {
            // Returns the list itself, not a copy, so a caller's changes show up in this object.
            return backgroundList;
        }
    }
}
