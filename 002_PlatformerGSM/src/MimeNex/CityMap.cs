using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace MimeNex
{
    /// <summary>
    /// One world's set of levels, built from Content/Levels/levelFileFolder/0.txt to N-1.txt.
    /// The levels form a ring: walking off the right edge of the last level leads to level 0 and
    /// off the left edge of level 0 to the last, on the street and in the subway alike.
    /// The world's script is built separately, by MapList.getSchedule.
    /// </summary>
    public class CityMap
    {
        /// <summary>
        /// The levels by number. A field, not a property, so scripts can pass it by ref to
        /// Schedule.AddEvent.
        /// </summary>
        public List<Level> setOfLevels;

        /// <summary>
        /// Loads every level of the world. backgroundList holds one flag per level: true gives
        /// level n the background Backgrounds/levelFileFolder/n, false the plain white one. In demo
        /// mode every level is a demo level, whatever its file says.
        /// </summary>
        public CityMap(IServiceProvider serviceProvider, int numberOfLevels, string levelFileFolder, List<bool> backgroundList, PlatformerGSM.WorldMapConfiguration world, bool isDemoMode, Rectangle safeArea, PlayerIndex? playerIndex)
        {
            setOfLevels = new List<Level>(numberOfLevels);

            for (int levelNumber = 0; levelNumber < numberOfLevels; levelNumber++)
            {
                // A level missing from the list gets no special background.
                bool specialBackground = backgroundList != null && levelNumber < backgroundList.Count && backgroundList[levelNumber];

                Level level = new Level(serviceProvider, levelFileFolder, levelNumber, specialBackground, world, safeArea, playerIndex);

                level.LevelNumToLeft = (levelNumber + numberOfLevels - 1) % numberOfLevels;
                level.LevelNumToRight = (levelNumber + 1) % numberOfLevels;
                level.SubLevelNumToLeft = level.LevelNumToLeft;
                level.SubLevelNumToRight = level.LevelNumToRight;

                // Only ever switched on here: a '6' on row 0 of the file also makes a demo level.
                if (isDemoMode)
                {
                    level.isDemoMode = true;
                }

                setOfLevels.Add(level);
            }
        }

        /// <summary>
        /// Returns the list itself, not a copy.
        /// </summary>
        public List<Level> getLevels()
        {
            return setOfLevels;
        }

        public int getNumLevels()
        {
            return setOfLevels.Count;
        }
    }
}
