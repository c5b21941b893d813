/*
 * Holds a player's progress in a shape XmlSerializer can write and read, with public fields and
 * properties becoming XML elements. Callers fill it through createBombList and createLevelList,
 * which flatten world-keyed dictionaries into lists of small generic structs that carry the world
 * as an int. They also use setLastLevelVisited and setCheckpoints, which store copies of int
 * lists. currentLevel and currentMap are set directly on the fields.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework.Input;
using System.Xml;
using System.Xml.Serialization;


namespace GameStateManagement
{
    [XmlRootAttribute("ScoreKeeperSaveData")]
    public class ScoreKeeperSaveData
    {
        public struct BombStruct<K, V>
        {
            [XmlElement("SerialNum")]
            public K SerialNum { get; set; }
            [XmlElement("World")]
            public V World { get; set; }
            /// <summary>
            /// Chaining to this() zero-fills the struct first, because C# struct rules require
            /// every field to be assigned before the auto-property setters below can run.
            /// </summary>
            public BombStruct(K serial, V world)
                : this()
            {
                SerialNum = serial;
                World = world;
            }
        }


        public struct WorldVisitStruct<K, V, W>
        {
            [XmlElement("LevelVisited")]
            public K LevelNum { get; set; }
            [XmlElement("Visited")]
            public V Visted { get; set; }
            [XmlElement("World")]
            public W World { get; set; }
            public WorldVisitStruct(K level, V visited, W world)
                : this()
            {
                LevelNum = level;
                Visted = visited;
                World = world;
            }
        }

        public int currentLevel;
        public PlatformerGSM.WorldMapConfiguration currentMap;

        /// <summary>
        /// XmlElement on a list writes each item as its own repeated BombsFound element, with no
        /// wrapping element.
        /// </summary>
        [XmlElement("BombsFound")]
        public List<BombStruct<string, int>> serializedBombList; 
        //this is a list in worldMapConfiguration order
        [XmlArrayItemAttribute("LevelsVisited")]
        public List<List<WorldVisitStruct<int, bool,int>>> serializedLevelList;
        [XmlElement("LastLevelVisited")]
        public List<int> serializedLastLevelVisited;
        [XmlElement("CheckpointList")]
        public List<int> serializedCheckpointList;

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create the object when it
        /// reads a save.
        /// </summary>
        public ScoreKeeperSaveData() { }
   
    

        public void createBombList(Dictionary<PlatformerGSM.WorldMapConfiguration, List<string>> bombsCollected)
        {
            // A new list is made on every call, so calling again replaces the earlier bombs rather
            // than adding to them.
            serializedBombList = new List<BombStruct<string, int>>();
            BombStruct<string, int> tempStruct;
            foreach (PlatformerGSM.WorldMapConfiguration worldStage in bombsCollected.Keys)
            {
                foreach (string serialNumber in bombsCollected[worldStage])
                {
                    // The world is kept as its enum's int value; for example, a bomb in CITYWORLD
                    // is stored with World 2.
                    tempStruct = new BombStruct<string, int>(serialNumber, (int)worldStage);
                    serializedBombList.Add(tempStruct);
                }
            }
        }

        /// <summary>
        /// The outer list is indexed by the world's int value, so it grows to the highest world
        /// given; worlds not given keep an empty list.
        /// </summary>
        public void createLevelList(Dictionary<PlatformerGSM.WorldMapConfiguration, List<bool>> maps)
        {
            serializedLevelList = new List<List<WorldVisitStruct<int, bool, int>>>();
            WorldVisitStruct<int, bool, int> tempWorldStruct;
            int t;
            // This pre-fills one empty list per key, and the growth step below still extends the
            // list when a world's value is at or past that count. With only CITYWORLD given, this
            // adds one list and the growth step adds two more, so index 2 exists.
            for (t = 0; t < maps.Keys.Count; t++)
            {
                serializedLevelList.Add(new List<WorldVisitStruct<int, bool, int>>());
            }
            foreach (PlatformerGSM.WorldMapConfiguration worldVisited in maps.Keys)
            {
                // LevelNum is the flag's position within that world's list and restarts at 0 for
                // each world. For example, COUNTRYWORLD with [true, false] gives (0, true, 3) and
                // (1, false, 3) in slot 3.
                int levelCounter = 0;
                while (serializedLevelList.Count <= (int)worldVisited) serializedLevelList.Add(new List<WorldVisitStruct<int, bool, int>>());
                foreach (bool booleanFlag in maps[worldVisited])
                {
                    int worldInt = (int)worldVisited;
                    tempWorldStruct = new WorldVisitStruct<int, bool, int>(levelCounter, booleanFlag, worldInt);
                    serializedLevelList[(int)worldVisited].Add(tempWorldStruct);
                    levelCounter++;
                }
            }
        }
        
        public void setLastLevelVisited(List<int> levelList)
        {
            // A copy, so later changes to the caller's list don't reach a save still being written.
            this.serializedLastLevelVisited = new List<int>(levelList);
        }


        public void setCheckpoints(List<int> checkpointList)
        {
            // A copy, as for the last levels visited.
            this.serializedCheckpointList = new List<int>(checkpointList);
        }
    }
}
