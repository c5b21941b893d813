/*
 * Plain data types with public fields and parameterless constructors describe levels, characters
 * and their scripted motions, in the form System.Xml.Serialization works with. TestXML builds a
 * small sample graph in which shared instances appear several times.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace SharedXML
{
    public enum Motion
    {
        MOVETO,WAIT,CLIMBSTAIRS,PLANTBOMB,DISAPPEAR
    }
    public enum Job 
    {
        ENEMY,NPC,TRAIN
    }

    public class TestXML
    {
        public List<XMLScript> myActions;
        public List<XMLCharacter> setOfCharacters;
        public XMLScript newScript;
        public XMLCharacter newGuy;

        public TestXML()
        {
            myActions = new List<XMLScript>();
            newScript = new XMLScript();
            newGuy = new XMLCharacter();
            // The same XMLScript instance is added three times, so any change to newScript shows
            // in every entry.
            newGuy.setOfActions.Add(newScript);
            newGuy.setOfActions.Add(newScript);
            newGuy.setOfActions.Add(newScript);
            setOfCharacters = new List<XMLCharacter>();
            // newGuy is added twice by reference, so both list entries are one object.
            setOfCharacters.Add(newGuy);
            setOfCharacters.Add(newGuy);   
        }

        

    }

    public class XMLLevel
    {
        public Int32 levelNumber;
        public String filePath;

        public Int32 LevelNumToLeft;
        public Int32 LevelNumToRight;
        public Int32 SubLevelNumToLeft;
        public Int32 SubLevelNumToRight;

        public XMLLevel() { }
    }

 
    public class XMLLevelSet
    {
        /// <summary>
        /// Left null by the constructor, unlike XMLCharacterSet's list, so it must be assigned
        /// before items are added.
        /// </summary>
        public List<XMLLevel> setOfLevels;

        public XMLLevelSet() { }

    }

    public class XMLCharacterSet
    {
        public List<XMLCharacter> setOfCharacters = new List<XMLCharacter>();

        public XMLCharacterSet() { }

    }

    public class XMLScriptSet
    {
        /// <summary>
        /// Also starts null and needs a list assigned before use.
        /// </summary>
        public List<XMLScript> scheduleItems;

        public XMLScriptSet()
        { }
    }

    public class XMLCharacter
    {
        public Int32 level = 1;
        public Job myJob;
        public Int32 startLocation = 100;
        public bool onGroundLevel = true;
        public String model = "MonsterA";
        public TimeSpan startTime = TimeSpan.FromSeconds(5);

        /// <summary>
        /// Starts empty but never null, so actions can be added straight away.
        /// </summary>
        public List<XMLScript> setOfActions = new List<XMLScript>();

        public XMLCharacter() { }

    }

    public class XMLScript
    {
        public Motion theActionToTake;
        public Int32 whereToDoIt;
        public TimeSpan howLongToDoIt;

        /// <summary>
        /// A new script defaults to a MOVETO at 10 lasting five seconds.
        /// </summary>
        public XMLScript() 
        {
            this.theActionToTake = Motion.MOVETO;
            this.whereToDoIt = 10;
            this.howLongToDoIt = TimeSpan.FromSeconds(5);
        }
        

    }
}
