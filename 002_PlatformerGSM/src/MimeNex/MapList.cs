/*
 * Owns the levels of one world, built by a CityMap from a WorldRules configuration, and tracks
 * which level is current. Construction and SwitchMapList load a level set and a matching Schedule
 * into the static levelSchedule, and resetMapList rebuilds that schedule and resets each level.
 * The Move methods all go through MoveLevel, which changes currentLevel and loads the destination.
 * They then hand the player object from the old level to the new one, place it, and catch the new
 * level up to the game time. Train payload events drop a collectible into the level where the
 * vehicle is.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using System;
using System.Collections.Generic;
using MimeNex;

using PlatformerGSM;
using Microsoft.Xna.Framework.Input.Touch;

namespace MimeNex
{
    public class MapList
    {
        /// <summary>
        /// Static, so every MapList shares it. loadMapSet, resetMapList and SwitchMapList each
        /// overwrite it, and it becomes null when getSchedule meets a world configuration that is
        /// not in its switch.
        /// </summary>
        public static Schedule levelSchedule;

        /// <summary>
        /// Levels of the current world, indexed by currentLevel and by each level's neighbour
        /// numbers; SwitchMapList replaces the whole list.
        /// </summary>
        private List<Level> theLevels = new List<Level>();
        private List<Level> tutorialLevels = new List<Level>();
        /// <summary>
        /// Index into theLevels of the level the player is on. MoveLevel changes it before the
        /// player is handed over, which is why each Move method copies it first.
        /// </summary>
        public int currentLevel;
        /// <summary>
        /// Count of theLevels, taken at the end of loadMapSet.
        /// </summary>
        public int totalNumberLevels;
        public WorldRules mapConfiguration;

        NPC theNPC;
        Enemy theEnemy;
        GameScript tempScript;
        List<ScriptAction> tempActions;

        /// <summary>
        /// Interval argument passed to Level.UpdateToCurrentTime on every move, about one sixtieth
        /// of a second.
        /// </summary>
        public static double WORLD_INTERVAL_TIME = 0.0166667;
        public CityMap theLevelSet;

        private int globalStartingLevel; // the UNCHANGED par starting level (not the one we are on!) used for overriding par times in debug!

        private IServiceProvider mapServiceProvider;
        /// <summary>
        /// Kept from the constructor, with ControllingPlayer, so that SwitchMapList can build a new
        /// CityMap without being given them again.
        /// </summary>
        protected Rectangle mapsSafeArea;

        Nullable<PlayerIndex> ControllingPlayer;

        Vector2 tempPlayerPosition;
        Enemy tempEnemy;
        NPC tempNPC;

        /// <summary>
        /// Loads the level set, then subscribes recievePayloadDrop to both train payload events;
        /// that handler indexes theLevels, so it relies on the load.
        /// </summary>
        public MapList(WorldRules worldRules, IServiceProvider serviceProvider, Rectangle safeArea, int startingLevel, Nullable<PlayerIndex> thePlayerIndex)
        {

            Vector2 PlayerStartingPosition = worldRules.playerStartingPosition;

            ControllingPlayer = thePlayerIndex;
            mapsSafeArea = safeArea;

            loadMapSet(worldRules, serviceProvider, safeArea, startingLevel, thePlayerIndex);

            EventRouter.Subscribe(LevelEvent.train_drop_payload_left, recievePayloadDrop);
            EventRouter.Subscribe(LevelEvent.train_drop_payload_right, recievePayloadDrop);

        }

        /////////////////////////////////////////
        //  Handle all level sets here...
        ////////////////////////////////////////
        public void loadMapSet (WorldRules worldRules, IServiceProvider serviceProvider, Rectangle safeArea, int startingLevel, Nullable<PlayerIndex> playerindex)
        {

            mapConfiguration = worldRules;

            // The CityMap is kept in theLevelSet because getSchedule passes it by reference to the
            // world's script class.
            theLevelSet = new CityMap(serviceProvider, worldRules.totalNumberOfLevels, worldRules.levelFileFolder, worldRules.getBackgroundList(), worldRules.theWorldMapConfiguration, worldRules.IsDemoMode, safeArea, playerindex);
            theLevels = theLevelSet.getLevels();

            levelSchedule = getSchedule(worldRules.theWorldMapConfiguration, ref theLevelSet);

            globalStartingLevel = startingLevel; // this will NEVER be changed...
            currentLevel = startingLevel;

            // Places the starting level's player at its tiled start position. A startingLevel
            // outside theLevels throws here, before totalNumberLevels is set.
            theLevels[currentLevel].movePlayerToTiledStartPosition();

            totalNumberLevels  = theLevels.Count;
        }

        /// <summary>
        /// Picks the script class for each WorldMapConfiguration value, constructs it over theCity
        /// and returns its theScript; for example, CITYWORLD builds a MapSetCITYWORLDScript. Any
        /// value not listed returns null.
        /// </summary>
        public Schedule getSchedule(WorldMapConfiguration WorldMap, ref CityMap theCity)
        {
           

                switch (WorldMap)
                {
                    case WorldMapConfiguration.HUBWORLD:
                        MapSetHUBWORLDScript theMapSet = new MapSetHUBWORLDScript(ref theCity);
                        return theMapSet.theScript;
                    case WorldMapConfiguration.CITYWORLD:
                        MapSetCITYWORLDScript theMapSetCity = new MapSetCITYWORLDScript(ref theCity);
                        return theMapSetCity.theScript;
                    case WorldMapConfiguration.TRAININGWORLD:
                        MapSetTRAININGWORLDScript theMapSetTraining = new MapSetTRAININGWORLDScript(ref theCity);
                        return theMapSetTraining.theScript;
                    case WorldMapConfiguration.COUNTRYWORLD:
                        MapSetCOUNTRYWORLDScript theMapSetCountry = new MapSetCOUNTRYWORLDScript(ref theCity);
                        return theMapSetCountry.theScript;
                    case WorldMapConfiguration.DEMOWORLD:
                        MapSetDEMOWORLDScript theMapSetDemo = new MapSetDEMOWORLDScript(ref theCity);
                        return theMapSetDemo.theScript;
                    case WorldMapConfiguration.TRIALWORLD:
                        MapSetTRIALWORLDScript theMapSetTrial = new MapSetTRIALWORLDScript(ref theCity);
                        return theMapSetTrial.theScript;
                    case WorldMapConfiguration.TRIALWORLD_END:
                        MapSetTRIALWORLD_ENDScript theMapSetTrialEnd = new MapSetTRIALWORLD_ENDScript(ref theCity);
                        return theMapSetTrialEnd.theScript;
                }
                return null;
                
        }



        /// <summary>
        /// The sender must be a VehicleStatus, whose currentLevel picks the level, and evt.Data[0]
        /// must be the Collectible to drop.
        /// </summary>
        private void recievePayloadDrop(EventRouter.Event evt)
        {
            int vehicleLocationLevel = ((VehicleStatus)evt.Sender).currentLevel;
            int vehicleID = ((VehicleStatus)evt.Sender).vehicleID;
            float dropPositionX;
            float dropPositionY = theLevels[vehicleLocationLevel].levelTraffic[vehicleID].BoundingRectangle[0].Bottom;

            // Left and right events use the fixed X pixels 772 and 1128, and any other event type
            // uses the vehicle's own X. The Y tile always comes from Level.GROUNDLEVEL minus 48
            // pixels.
            if(evt.Type == "train_drop_payload_left")
                dropPositionX = 772;
            else if(evt.Type == "train_drop_payload_right")
                dropPositionX = 1128;
            else
                dropPositionX = ((VehicleStatus)evt.Sender).position.X;

            // Converts pixels to tiles before adding the object: 772 px gives tile 12 (772 / 64 =
            // 12.06), and 1128 px gives tile 17 (17.625).
            theLevels[vehicleLocationLevel].AddObjectToLevel(XPixelToXTile(dropPositionX), YPixelToYTile(Level.GROUNDLEVEL-48), ((Collectible)evt.Data[0]));
        }

        /// <summary>
        /// Tiles are 64 pixels wide. Math.Floor rounds negative input down, so -1 px gives tile -1,
        /// not 0.
        /// </summary>
        public static int XPixelToXTile(float inputPixels)
        {
            return (int)Math.Floor(inputPixels / 64f);
        }

        /// <summary>
        /// Tiles are 48 pixels high; for example, 100 px gives floor(2.08) = 2.
        /// </summary>
        public static int YPixelToYTile(float inputPixels)
        {
            return (int)Math.Floor(inputPixels / 48f);
        }

        /// <summary>
        /// Has no range check of its own; an index outside theLevels throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public Level GetLevel(int levelIndex)
        {
            return theLevels[levelIndex];
        }

        /// <summary>
        /// Hands the same vehicle list to every level.
        /// </summary>
        public void AddTraffic(List<VehicleStatus> theVehicles)
        {
            foreach (Level theLevel in theLevels)
                theLevel.AddTraffic(theVehicles);
        }

        /// <summary>
        /// Restarts the current world in place and keeps the existing theLevelSet. Subscribers get
        /// timeRanOutAndWorldResets, with the world configuration's number as a string, before any
        /// level runs resetLevel.
        /// </summary>
        public void resetMapList(WorldRules worldRules, int newCurrentLevel)
        {
            levelSchedule = getSchedule(worldRules.theWorldMapConfiguration, ref theLevelSet);

            currentLevel = newCurrentLevel;
            List<string> wto = new List<string> { ((int)worldRules.theWorldMapConfiguration).ToString() };

            EventRouter.Publish(LevelEvent.timeRanOutAndWorldResets, this, wto);


            foreach (Level theLevel in theLevels)
            {
                theLevel.resetLevel();
            }
        }

        /// <summary>
        /// Disposes every current level before it builds the new world. The player goes to the
        /// configuration's playerStartingPosition, not to the tiled start that loadMapSet uses, and
        /// only the destination level loads its tiles and sounds.
        /// </summary>
        public void SwitchMapList(WorldRules theMapToGoTo, IServiceProvider services, int theLevelToGoTo)
        {
            foreach (Level theLevel in theLevels)
            {
                theLevel.Dispose();
            }

            mapConfiguration = theMapToGoTo;
            theLevelSet = new CityMap(services, theMapToGoTo.totalNumberOfLevels, theMapToGoTo.levelFileFolder, theMapToGoTo.getBackgroundList(), theMapToGoTo.theWorldMapConfiguration, theMapToGoTo.IsDemoMode, mapsSafeArea, ControllingPlayer);
            levelSchedule = getSchedule(theMapToGoTo.theWorldMapConfiguration, ref theLevelSet);
            currentLevel = theLevelToGoTo;
            theLevels = theLevelSet.getLevels();

            theLevels[currentLevel].movePlayerTo(theMapToGoTo.playerStartingPosition);
            theLevels[currentLevel].loadItsTilesAndSounds();
        }

        /// <summary>
        /// Disposes each level but leaves the disposed levels in theLevels.
        /// </summary>
        public void unloadLevels()
        {
            foreach (Level theLevel in theLevels)
            {
                theLevel.Dispose();
            }
        }

        #region Moving the player between levels

        /// <summary>
        /// Follows the level's LevelNumToLeft link. Unlike GetLevelToRightOf, it does not load the
        /// neighbour's tiles and sounds.
        /// </summary>
        public Level GetLevelToLeftOf(int levelNum)
        {

            int leftLevelNum = theLevels[levelNum].LevelNumToLeft;
            return theLevels[leftLevelNum]; //** Level to left
        }

        /// <summary>
        /// Follows LevelNumToRight and loads that level's tiles and sounds before returning it.
        /// </summary>
        public Level GetLevelToRightOf(int levelNum)
        {

            int leftLevelNum = theLevels[levelNum].LevelNumToRight;

            Level theNextLevel = GetLevel(leftLevelNum);
            theNextLevel.loadItsTilesAndSounds();
            return theLevels[leftLevelNum]; ;//** level to the right
        }


        // MovingLevels
        public Level MoveLevelToLeftOf(TimeSpan gameTime, TimeSpan elapsedTime)
        {

            ////move Level to the left...
            Level theLevel;

            // save the time unti we go to a level when in loop mode...
            TimeSpan theTimeInTimeSpan = gameTime;
            // playerLoc keeps the old index because MoveLevel overwrites currentLevel, and the
            // player object is still read from the old level.
            int playerLoc = this.currentLevel;
            theLevel = MoveLevel(mapConfiguration, this.currentLevel, theLevels[currentLevel].LevelNumToLeft);
            theLevel.player = theLevels[playerLoc].Player;
            // Direction 1 at ground height matches the right-corner placement below, because
            // moving left means entering from the right side.
            theLevel.player.setPlayerEntryPoint(1, Level.GROUNDLEVEL);
            theLevel.player.Level = theLevel;
            theLevel.player.updateObjectHoldingToCurrentLevel();

            theLevel.movePlayerToGroundRightCorner();


            // Under COUNTDOWN_WITH_LEVEL_STAY, a level whose when-left value is zero or less is
            // caught up to time zero instead of gameTime, and the player drops the held object.
            if (mapConfiguration.timeBehavior == TimeBehavior.COUNTDOWN_WITH_LEVEL_STAY && theLevel.GetWhenLeftLevel() <= 0)
            {
                theTimeInTimeSpan = TimeSpan.Zero;
                theLevel.player.dropObjectHolding();
            }



            // Passes the level's when-left value, the chosen time in seconds and
            // WORLD_INTERVAL_TIME to UpdateToCurrentTime.
            theLevel.UpdateToCurrentTime(theLevel.GetWhenLeftLevel(), (float)theTimeInTimeSpan.TotalSeconds, WORLD_INTERVAL_TIME);

            //tutorial check happens in UpdateLevelToCurrentTime

            return theLevel;

        }

        /// <summary>
        /// Mirrors MoveLevelToLeftOf: it follows LevelNumToRight, enters with direction -1 and
        /// places the player at the ground left corner.
        /// </summary>
        public Level MoveLevelToRightOf(TimeSpan gameTime, TimeSpan elapsedTime)
        {

            ////move Level to the Right...
            Level theLevel;

            // save the time unti we go to a level when in loop mode...
            int playerLoc = this.currentLevel;
            TimeSpan theTimeInTimeSpan = gameTime;
            theLevel = MoveLevel(mapConfiguration, this.currentLevel, theLevels[currentLevel].LevelNumToRight);
            theLevel.player = theLevels[playerLoc].Player;
            theLevel.player.setPlayerEntryPoint(-1, Level.GROUNDLEVEL);
            theLevel.player.Level = theLevel;
            theLevel.player.updateObjectHoldingToCurrentLevel();

            theLevel.movePlayerToGroundLeftCorner();

            if (mapConfiguration.timeBehavior == TimeBehavior.COUNTDOWN_WITH_LEVEL_STAY && theLevel.GetWhenLeftLevel() <= 0)
            {
                theTimeInTimeSpan = TimeSpan.Zero;
                theLevel.player.dropObjectHolding();
            }

            theLevel.UpdateToCurrentTime(theLevel.GetWhenLeftLevel(), (float)theTimeInTimeSpan.TotalSeconds, WORLD_INTERVAL_TIME);

            //tutorial check happens in UpdateLevelToCurrentTime

            return theLevel;

        }

        /// <summary>
        /// Moving a level to the right of the current subway entrance
        /// </summary>
        /// <param name="gameTime"></param>
        /// <param name="elapsedTime"></param>
        /// <returns></returns>
        public Level MoveSubLevelToRightOf(TimeSpan gameTime, TimeSpan elapsedTime)
        {
            Level theLevel;
            int playerLoc = this.currentLevel;
            // save the time unti we go to a level when in loop mode...
            TimeSpan theTimeInTimeSpan = gameTime;
            // Follows SubLevelNumToRight, enters with direction -1 at SUBWAYLEVEL and places the
            // player at the sub left corner.
            theLevel = MoveLevel(mapConfiguration, this.currentLevel, theLevels[currentLevel].SubLevelNumToRight);
            theLevel.player = theLevels[playerLoc].Player;
            theLevel.player.setPlayerEntryPoint(-1, Level.SUBWAYLEVEL);
            theLevel.player.Level = theLevel;
            theLevel.player.updateObjectHoldingToCurrentLevel();
            theLevel.movePlayerToSubLeftCorner();


            if (mapConfiguration.timeBehavior == TimeBehavior.COUNTDOWN_WITH_LEVEL_STAY && theLevel.GetWhenLeftLevel() <= 0)
            {
                theTimeInTimeSpan = TimeSpan.Zero;
                theLevel.player.dropObjectHolding();
            }

            theLevel.UpdateToCurrentTime(theLevel.GetWhenLeftLevel(), (float)theTimeInTimeSpan.TotalSeconds, WORLD_INTERVAL_TIME);

            //tutorial check happens in UpdateLevelToCurrentTime

            return theLevel;


        }

        /// <summary>
        /// The logic for moving the player to the sub-level to the left of the current sub-level
        /// </summary>
        /// <param name="gameTime"></param>
        /// <param name="elapsedTime"></param>
        /// <returns></returns>
        public Level MoveSubLevelToLeftOf(TimeSpan gameTime, TimeSpan elapsedTime)
        {
            Level theLevel;
            int playerLoc = this.currentLevel;

            // save the time unti we go to a level when in loop mode...
            TimeSpan theTimeInTimeSpan = gameTime;
            // Follows SubLevelNumToLeft, enters with direction 1 at SUBWAYLEVEL and places the
            // player at the sub right corner.
            theLevel = MoveLevel(mapConfiguration, this.currentLevel, theLevels[currentLevel].SubLevelNumToLeft);
            theLevel.player = theLevels[playerLoc].Player;
            theLevel.player.setPlayerEntryPoint(1, Level.SUBWAYLEVEL);
            theLevel.player.Level = theLevel;
            theLevel.player.updateObjectHoldingToCurrentLevel();

            theLevel.movePlayerToSubRightCorner();

            if (mapConfiguration.timeBehavior == TimeBehavior.COUNTDOWN_WITH_LEVEL_STAY && theLevel.GetWhenLeftLevel() <= 0)
            {
                theTimeInTimeSpan = TimeSpan.Zero;
                theLevel.player.dropObjectHolding();
            }

            theLevel.UpdateToCurrentTime(theLevel.GetWhenLeftLevel(), (float)theTimeInTimeSpan.TotalSeconds, WORLD_INTERVAL_TIME);

            //tutorial check happens in UpdateLevelToCurrentTime

            return theLevel;
        }



        /// <summary>
        /// Jumps to any level index and sets the player's position straight to newPosition, with no
        /// entry point or corner placement. stopAllSounds is published here and again inside
        /// MoveLevel.
        /// </summary>
        public Level MoveToDistantLevel(TimeSpan gameTime, TimeSpan elapsedTime, int newLevel, Vector2 newPosition)
        {
            EventRouter.Publish(LevelEvent.stopAllSounds, this, null);

            Level theNewLevel;


            // save the time unti we go to a level when in loop mode...
            TimeSpan theTimeInTimeSpan = gameTime;

            int playerLoc = this.currentLevel;
            theNewLevel = MoveLevel(mapConfiguration, this.currentLevel, newLevel);
            theNewLevel.loadItsTilesAndSounds();

            theNewLevel.player = theLevels[playerLoc].Player;
            theNewLevel.player.Level = theNewLevel;
            theNewLevel.player.updateObjectHoldingToCurrentLevel();

            theNewLevel.player.Position = newPosition;

            if (mapConfiguration.timeBehavior == TimeBehavior.COUNTDOWN_WITH_LEVEL_STAY && theNewLevel.GetWhenLeftLevel() <= 0)
            {
                theTimeInTimeSpan = TimeSpan.Zero;
                theNewLevel.player.dropObjectHolding();
            }
            theNewLevel.UpdateToCurrentTime(theNewLevel.GetWhenLeftLevel(), (float)theTimeInTimeSpan.TotalSeconds, WORLD_INTERVAL_TIME);

            //tutorial check happens in UpdateLevelToCurrentTime

            return theNewLevel;
        }


        /// <summary>
        /// First step of every move: it stops sounds, points currentLevel at destination, loads the
        /// destination's tiles and sounds and, under COUNTDOWN_WITH_LEVEL_STAY, publishes
        /// set_time_zero. It does not move the player; each caller does that afterwards.
        /// </summary>
        private Level MoveLevel(WorldRules worldRules, int levelYouAreAt, int destination)
        {
            EventRouter.Publish(LevelEvent.stopAllSounds, this, null);

            currentLevel = destination;

            Level theNewLevel = GetLevel(destination);

            //load the new level
            theNewLevel.loadItsTilesAndSounds();

            if (worldRules.timeBehavior == TimeBehavior.COUNTDOWN_WITH_LEVEL_STAY)
            {
                EventRouter.Publish(LevelEvent.set_time_zero, this, null);

            }

            return theNewLevel;
        }


        /// <summary>
        /// Changes only the index: nothing is loaded and no player is moved.
        /// </summary>
        public void SetCurrentLevel(int i)
        {
            currentLevel = i;
        }

        public int CurrentLevel()
        {
            return currentLevel;
        }


        #endregion
    }
}
