using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using System.Xml.Serialization;
using MimeNex;

namespace PlatformerGSM
{
    class MapSetCOUNTRYWORLDScript
    {
        public Schedule theScript;
        public NPC theNPC;
        public Collectible addInObject;
        public Vehicle addInVehicle;
        /// <summary>
        /// The constructor declares a local Obstacle with this same name, so every obstacle built
        /// there is assigned to that local and this field is never set by the shown code.
        /// </summary>
        public Obstacle addInObstacle;
        /// <summary>
        /// Set to "Runner1" at the start of the constructor and copied into the Name of the exit
        /// NPC on levels 0, 2 and 3. Those three NPCs therefore share one name, and each is the NPC
        /// on its level that carries a reaction to trigger 999001.
        /// </summary>
        public string characterName;
        /// <summary>
        /// Working slot for the NPC under construction. Each NPC gets its actions and reactions and
        /// is queued with AddTodo before the next new NPC overwrites this field. A reaction added
        /// after that overwrite would attach to the next actor instead.
        /// </summary>
        public NPC addInCharacter;
        public NPC relayCharacter;
        public List<string> toolTipText;
        public List<string> newsText;
        /// <summary>
        /// The constructor declares a local GameScript with this same name, so reaction scripts
        /// assigned there go to that local and this Job field is not touched.
        /// </summary>
        public Job addInReaction;

        public List<Todo> setOfTodos = new List<Todo>();
        /// <summary>
        /// Replaced by a fresh list before each actor is created, so no two actors are handed the
        /// same list object when their GameScript is constructed.
        /// </summary>
        public List<ScriptAction> tempActions = new List<ScriptAction>();

        /// <summary>
        /// Takes the city by ref and reads setOfLevels, getNumLevels and per-level values such as
        /// pixelLevelWidth, STAIR_ENTRANCE and STAIR_EXIT. Each actor block follows one order:
        /// create the actor with an empty GameScript, append its own actions, build reaction
        /// scripts, register them against trigger numbers, then queue the actor with AddTodo.
        /// LoadThisSound runs immediately during construction, while the PLAY_SOUND steps that name
        /// those sounds only run when the scheduled script reaches them.
        /// </summary>
        public MapSetCOUNTRYWORLDScript(ref CityMap theCity)
        {
            theScript = new Schedule(theCity.getNumLevels());
            int theLevelIndex = 0;

            //     LEVEL 0
            theLevelIndex = 0;
            tempActions = new List<ScriptAction>();
            characterName = "Runner1";

            addInCharacter = new NPC(theCity.setOfLevels[theLevelIndex], new Vector2(64, Level.SUBWAYLEVEL - 48), "Ghost", 150f, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.SET_A_CHECKPOINT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 3, 0)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevelIndex, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            // The first subway train starts at x=-516.5, left of the level. It waits 30 seconds,
            // runs to x=650 at speed 400, then publishes 3000105. That is the trigger the NPC
            // created at (428, subway) reacts to, so this train's arrival starts that NPC's whole
            // routine.
            addInVehicle = new Vehicle(theCity.setOfLevels[theLevelIndex], new Vector2(-516.5f, Level.SUBWAYLEVEL), "Subway", false, 200f, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInVehicle.Name = "Train 101";
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 30)));
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(650, Level.SUBWAYLEVEL), 400f));
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.PUBLISH_TRIGGER, 3000105));
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 6)));
            // The level's pixelLevelWidth plus this vehicle's spoilerWidth gives an x past the
            // level's right edge. The vehicle moves there after its 6-second stop, then waits
            // three minutes.
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(theCity.setOfLevels[theLevelIndex].pixelLevelWidth + addInVehicle.spoilerWidth, Level.SUBWAYLEVEL)));
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 3, 0)));
            theScript.AddTodo(new Todo(addInVehicle.startTime, theLevelIndex, Job.NPC, addInVehicle));

            tempActions = new List<ScriptAction>();
            // The second train runs the same route without publishing any trigger. TimeSpan(0, 0,
            // 160) normalises to 2 minutes 40 seconds, so it reaches x=650 well after the first
            // train's 30-second wait.
            addInVehicle = new Vehicle(theCity.setOfLevels[theLevelIndex], new Vector2(-516.5f, Level.SUBWAYLEVEL), "Subway", false, 200f, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInVehicle.Name = "Train 201";
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 160)));
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(650, Level.SUBWAYLEVEL), 400f));
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 6)));
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(theCity.setOfLevels[theLevelIndex].pixelLevelWidth+addInVehicle.spoilerWidth, Level.SUBWAYLEVEL)));
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 3, 0)));
            theScript.AddTodo(new Todo(addInVehicle.startTime, theLevelIndex, Job.NPC, addInVehicle));

            tempActions = new List<ScriptAction>();
            // The van starts at x=-155 on the ground row but runs to x=832 on the subway row's y.
            // It waits 70 seconds first, then publishes 30000107 on arrival and waits 40 seconds
            // before leaving past the right edge.
            addInVehicle = new Vehicle(theCity.setOfLevels[theLevelIndex], new Vector2(-155, Level.GROUNDLEVEL), "AVan", false, 200f, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInVehicle.Name = "Train 101";
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 70)));
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(832, Level.SUBWAYLEVEL), 400f));
            // 30000107 is the number the SecurityG NPC created at (896, ground) registers a
            // reaction for. The van's 70-second wait plus travel time decides when that NPC
            // appears and goes to collect at x=1024.
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.PUBLISH_TRIGGER, 30000107));
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 40)));
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(theCity.setOfLevels[theLevelIndex].pixelLevelWidth + addInVehicle.spoilerWidth, Level.SUBWAYLEVEL)));
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 3, 0)));
            theScript.AddTodo(new Todo(addInVehicle.startTime, theLevelIndex, Job.NPC, addInVehicle));

            // Durations in seconds shared by both performances and their bystanders on this level.
            // firstAction is also used in the blink timing of the bomb holder, where firstAction /
            // 3 is integer division: 30 / 3 = 10 seconds, and a value of 31 would still give 10.
            int firstAction = 30;
            int secondAction = 30;
            ToolTip addInToolTip;
            Obstacle addInObstacle;
            GameScript addInStimulus;

            tempActions = new List<ScriptAction>();
            // The dancing NPC at x=192. Its own script shows a clickable tooltip, then arms
            // trigger 3000102 to fire when any object is delivered to it, then idles for 50
            // seconds. Five other NPCs on this level and the bomb holder register reactions on
            // that same number, so one delivery here drives all of them.
            addInCharacter = new NPC(theCity.setOfLevels[theLevelIndex], new Vector2(192, Level.GROUNDLEVEL), "MonsterA", 150f, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "JD Dyslexic";
            addInToolTip = new ToolTip(new TimeSpan(0, 0, 10), "Yo these beats aren't free.", TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.CLICKED, theCity.setOfLevels[theLevelIndex], addInCharacter.Name, "", TOOLTIP_DIRECTION.DEFAULT);
            addInToolTip.isImportant = true;
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, addInToolTip));
            // ADD_A_TRIGGER_TO_FIRE_BY_ANY_OBJECT does not check which object arrives. Compare the
            // level 2 and level 3 NPCs that use ADD_A_TRIGGER_TO_FIRE_BY_A_SPECIFIC_OBJECT with a
            // serial string.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.ADD_A_TRIGGER_TO_FIRE_BY_ANY_OBJECT, 3000102));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 50)));

            // The first GameScript assigned here is never given actions. The variable is
            // reassigned further down to the bomb holder's count-match reaction.
            GameScript addInReaction = new GameScript();
            addInStimulus = new GameScript();
            addInToolTip = new ToolTip(new TimeSpan(0, 0, 10), "Don't rock the jukebox.", TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.CLICKED, theCity.setOfLevels[theLevelIndex], addInCharacter.Name, "", TOOLTIP_DIRECTION.DEFAULT);

            addInStimulus.AddAction(new ScriptAction(Motion.TOOLTIP_CLEAR));
            // The sound is loaded on the level before the PLAY_SOUND_LOOP step that names it is
            // queued into the reaction.
            theCity.setOfLevels[theLevelIndex].LoadThisSound("buskBeats");
            addInStimulus.AddAction(new ScriptAction(Motion.PLAY_SOUND_LOOP, "buskBeats"));
            // The progress tooltip and the WAIT below are both firstAction seconds (30), so the
            // progress display and the performance end together. Changing one without the other
            // makes the bar finish early or late.
            addInStimulus.AddAction(new ScriptAction(Motion.TOOLTIP_PROGRESS_FROM_TIMER, "Beats delivered:", new TimeSpan(0, 0, firstAction)));
            addInStimulus.AddAction(new ScriptAction(Motion.PLAY_CUSTOM_ANIMATION, CurrentSpoilerAction.dancing));
            addInStimulus.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, firstAction)));
            addInStimulus.AddAction(new ScriptAction(Motion.STOP_SOUND_LOOP, "buskBeats",""));
            // Published once the loop stops. The bomb holder at x=576 registers a reaction for
            // 30001023 that decrements its counter, which undoes this performer's earlier
            // increment.
            addInStimulus.AddAction(new ScriptAction(Motion.PUBLISH_TRIGGER, 30001023));
            addInStimulus.AddAction(new ScriptAction(Motion.IDLE));


            addInCharacter.AddReactionToEvent(3000102, addInStimulus);
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevelIndex, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            // The first of four bystanders for 3000102. Each one, when the trigger fires, walks to
            // a new x, idles for firstAction seconds, then walks back to its starting x. Here that
            // is x=448 to 128 and back, with 30 seconds in between, matching the length of the
            // dance.
            addInCharacter = new NPC(theCity.setOfLevels[theLevelIndex], new Vector2(448, Level.GROUNDLEVEL), "MonsterA", 150f, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "The Pattersons";
            addInToolTip = new ToolTip(new TimeSpan(0, 0, 10), "Just in from up-state", TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.CLICKED, theCity.setOfLevels[theLevelIndex], addInCharacter.Name, "", TOOLTIP_DIRECTION.LEFT_LOW);
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, addInToolTip));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 50)));
            addInStimulus = new GameScript();
            addInStimulus.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(128, Level.GROUNDLEVEL)));
            addInStimulus.AddAction(new ScriptAction(Motion.IDLE));
            addInStimulus.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, firstAction)));
            addInStimulus.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(448, Level.GROUNDLEVEL)));
            addInStimulus.AddAction(new ScriptAction(Motion.IDLE));

            addInCharacter.AddReactionToEvent(3000102, addInStimulus);
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevelIndex, Job.NPC, addInCharacter));


            tempActions = new List<ScriptAction>();
            // Same bystander pattern for 3000102: x=419 to 163, 30 seconds, back to 419.
            addInCharacter = new NPC(theCity.setOfLevels[theLevelIndex], new Vector2(419, Level.GROUNDLEVEL), "Child", 150f, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "child2";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 50)));
            addInStimulus = new GameScript();
            addInStimulus.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(163, Level.GROUNDLEVEL)));
            addInStimulus.AddAction(new ScriptAction(Motion.IDLE));
            addInStimulus.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, firstAction)));
            addInStimulus.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(419, Level.GROUNDLEVEL)));
            addInStimulus.AddAction(new ScriptAction(Motion.IDLE));

            addInCharacter.AddReactionToEvent(3000102, addInStimulus);
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevelIndex, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            // Same pattern again, moving right instead of left: x=320 to 355, 30 seconds, back to
            // 320.
            addInCharacter = new NPC(theCity.setOfLevels[theLevelIndex], new Vector2(320, Level.GROUNDLEVEL), "Child", 150f, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "man2";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 50)));
            addInStimulus = new GameScript();
            addInStimulus.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(355, Level.GROUNDLEVEL)));
            addInStimulus.AddAction(new ScriptAction(Motion.IDLE));
            addInStimulus.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, firstAction)));
            addInStimulus.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(320, Level.GROUNDLEVEL)));
            addInStimulus.AddAction(new ScriptAction(Motion.IDLE));

            addInCharacter.AddReactionToEvent(3000102, addInStimulus);
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevelIndex, Job.NPC, addInCharacter));

            
            tempActions = new List<ScriptAction>();
            // Same pattern: x=355 to 256 and back after firstAction seconds.
            addInCharacter = new NPC(theCity.setOfLevels[theLevelIndex], new Vector2(355, Level.GROUNDLEVEL), "Woman", 150f, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 50)));
            addInStimulus = new GameScript();
            addInStimulus.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(256, Level.GROUNDLEVEL)));
            addInStimulus.AddAction(new ScriptAction(Motion.IDLE));
            addInStimulus.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, firstAction)));
            addInStimulus.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(355, Level.GROUNDLEVEL)));
            addInStimulus.AddAction(new ScriptAction(Motion.IDLE));

            addInCharacter.AddReactionToEvent(3000102, addInStimulus);
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevelIndex, Job.NPC, addInCharacter));


            tempActions = new List<ScriptAction>();
            // The harp-playing NPC at x=1024. It mirrors the dancing NPC but arms trigger 3000115
            // and idles 120 seconds instead of 50. Four bystanders and the bomb holder react to
            // 3000115.
            addInCharacter = new NPC(theCity.setOfLevels[theLevelIndex], new Vector2(1024, Level.GROUNDLEVEL), "MonsterA", 150f, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Fred Penny";
            addInToolTip = new ToolTip(new TimeSpan(0, 0, 10), "Spare a dime?", TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.CLICKED, theCity.setOfLevels[theLevelIndex], addInCharacter.Name, "", TOOLTIP_DIRECTION.RIGHT_UP);
            addInToolTip.isImportant = true;
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, addInToolTip));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.ADD_A_TRIGGER_TO_FIRE_BY_ANY_OBJECT,3000115));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 120)));

            // Unlike the dance reaction, this one idles before publishing 300011503. That number
            // is the bomb holder's cue to decrement its counter for the harp performance. It runs
            // for secondAction seconds (30).
            GameScript addInReaction2 = new GameScript();
            addInReaction2.AddAction(new ScriptAction(Motion.TOOLTIP_CLEAR));
            theCity.setOfLevels[theLevelIndex].LoadThisSound("buskHarp");
            addInReaction2.AddAction(new ScriptAction(Motion.PLAY_SOUND_LOOP, "buskHarp"));
            addInReaction2.AddAction(new ScriptAction(Motion.TOOLTIP_PROGRESS_FROM_TIMER, "Enchantment bestowed:", new TimeSpan(0, 0, secondAction)));
            addInReaction2.AddAction(new ScriptAction(Motion.PLAY_CUSTOM_ANIMATION, CurrentSpoilerAction.harp_playing));
            addInReaction2.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, secondAction)));
            addInReaction2.AddAction(new ScriptAction(Motion.STOP_SOUND_LOOP, "buskHarp",""));
            addInReaction2.AddAction(new ScriptAction(Motion.IDLE));
            addInReaction2.AddAction(new ScriptAction(Motion.PUBLISH_TRIGGER, 300011503));


            addInCharacter.AddReactionToEvent(3000115, addInReaction2);
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevelIndex, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            // The four harp bystanders use secondAction for their pause: x=704 to 960, 739 to 931,
            // 797 to 925 and 832 to 995, each returning to its start afterwards.
            addInCharacter = new NPC(theCity.setOfLevels[theLevelIndex], new Vector2(704, Level.GROUNDLEVEL), "Woman", 150f, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "woman3";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 50)));
            addInStimulus = new GameScript();
            addInStimulus.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(960, Level.GROUNDLEVEL)));
            addInStimulus.AddAction(new ScriptAction(Motion.IDLE));
            addInStimulus.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, secondAction)));
            addInStimulus.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(704, Level.GROUNDLEVEL)));
            addInStimulus.AddAction(new ScriptAction(Motion.IDLE));

            addInCharacter.AddReactionToEvent(3000115, addInStimulus);
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevelIndex, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            addInCharacter = new NPC(theCity.setOfLevels[theLevelIndex], new Vector2(739, Level.GROUNDLEVEL), "MonsterA", 150f, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "child2";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 50)));
            addInStimulus = new GameScript();
            addInStimulus.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(931, Level.GROUNDLEVEL)));
            addInStimulus.AddAction(new ScriptAction(Motion.IDLE));
            addInStimulus.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, secondAction)));
            addInStimulus.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(739, Level.GROUNDLEVEL)));
            addInStimulus.AddAction(new ScriptAction(Motion.IDLE));

            addInCharacter.AddReactionToEvent(3000115, addInStimulus);
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevelIndex, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            addInCharacter = new NPC(theCity.setOfLevels[theLevelIndex], new Vector2(797, Level.GROUNDLEVEL), "Woman", 150f, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "woman1";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 50)));
            addInStimulus = new GameScript();
            addInStimulus.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(925, Level.GROUNDLEVEL)));
            addInStimulus.AddAction(new ScriptAction(Motion.IDLE));
            addInStimulus.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, secondAction)));
            addInStimulus.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(797, Level.GROUNDLEVEL)));
            addInStimulus.AddAction(new ScriptAction(Motion.IDLE));

            addInCharacter.AddReactionToEvent(3000115, addInStimulus);
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevelIndex, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            addInCharacter = new NPC(theCity.setOfLevels[theLevelIndex], new Vector2(832, Level.GROUNDLEVEL), "MonsterA", 150f, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "man3";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 50)));
            addInStimulus = new GameScript();
            addInStimulus.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(995, Level.GROUNDLEVEL)));
            addInStimulus.AddAction(new ScriptAction(Motion.IDLE));
            addInStimulus.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, secondAction)));
            addInStimulus.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(832, Level.GROUNDLEVEL)));
            addInStimulus.AddAction(new ScriptAction(Motion.IDLE));

            addInCharacter.AddReactionToEvent(3000115, addInStimulus);
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevelIndex, Job.NPC, addInCharacter));


            tempActions = new List<ScriptAction>();
            // The MonsterD NPC at x=576 holds an aBomb collectible from the start. Held objects
            // are created at Vector2.Zero because their position follows the holder. It carries a
            // reaction for each performance trigger, for each done-playing trigger, and for its
            // own count-match trigger.
            addInCharacter = new NPC(theCity.setOfLevels[theLevelIndex], new Vector2(576, Level.GROUNDLEVEL), "MonsterD", 150f, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Mr. Barium";
            addInCharacter.setObjectHolding(new Collectible(theCity.setOfLevels[theLevelIndex], Vector2.Zero, TypeOfObject.aBomb));
            addInToolTip = new ToolTip(new TimeSpan(0, 0, 10), "Black Fang Rule #112:\nYou shall not plant the device until all the targets are distracted.", TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.CLICKED, theCity.setOfLevels[theLevelIndex], addInCharacter.Name, "", TOOLTIP_DIRECTION.RIGHT_LOW);
            // Queued as the first step, before the tooltip, so the count watcher exists before any
            // performance can increment the counter. When the count equals 2, it fires 30000111.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.ADD_A_TRIGGER_TO_FIRE_WHEN_COUNT_MATCHES, WAITING_FOR_THIS.EQUAL_TO_COUNT, 2, 30000111));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, addInToolTip));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 50)));
            // Runs when 3000102 fires. It first clears 3000102 from this NPC so a second delivery
            // to the dancer cannot increment again, then chimes, increments the counter and blinks
            // the held object. The DEBUG_PRINT step only emits text.
            addInStimulus = new GameScript();
            addInStimulus.AddAction(new ScriptAction(Motion.DISPLAY_OBJECT));
            addInStimulus.AddAction(new ScriptAction(Motion.CLEAR_A_TRIGGER_FROM_NPC, 3000102));
            theCity.setOfLevels[theLevelIndex].LoadThisSound("successfulChime");
            addInStimulus.AddAction(new ScriptAction(Motion.PLAY_SOUND, "successfulChime"));
            addInStimulus.AddAction(new ScriptAction(Motion.INCREMENT_COUNTER));
            addInStimulus.AddAction(new ScriptAction(Motion.DEBUG_PRINT, "TERRORIST: JD DYSLEXIC  GOT MONEY "));
            // The three waits of firstAction / 3 give a show, hide, show, hide blink totalling 30
            // seconds when firstAction is 30.
            addInStimulus.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, firstAction/3)));
            addInStimulus.AddAction(new ScriptAction(Motion.HIDE_OBJECT));
            addInStimulus.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, firstAction / 3)));
            addInStimulus.AddAction(new ScriptAction(Motion.DISPLAY_OBJECT));
            addInStimulus.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, firstAction / 3)));
            addInStimulus.AddAction(new ScriptAction(Motion.HIDE_OBJECT));
            addInCharacter.AddReactionToEvent(3000102, addInStimulus);

            // The harp counterpart of the stimulus above. It is keyed on 3000115, clears only that
            // trigger, and increments the same counter.
            GameScript addInStimulus2 = new GameScript();
            addInStimulus2.AddAction(new ScriptAction(Motion.DISPLAY_OBJECT));
            addInStimulus2.AddAction(new ScriptAction(Motion.CLEAR_A_TRIGGER_FROM_NPC, 3000115));
            addInStimulus2.AddAction(new ScriptAction(Motion.PLAY_SOUND, "successfulChime"));
            addInStimulus2.AddAction(new ScriptAction(Motion.INCREMENT_COUNTER));
            addInStimulus2.AddAction(new ScriptAction(Motion.DEBUG_PRINT, "TERRORIST: HARPIST GOT MONEY"));
            addInStimulus2.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, firstAction / 3)));
            addInStimulus2.AddAction(new ScriptAction(Motion.HIDE_OBJECT));
            addInStimulus2.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, firstAction / 3)));
            addInStimulus2.AddAction(new ScriptAction(Motion.DISPLAY_OBJECT));
            addInStimulus2.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, firstAction / 3)));
            addInStimulus2.AddAction(new ScriptAction(Motion.HIDE_OBJECT));
            addInCharacter.AddReactionToEvent(3000115, addInStimulus2);

            // Runs on 30000111 once the count equals 2. CLEAR_ALL_TRIGGERS_FROM_NPC stops any
            // further increments or decrements from changing the outcome. The NPC then shows the
            // object, drops it to the right after 3 seconds, runs to DOOR_NUMBER_4 at speed 230
            // and disappears.
            addInReaction = new GameScript();
            addInReaction.AddAction(new ScriptAction(Motion.CLEAR_ALL_TRIGGERS_FROM_NPC));
            addInReaction.AddAction(new ScriptAction(Motion.DEBUG_PRINT, "BOTH GOT MONEY"));
            addInReaction.AddAction(new ScriptAction(Motion.DISPLAY_OBJECT));
            addInReaction.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 3)));
            addInReaction.AddAction(new ScriptAction(Motion.DROP_RIGHT));
            addInReaction.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(Level.DOOR_NUMBER_4,Level.GROUNDLEVEL), 230f));
            addInReaction.AddAction(new ScriptAction(Motion.IDLE));
            addInReaction.AddAction(new ScriptAction(Motion.DISAPPEAR));

            addInCharacter.AddReactionToEvent(30000111, addInReaction);


            // Each done-playing reaction clears its own trigger and decrements the counter. The
            // count can reach 2 only if the second increment arrives before either performer
            // publishes its done trigger. Trace: dance delivery takes the count from 0 to 1. If
            // the harp delivery arrives within the 30-second dance, the count goes to 2 and fires.
            // If it arrives after, the dance's decrement has already taken the count back to 0.
            GameScript jd_DonePlayingReaction = new GameScript();

            jd_DonePlayingReaction.AddAction(new ScriptAction(Motion.CLEAR_A_TRIGGER_FROM_NPC, 30001023));
            jd_DonePlayingReaction.AddAction(new ScriptAction(Motion.DEBUG_PRINT, "JD DONE PLAYING"));
            jd_DonePlayingReaction.AddAction(new ScriptAction(Motion.DECREMENT_COUNTER));
            jd_DonePlayingReaction.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.AddReactionToEvent(30001023, jd_DonePlayingReaction);
            GameScript harp_DonePlayingReaction = new GameScript();
            harp_DonePlayingReaction.AddAction(new ScriptAction(Motion.CLEAR_A_TRIGGER_FROM_NPC, 300011503));
            harp_DonePlayingReaction.AddAction(new ScriptAction(Motion.DEBUG_PRINT, "HARP DONE PLAYING"));
            harp_DonePlayingReaction.AddAction(new ScriptAction(Motion.DECREMENT_COUNTER));
            harp_DonePlayingReaction.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.AddReactionToEvent(300011503, harp_DonePlayingReaction);
            
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevelIndex, Job.NPC, addInCharacter));


            // Obstacles are queued with a zero TimeSpan instead of an actor startTime. Both this
            // vending obstacle at (256, subway) and the phone booth at (1024, subway) raise
            // trigger 123 when clicked.
            addInObstacle = new Obstacle(theCity.setOfLevels[theLevelIndex], new Vector2(256, Level.SUBWAYLEVEL), "Vending");
            addInObstacle.setEventClickTrigger(123);

            theScript.AddTodo(new Todo(new TimeSpan(0, 0, 0), theLevelIndex, Job.OBSTACLE, addInObstacle));

            
            
            addInObstacle = new Obstacle(theCity.setOfLevels[theLevelIndex], new Vector2(1024, Level.SUBWAYLEVEL), "PhoneBooth");
            addInObstacle.setEventClickTrigger(123);

            theScript.AddTodo(new Todo(new TimeSpan(0, 0, 0), theLevelIndex, Job.OBSTACLE, addInObstacle));


            tempActions = new List<ScriptAction>();
            // The coin-holding NPC starts hidden at DOOR_NUMBER_3. After 10 seconds it reappears
            // and takes the stairs down, going to STAIR_ENTRANCE on the ground row. It walks to
            // x=320 on the subway row, drops its coin (serial "123") to the left, clicks, and
            // swaps to an empty sodaCan. It then climbs back via STAIR_EXIT and disappears at the
            // door.
            addInCharacter = new NPC(theCity.setOfLevels[theLevelIndex], new Vector2(Level.DOOR_NUMBER_3, Level.GROUNDLEVEL), "MonsterA", 150f, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Navo Visago";
            Collectible soupysoda = new Collectible(theCity.setOfLevels[theLevelIndex], Vector2.Zero, TypeOfObject.coin);
            soupysoda.SerialNumber = "123";
            addInCharacter.setObjectHolding(soupysoda);
            addInToolTip = new ToolTip(new TimeSpan(0, 0, 10), "His purchase will crown\nthe massive ziggurat of soda cans in his office.", TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.CLICKED, theCity.setOfLevels[theLevelIndex], addInCharacter.Name, "", TOOLTIP_DIRECTION.LEFT_UP);
            // Built in advance and handed over by the SET_OBJECT_HOLDING step further down, so the
            // swap happens only when the script reaches that step, after the coin drop.
            Collectible soupysoda_Empty = new Collectible(theCity.setOfLevels[theLevelIndex], Vector2.Zero, TypeOfObject.sodaCan);
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.DISAPPEAR));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 10)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.REAPPEAR));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(theCity.setOfLevels[theLevelIndex].STAIR_ENTRANCE, Level.GROUNDLEVEL)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.DESCENDSTAIRS));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, addInToolTip));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(320, Level.SUBWAYLEVEL)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 3)));
            theCity.setOfLevels[theLevelIndex].LoadThisSound("action_coin_drop");
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.PLAY_SOUND, "action_coin_drop"));
            // The coin-drop sound is queued just before DROP_LEFT, and CLICK_OBJECT follows right
            // after. The 2-second wait then separates the click from the change of held object.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.DROP_LEFT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.CLICK_OBJECT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 2)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.SET_OBJECT_HOLDING, soupysoda_Empty));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.HOLD_LEFT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(theCity.setOfLevels[theLevelIndex].STAIR_EXIT, Level.SUBWAYLEVEL)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.CLIMBSTAIRS));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_CLEAR));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(Level.DOOR_NUMBER_3, Level.GROUNDLEVEL)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 1)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.DISAPPEAR));
            theScript.AddTodo(new Todo(addInCharacter.startTime,theLevelIndex,Job.NPC, addInCharacter));


            tempActions = new List<ScriptAction>();
            // This NPC starts at DOOR_NUMBER_4 on the subway row, waits 40 seconds, then walks to
            // x=320, where the coin NPC drops its coin, and picks up to the left. No trigger links
            // the two NPCs, so only the wait lengths and walking times order the pickup after the
            // drop. It then walks to x=896 and removes the item.
            addInCharacter = new NPC(theCity.setOfLevels[theLevelIndex], new Vector2(Level.DOOR_NUMBER_4, Level.SUBWAYLEVEL), "Child", 150f, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Alan Fung";
            addInToolTip = new ToolTip(new TimeSpan(0, 0, 5), "Total extracted today: $8.25", TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.CLICKED, theCity.setOfLevels[theLevelIndex], addInCharacter.Name, "", TOOLTIP_DIRECTION.LEFT_LOW);
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, addInToolTip));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 40)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(320, Level.SUBWAYLEVEL)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 3)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.PICKUP_LEFT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 2)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_CLEAR));
            // The tooltip is changed by clearing the old one and showing a new ToolTip built
            // inline. The first ToolTip object is not edited.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, new ToolTip(new TimeSpan(0, 0, 5), "Total extracted today: $8.75", TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.CLICKED, theCity.setOfLevels[theLevelIndex], addInCharacter.Name, "", TOOLTIP_DIRECTION.LEFT_LOW)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(896, Level.SUBWAYLEVEL)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 1)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.REMOVE_ITEM));
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevelIndex, Job.NPC, addInCharacter));



            tempActions = new List<ScriptAction>();
            // The Child-sprite NPC at (428, subway) is given its coin directly with
            // setObjectHolding at build time rather than by a script step. Its own script only
            // shows a tooltip, hides and idles. Everything else runs in the reaction to 3000105,
            // which the first train publishes on arrival.
            addInCharacter = new NPC(theCity.setOfLevels[theLevelIndex], new Vector2(428, Level.SUBWAYLEVEL), "MonsterA", 150f, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Franklin Stophers";
            Collectible phonecoin = new Collectible(theCity.setOfLevels[theLevelIndex], Vector2.Zero, TypeOfObject.coin);
            addInToolTip = new ToolTip(new TimeSpan(0, 0, 10), "Cell phones are corporate servitude. Man.", TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.CLICKED, theCity.setOfLevels[theLevelIndex], addInCharacter.Name, "", TOOLTIP_DIRECTION.DEFAULT);
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, addInToolTip));
            addInCharacter.setObjectHolding(phonecoin);
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.DISAPPEAR));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            // Per-round durations for this NPC. Each is used both for a progress tooltip and for
            // the WAIT that follows it, so the two stay equal.
            int firstAction2 = 30;
            int secondAction2 = 30;
            GameScript addInStimulus3 = new GameScript();
            addInStimulus3.AddAction(new ScriptAction(Motion.REAPPEAR));
            addInStimulus3.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 4)));
            addInStimulus3.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(1024,Level.SUBWAYLEVEL)));
            addInStimulus3.AddAction(new ScriptAction(Motion.IDLE));
            addInStimulus3.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 3)));
            addInStimulus3.AddAction(new ScriptAction(Motion.BECOME_AGRO));
            addInStimulus3.AddAction(new ScriptAction(Motion.TOOLTIP_CLEAR));
            // The first round: reappear, walk to x=1024, turn aggressive, show a 30-second
            // progress tooltip, drop the coin to the right, click and talk. After firstAction2
            // seconds the NPC stops, walks to x=492, flips and sits for secondAction2 seconds.
            addInStimulus3.AddAction(new ScriptAction(Motion.TOOLTIP_PROGRESS_FROM_TIMER, "Regrets aired:", new TimeSpan(0, 0, firstAction2)));
            theCity.setOfLevels[theLevelIndex].LoadThisSound("action_coin_drop");
            addInStimulus3.AddAction(new ScriptAction(Motion.PLAY_SOUND, "action_coin_drop"));
            addInStimulus3.AddAction(new ScriptAction(Motion.DROP_RIGHT));
            addInStimulus3.AddAction(new ScriptAction(Motion.CLICK_OBJECT));
            addInStimulus3.AddAction(new ScriptAction(Motion.IDLE));
            addInStimulus3.AddAction(new ScriptAction(Motion.TALK_LEFT));
            addInStimulus3.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, firstAction2)));
            addInStimulus3.AddAction(new ScriptAction(Motion.STOP_BEING_AGRO));
            addInStimulus3.AddAction(new ScriptAction(Motion.STOPTALKING));
            addInStimulus3.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(492, Level.SUBWAYLEVEL)));
            
            
            // FLIP comes before SIT so the NPC faces the other way while seated after walking back
            // from x=1024.
            addInStimulus3.AddAction(new ScriptAction(Motion.FLIP));
            addInStimulus3.AddAction(new ScriptAction(Motion.SIT));
            addInStimulus3.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, secondAction2)));
            addInStimulus3.AddAction(new ScriptAction(Motion.IDLE));
            addInStimulus3.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(1024, Level.SUBWAYLEVEL)));
            addInStimulus3.AddAction(new ScriptAction(Motion.IDLE));
            addInStimulus3.AddAction(new ScriptAction(Motion.TOOLTIP_CLEAR));
            addInStimulus3.AddAction(new ScriptAction(Motion.TOOLTIP_PROGRESS_FROM_TIMER, "Apologies administered:", new TimeSpan(0, 0, secondAction2)));
            addInStimulus3.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 3)));
            // The second round repeats the first without reappearing or dropping again, because
            // the coin was already dropped in round one. It still plays the coin-drop sound,
            // clicks and talks for secondAction2 seconds, then returns to x=492 and sits.
            addInStimulus3.AddAction(new ScriptAction(Motion.BECOME_AGRO));
            theCity.setOfLevels[theLevelIndex].LoadThisSound("successfulChime");
            addInStimulus3.AddAction(new ScriptAction(Motion.PLAY_SOUND, "action_coin_drop"));
            addInStimulus3.AddAction(new ScriptAction(Motion.CLICK_OBJECT));
            addInStimulus3.AddAction(new ScriptAction(Motion.IDLE));
            addInStimulus3.AddAction(new ScriptAction(Motion.TALK_LEFT));
            addInStimulus3.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, secondAction2)));
            addInStimulus3.AddAction(new ScriptAction(Motion.STOP_BEING_AGRO));
            addInStimulus3.AddAction(new ScriptAction(Motion.STOPTALKING));
            addInStimulus3.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(492, Level.SUBWAYLEVEL)));
            addInStimulus3.AddAction(new ScriptAction(Motion.FLIP));
            addInStimulus3.AddAction(new ScriptAction(Motion.SIT));
            addInStimulus3.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, secondAction2)));


            addInCharacter.AddReactionToEvent(3000105, addInStimulus3);
            
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevelIndex, Job.NPC, addInCharacter));


            tempActions = new List<ScriptAction>();
            // The SecurityG NPC starts hidden at (896, ground). Its reaction to 30000107,
            // published by the van, moves it behind vehicles and makes it reappear. After 5
            // seconds it takes the stairs down and walks to x=1024, where the coin NPC dropped its
            // coin. There it picks up to the right, removes the item and switches to holding
            // aMoneyBag before going back up and disappearing.
            addInCharacter = new NPC(theCity.setOfLevels[theLevelIndex], new Vector2(896, Level.GROUNDLEVEL), "SecurityG", 150f, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Trevor Rickels";
            addInToolTip = new ToolTip(new TimeSpan(0, 0, 10), "Monroe Security Co. Route #234:\nPublic phone coin collection", TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.CLICKED, theCity.setOfLevels[theLevelIndex], addInCharacter.Name, "", TOOLTIP_DIRECTION.DEFAULT);
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.DISAPPEAR));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));        
            // A new GameScript is assigned here rather than the previous one being cleared. The
            // previous object stays registered on the coin NPC for 3000105, and only the variable
            // is reused.
            addInStimulus3 = new GameScript();
            addInStimulus3.AddAction(new ScriptAction(Motion.CHANGE_PLACE_ON_STAGE, StageLocation.BEHIND_VEHICLES));
            addInStimulus3.AddAction(new ScriptAction(Motion.REAPPEAR));
            addInStimulus3.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 5)));
            addInStimulus3.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(theCity.setOfLevels[theLevelIndex].STAIR_ENTRANCE, Level.SUBWAYLEVEL)));
            addInStimulus3.AddAction(new ScriptAction(Motion.DESCENDSTAIRS));
            addInStimulus3.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, addInToolTip));
            addInStimulus3.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(1024, Level.SUBWAYLEVEL)));
            addInStimulus3.AddAction(new ScriptAction(Motion.IDLE));
            addInStimulus3.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 3)));
            addInStimulus3.AddAction(new ScriptAction(Motion.PICKUP_RIGHT));
            addInStimulus3.AddAction(new ScriptAction(Motion.REMOVE_ITEM));
            // REMOVE_ITEM then SET_OBJECT_HOLDING means the picked-up coin is replaced by a money
            // bag that is created fresh at build time.
            addInStimulus3.AddAction(new ScriptAction(Motion.SET_OBJECT_HOLDING, new Collectible(theCity.setOfLevels[theLevelIndex], Vector2.Zero, TypeOfObject.aMoneyBag)));
            addInStimulus3.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(theCity.setOfLevels[theLevelIndex].STAIR_EXIT, Level.SUBWAYLEVEL)));
            addInStimulus3.AddAction(new ScriptAction(Motion.CLIMBSTAIRS));
            addInStimulus3.AddAction(new ScriptAction(Motion.TOOLTIP_CLEAR));
            addInStimulus3.AddAction(new ScriptAction(Motion.CHANGE_PLACE_ON_STAGE, StageLocation.BEHIND_VEHICLES));
            addInStimulus3.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(896, Level.SUBWAYLEVEL)));
            addInStimulus3.AddAction(new ScriptAction(Motion.IDLE));
            addInStimulus3.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 1)));
            addInStimulus3.AddAction(new ScriptAction(Motion.DISAPPEAR));


            addInCharacter.AddReactionToEvent(30000107, addInStimulus3);
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevelIndex, Job.NPC, addInCharacter));


            // The level 0 exit NPC is a Ghost named after characterName, placed at (960, subway -
            // 25). Its own script only waits three minutes. Its reaction to 999001 shows an
            // EXIT_HERE_RIGHT tooltip that appears immediately and uses the "ExitTooltip" style.
            GameScript seniorCitizensReactionToRunner1 = new GameScript();
            addInCharacter = new NPC(theCity.setOfLevels[theLevelIndex], new Vector2(960, Level.SUBWAYLEVEL - 25), "Ghost", 150f, new GameScript(new List<ScriptAction>()), new TimeSpan(0, 0, 0));
            addInCharacter.Name = characterName;
            addInToolTip = new ToolTip(new TimeSpan(0, 0, 5), "Testing", TOOLTIPTYPE.EXIT_HERE_RIGHT, TOOLTIPTRIGGER.IMMEDIATE, theCity.setOfLevels[theLevelIndex], addInCharacter.Name, "ExitTooltip", TOOLTIP_DIRECTION.DEFAULT);
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 3, 0)));
            seniorCitizensReactionToRunner1.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, addInToolTip));


            addInCharacter.AddReactionToEvent(999001, seniorCitizensReactionToRunner1);
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevelIndex, Job.NPC, addInCharacter));
            // Two schedule events run on 999001 on this level and open the tiles in column 17. The
            // row is the subway y divided by TILESIZE, minus 1 and minus 2. For example, with
            // y=640 and a tile size of 32, that is rows 19 and 18: the two tile rows just above
            // the subway floor.
            theScript.AddEvent(999001, ref theCity.setOfLevels, theLevelIndex, new Todo(new TimeSpan(0, 0, 0), theLevelIndex, Job.TILE_MODIFICATION, ObstacleEventReactions.OPEN, new Vector2(17, Level.SUBWAYLEVEL / Constants.TILESIZE - 1)));
            theScript.AddEvent(999001, ref theCity.setOfLevels, theLevelIndex, new Todo(new TimeSpan(0, 0, 0), theLevelIndex, Job.TILE_MODIFICATION, ObstacleEventReactions.OPEN, new Vector2(17, Level.SUBWAYLEVEL / Constants.TILESIZE - 2)));
            
            // LEVEL 1

            theLevelIndex = 1;

            // Level 1 receives only this checkpoint NPC, here at x=128 instead of 64.
            tempActions = new List<ScriptAction>();
            addInCharacter = new NPC(theCity.setOfLevels[theLevelIndex], new Vector2(128, Level.SUBWAYLEVEL - 48), "Ghost", 150f, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.SET_A_CHECKPOINT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 3, 0)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevelIndex, Job.NPC, addInCharacter));



            // Level 2 is built from here. Its main pieces are a burger-eating NPC, a soda drop,
            // and a subway trash can whose serial-keyed triggers feed a rat's counter.
            theLevelIndex = 2;

            tempActions = new List<ScriptAction>();
            addInCharacter = new NPC(theCity.setOfLevels[theLevelIndex], new Vector2(128, Level.SUBWAYLEVEL - 48), "Ghost", 150f, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.SET_A_CHECKPOINT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 3, 0)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevelIndex, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            // The car starts at (192, ground), waits 7 seconds, then runs to x=-700 on the subway
            // row's y, off the left edge. It then waits five minutes, so it does not return.
            addInVehicle = new Vehicle(theCity.setOfLevels[theLevelIndex], new Vector2(192, Level.GROUNDLEVEL), "ACar", false, 200f, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInVehicle.Name = "A van";
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 7)));
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(-700, Level.SUBWAYLEVEL), 400f));
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 5, 0)));
            theScript.AddTodo(new Todo(addInVehicle.startTime, theLevelIndex, Job.NPC, addInVehicle));

            tempActions = new List<ScriptAction>();
            // A Ghost NPC used only as a tooltip source, 48 pixels above the ground row at x=768.
            // Its script shows four clickable 5-second tooltips in a row, then idles for five
            // minutes.
            addInCharacter = new NPC(theCity.setOfLevels[theLevelIndex], new Vector2(768, Level.GROUNDLEVEL - 48), "Ghost", 150f, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Reviews (5):";
            addInToolTip = new ToolTip(new TimeSpan(0, 0, 5), "4/5 stars| 03/21/2011 | 0 check ins" + "\n" +
                "Serving only one thing might sound bad," + "\n" + "but the Hunka Hunka Burger is a spicy delight!", TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.CLICKED, theCity.setOfLevels[theLevelIndex], addInCharacter.Name, "", TOOLTIP_DIRECTION.DEFAULT);
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, addInToolTip));
            addInToolTip = new ToolTip(new TimeSpan(0, 0, 5), "2/5 stars | 05/21/2012 | 1 check in"+"\n"+
                "The decor is terrible!!!"+"\n"+"It is at the bottom of a subway station!", TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.CLICKED, theCity.setOfLevels[theLevelIndex], addInCharacter.Name, "", TOOLTIP_DIRECTION.DEFAULT);
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, addInToolTip));           
            addInToolTip = new ToolTip(new TimeSpan(0, 0, 5), "3/5 stars"+"\n"+"I love the Hunka Hunka Burger"+"\n"+
                "but the only waitress goes on break too frequently.", TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.CLICKED, theCity.setOfLevels[theLevelIndex], addInCharacter.Name, "", TOOLTIP_DIRECTION.DEFAULT);
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, addInToolTip));
            addInToolTip = new ToolTip(new TimeSpan(0, 0, 5), "1/5 stars | 06/14/2012 | 2 photos"+"\n"+
                "A sewer rat ran across my feet on my way to the bathroom."+"\n"+"Never again!", TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.CLICKED, theCity.setOfLevels[theLevelIndex], addInCharacter.Name, "", TOOLTIP_DIRECTION.DEFAULT);
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, addInToolTip));

            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 5, 0)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevelIndex, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            // The NPC at (483, ground) sits, then holds a burger25 with serial "789". It moves to
            // x=512 and drops it. It then heads to x=448, where the ground-level trash can stands,
            // goes behind vehicles, walks to x=192 and disappears. The final wait of TimeSpan(1,
            // 10, 0) is 1 hour 10 minutes.
            addInCharacter = new NPC(theCity.setOfLevels[theLevelIndex], new Vector2(483, Level.GROUNDLEVEL), "Child", 150f, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Sammie Leep";
            Collectible leftIkeburger = new Collectible(theCity.setOfLevels[theLevelIndex], Vector2.Zero, TypeOfObject.burger25);
            leftIkeburger.SerialNumber = "789";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.SIT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.SET_OBJECT_HOLDING, leftIkeburger));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 2)));
            // Serial "789" on this dropped burger is one of the serials the subway trash can maps
            // to a trigger: it fires 3020221.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(512, Level.GROUNDLEVEL)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.DROP_LEFT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(448, Level.GROUNDLEVEL)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.CHANGE_PLACE_ON_STAGE, StageLocation.BEHIND_VEHICLES));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(192, Level.GROUNDLEVEL)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.DISAPPEAR));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(1, 10, 0)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevelIndex, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            // The seated NPC at (483, subway) holds a burger with serial "1000". The 50% and 25%
            // burgers it switches to reuse serial "1000", so whichever stage ends up in the trash
            // can, the can fires 3020222 for it.
            addInCharacter = new NPC(theCity.setOfLevels[theLevelIndex], new Vector2(483, Level.SUBWAYLEVEL), "MonsterA", 150f, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Bernie Klimberg";
            Collectible rightIkeburger = new Collectible(theCity.setOfLevels[theLevelIndex], Vector2.Zero, TypeOfObject.burger);
            rightIkeburger.SerialNumber = "1000";
            addInCharacter.setObjectHolding(rightIkeburger);
            Collectible rightIkeburger50 = new Collectible(theCity.setOfLevels[theLevelIndex], Vector2.Zero, TypeOfObject.burger50);
            rightIkeburger50.SerialNumber = "1000";
            Collectible rightIkeburger25 = new Collectible(theCity.setOfLevels[theLevelIndex], Vector2.Zero, TypeOfObject.burger25);
            rightIkeburger25.SerialNumber = "1000";
            addInToolTip = new ToolTip(new TimeSpan(0, 0, 10), "", TOOLTIPTYPE.CUSTOM_TEXT_BUBBLE, TOOLTIPTRIGGER.PROXIMITY_STARTED, theCity.setOfLevels[theLevelIndex], addInCharacter.Name, "ThirstIcon", TOOLTIP_DIRECTION.DEFAULT);
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.SIT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 1)));
            // Armed one second after sitting. The trigger fires 3020207 only for an object with
            // serial "456", which is the serial of the soda the Bell-triggered NPC drops.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.ADD_A_TRIGGER_TO_FIRE_BY_A_SPECIFIC_OBJECT,"456",3020207));            
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 5)));
            // Every 5 seconds REMOVE_LAST_ITEM drops the current burger and SET_OBJECT_HOLDING
            // gives the next smaller one: full, then 50, then 25, then nothing. The
            // proximity-triggered ThirstIcon tooltip is shown after the first removal.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.REMOVE_LAST_ITEM));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, addInToolTip));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.SET_OBJECT_HOLDING, rightIkeburger50));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 5)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.REMOVE_LAST_ITEM));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.SET_OBJECT_HOLDING, rightIkeburger25));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 5)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.REMOVE_LAST_ITEM));                       
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 50)));
            // The reaction to 3020207. The NPC drops at x=384, TILESIZE + 20 pixels above the
            // subway row, shows the object and drinks for 4 seconds. It then clears its tooltip,
            // removes the item, walks to x=867 and fades out.
            GameScript  theScript3020207 = new GameScript();
            theScript3020207.AddAction(new ScriptAction(Motion.DROP_AT, new Vector2(384, Level.SUBWAYLEVEL - Constants.TILESIZE - 20)));
            theScript3020207.AddAction(new ScriptAction(Motion.DISPLAY_OBJECT));
            theCity.setOfLevels[theLevelIndex].LoadThisSound("drinking");
            theScript3020207.AddAction(new ScriptAction(Motion.PLAY_SOUND, "drinking"));
            theScript3020207.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 4)));
            theScript3020207.AddAction(new ScriptAction(Motion.TOOLTIP_CLEAR));
            theScript3020207.AddAction(new ScriptAction(Motion.REMOVE_LAST_ITEM));
            theScript3020207.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(867, Level.SUBWAYLEVEL)));
            theScript3020207.AddAction(new ScriptAction(Motion.IDLE));
            theScript3020207.AddAction(new ScriptAction(Motion.FADE_OUT));
            theScript3020207.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 50)));
            theScript3020207.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.AddReactionToEvent(3020207, theScript3020207);
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevelIndex, Job.NPC, addInCharacter));
            tempActions = new List<ScriptAction>();
            // The MonsterC NPC at (192, subway) starts hidden behind the front scenery and waits
            // ten minutes. Its only activity is the reaction to 3020203, the click trigger of the
            // Bell obstacle at x=162.
            addInCharacter = new NPC(theCity.setOfLevels[theLevelIndex], new Vector2(192, Level.SUBWAYLEVEL), "MonsterC", 150f, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Florence Joan Templefruit";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.DISAPPEAR));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.CHANGE_PLACE_ON_STAGE, StageLocation.BEHIND_FRONTSCENERY));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 10, 0)));
            // The reaction first clears 3020203 from this NPC, so later bell clicks do not restart
            // it. It then delivers two objects in turn: the soda first, then a burger.
            GameScript  jacksali_doneWithRuleReaction = new GameScript();
            jacksali_doneWithRuleReaction.AddAction(new ScriptAction(Motion.CLEAR_A_TRIGGER_FROM_NPC, 3020203));
            Collectible leftIkesoda = new Collectible(theCity.setOfLevels[theLevelIndex], Vector2.Zero, TypeOfObject.soda);
            leftIkesoda.SerialNumber = "456";
            jacksali_doneWithRuleReaction.AddAction(new ScriptAction(Motion.SET_OBJECT_HOLDING, leftIkesoda));
            jacksali_doneWithRuleReaction.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 2)));
            jacksali_doneWithRuleReaction.AddAction(new ScriptAction(Motion.CHANGE_PLACE_ON_STAGE, StageLocation.BEHIND_FRONTSCENERY));
            jacksali_doneWithRuleReaction.AddAction(new ScriptAction(Motion.REAPPEAR));
            jacksali_doneWithRuleReaction.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(256, Level.SUBWAYLEVEL)));
            // The soda with serial "456" is dropped at x=320, TILESIZE - 15 pixels above the
            // subway row. Serial "456" matches both the seated NPC's 3020207 trigger and the trash
            // can's 3020220 mapping.
            jacksali_doneWithRuleReaction.AddAction(new ScriptAction(Motion.DROP_AT, new Vector2(320, Level.SUBWAYLEVEL - Constants.TILESIZE + 15)));
            jacksali_doneWithRuleReaction.AddAction(new ScriptAction(Motion.IDLE));
            jacksali_doneWithRuleReaction.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 2)));
            Collectible burger = new Collectible(theCity.setOfLevels[theLevelIndex], Vector2.Zero, TypeOfObject.burger);
            burger.SerialNumber = "123";
            jacksali_doneWithRuleReaction.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(192, Level.SUBWAYLEVEL)));
            jacksali_doneWithRuleReaction.AddAction(new ScriptAction(Motion.DISAPPEAR));
            // While hidden at x=192, the NPC switches to a burger with serial "123", reappears and
            // drops it to the right. It then climbs the stairs and sits flipped at (541, ground)
            // for two minutes. Serial "123" maps to 3020219 on the subway trash can.
            jacksali_doneWithRuleReaction.AddAction(new ScriptAction(Motion.SET_OBJECT_HOLDING, burger));
            jacksali_doneWithRuleReaction.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 2)));
            jacksali_doneWithRuleReaction.AddAction(new ScriptAction(Motion.CHANGE_PLACE_ON_STAGE, StageLocation.BEHIND_FRONTSCENERY));
            jacksali_doneWithRuleReaction.AddAction(new ScriptAction(Motion.REAPPEAR));
            jacksali_doneWithRuleReaction.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(192, Level.SUBWAYLEVEL)));
            jacksali_doneWithRuleReaction.AddAction(new ScriptAction(Motion.DROP_RIGHT));
            jacksali_doneWithRuleReaction.AddAction(new ScriptAction(Motion.IDLE));
            jacksali_doneWithRuleReaction.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 2)));
            jacksali_doneWithRuleReaction.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(theCity.setOfLevels[theLevelIndex].STAIR_EXIT, Level.SUBWAYLEVEL)));
            jacksali_doneWithRuleReaction.AddAction(new ScriptAction(Motion.CLIMBSTAIRS));
            jacksali_doneWithRuleReaction.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(541, Level.GROUNDLEVEL)));
            jacksali_doneWithRuleReaction.AddAction(new ScriptAction(Motion.FLIP));
            jacksali_doneWithRuleReaction.AddAction(new ScriptAction(Motion.SIT));
            jacksali_doneWithRuleReaction.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 2, 0)));
            addInCharacter.AddReactionToEvent(3020203, jacksali_doneWithRuleReaction);
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevelIndex, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            // The Rat NPC at (1088, subway) moves at speed 300, twice the usual 150. Its
            // count-match trigger fires 3020223 when the count equals 3.
            addInCharacter = new NPC(theCity.setOfLevels[theLevelIndex], new Vector2(1088, Level.SUBWAYLEVEL), "Rat", 300f, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Rattus norvegicus";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.ADD_A_TRIGGER_TO_FIRE_WHEN_COUNT_MATCHES, WAITING_FOR_THIS.EQUAL_TO_COUNT, 3, 3020223));
            // The reaction to 3020219 (a serial "123" object in the trash can). The rat runs to
            // x=1024, pulls the collectible from the obstacle, removes it, chimes and increments
            // the counter. It then shows the counter as progress for 2 seconds and returns to
            // x=1088 flipped.
            GameScript  rat_CollectingBurgerReaction = new GameScript();
            rat_CollectingBurgerReaction.AddAction(new ScriptAction(Motion.CLEAR_A_TRIGGER_FROM_NPC, 3020203));
            rat_CollectingBurgerReaction.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(1024, Level.SUBWAYLEVEL), 300f));
            rat_CollectingBurgerReaction.AddAction(new ScriptAction(Motion.PULL_COLLECTIBLE_FROM_OBSTACLE));
            rat_CollectingBurgerReaction.AddAction(new ScriptAction(Motion.IDLE));
            rat_CollectingBurgerReaction.AddAction(new ScriptAction(Motion.REMOVE_LAST_ITEM));
            theCity.setOfLevels[theLevelIndex].LoadThisSound("successfulChime");
            rat_CollectingBurgerReaction.AddAction(new ScriptAction(Motion.PLAY_SOUND, "successfulChime"));
            rat_CollectingBurgerReaction.AddAction(new ScriptAction(Motion.INCREMENT_COUNTER));
            rat_CollectingBurgerReaction.AddAction(new ScriptAction(Motion.TOOLTIP_PROGRESS_FROM_COUNTER, "Daily nutritional requrement:"));
            rat_CollectingBurgerReaction.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 2)));
            rat_CollectingBurgerReaction.AddAction(new ScriptAction(Motion.TOOLTIP_CLEAR));
            rat_CollectingBurgerReaction.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(1088, Level.SUBWAYLEVEL)));
            rat_CollectingBurgerReaction.AddAction(new ScriptAction(Motion.FLIP));
            rat_CollectingBurgerReaction.AddAction(new ScriptAction(Motion.IDLE));

            addInCharacter.AddReactionToEvent(3020219, rat_CollectingBurgerReaction);
            // Same steps as the burger reaction, keyed on 3020221, which the trash can fires for
            // serial "789".
            GameScript  rat_CollectingSodaReaction = new GameScript();
            rat_CollectingSodaReaction.AddAction(new ScriptAction(Motion.CLEAR_A_TRIGGER_FROM_NPC, 3020203));
            rat_CollectingSodaReaction.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(1024, Level.SUBWAYLEVEL), 300f));
            rat_CollectingSodaReaction.AddAction(new ScriptAction(Motion.PULL_COLLECTIBLE_FROM_OBSTACLE));
            rat_CollectingSodaReaction.AddAction(new ScriptAction(Motion.IDLE));
            rat_CollectingSodaReaction.AddAction(new ScriptAction(Motion.REMOVE_LAST_ITEM));
            theCity.setOfLevels[theLevelIndex].LoadThisSound("successfulChime");
            rat_CollectingSodaReaction.AddAction(new ScriptAction(Motion.PLAY_SOUND, "successfulChime"));
            rat_CollectingSodaReaction.AddAction(new ScriptAction(Motion.INCREMENT_COUNTER));
            rat_CollectingSodaReaction.AddAction(new ScriptAction(Motion.TOOLTIP_PROGRESS_FROM_COUNTER, "Daily nutritional requrement:"));
            rat_CollectingSodaReaction.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 2)));
            rat_CollectingSodaReaction.AddAction(new ScriptAction(Motion.TOOLTIP_CLEAR));
            rat_CollectingSodaReaction.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(1088, Level.SUBWAYLEVEL)));
            rat_CollectingSodaReaction.AddAction(new ScriptAction(Motion.FLIP));
            rat_CollectingSodaReaction.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.AddReactionToEvent(3020221, rat_CollectingSodaReaction);
            // Same steps again, keyed on 3020222, which the trash can fires for serial "1000".
            GameScript  rat_CollectingBagReaction = new GameScript();
            rat_CollectingBagReaction.AddAction(new ScriptAction(Motion.CLEAR_A_TRIGGER_FROM_NPC, 3020203));
            rat_CollectingBagReaction.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(1024, Level.SUBWAYLEVEL), 300f));
            rat_CollectingBagReaction.AddAction(new ScriptAction(Motion.PULL_COLLECTIBLE_FROM_OBSTACLE));
            rat_CollectingBagReaction.AddAction(new ScriptAction(Motion.IDLE));
            rat_CollectingBagReaction.AddAction(new ScriptAction(Motion.REMOVE_LAST_ITEM));
            theCity.setOfLevels[theLevelIndex].LoadThisSound("successfulChime");
            rat_CollectingBagReaction.AddAction(new ScriptAction(Motion.PLAY_SOUND, "successfulChime"));
            rat_CollectingBagReaction.AddAction(new ScriptAction(Motion.INCREMENT_COUNTER));
            rat_CollectingBagReaction.AddAction(new ScriptAction(Motion.TOOLTIP_PROGRESS_FROM_COUNTER, "Daily nutritional requrement:"));
            rat_CollectingBagReaction.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 2)));
            rat_CollectingBagReaction.AddAction(new ScriptAction(Motion.TOOLTIP_CLEAR));
            rat_CollectingBagReaction.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(1088, Level.SUBWAYLEVEL)));
            rat_CollectingBagReaction.AddAction(new ScriptAction(Motion.FLIP));
            rat_CollectingBagReaction.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.AddReactionToEvent(3020222, rat_CollectingBagReaction);
            // The reaction to 3020220 (serial "456"). The rat runs out and back but does not pull,
            // remove or increment, so this object never moves the count toward 3.
            GameScript  rat_FailureReaction = new GameScript();
            rat_FailureReaction.AddAction(new ScriptAction(Motion.CLEAR_A_TRIGGER_FROM_NPC, 3020203));
            rat_FailureReaction.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(1024, Level.SUBWAYLEVEL), 300f));
            rat_FailureReaction.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 1)));
            rat_FailureReaction.AddAction(new ScriptAction(Motion.IDLE));
            rat_FailureReaction.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(1088, Level.SUBWAYLEVEL)));
            rat_FailureReaction.AddAction(new ScriptAction(Motion.FLIP));
            rat_FailureReaction.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.AddReactionToEvent(3020220, rat_FailureReaction);
            // Runs when the count equals 3, which needs three successful deposit reactions, since
            // only those increment. It removes its item and shows the counter for 4 seconds. It
            // then runs to x=1024, picks up from the fixed point (1088, 528), runs back, drops to
            // the left and returns to its post flipped.
            GameScript  rat_CollectionReceived = new GameScript();
            rat_CollectionReceived.AddAction(new ScriptAction(Motion.CLEAR_A_TRIGGER_FROM_NPC, 3020203));
            rat_CollectionReceived.AddAction(new ScriptAction(Motion.REMOVE_ITEM));
            rat_CollectionReceived.AddAction(new ScriptAction(Motion.TOOLTIP_PROGRESS_FROM_COUNTER, "Daily nutritional requrement:"));
            rat_CollectionReceived.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 4)));
            rat_CollectionReceived.AddAction(new ScriptAction(Motion.TOOLTIP_CLEAR));
            rat_CollectionReceived.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(1024, Level.SUBWAYLEVEL), 300f));
            rat_CollectionReceived.AddAction(new ScriptAction(Motion.PICKUP_FROM,new Vector2(1088f, 528f)));            
            rat_CollectionReceived.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(1088, Level.SUBWAYLEVEL), 300f));
            rat_CollectionReceived.AddAction(new ScriptAction(Motion.IDLE));
            rat_CollectionReceived.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 1)));
            rat_CollectionReceived.AddAction(new ScriptAction(Motion.DROP_LEFT));
            rat_CollectionReceived.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(1088, Level.SUBWAYLEVEL)));
            rat_CollectionReceived.AddAction(new ScriptAction(Motion.FLIP));
            rat_CollectionReceived.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.AddReactionToEvent(3020223, rat_CollectionReceived);
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevelIndex, Job.NPC, addInCharacter));


            // Clicking the Bell raises 3020203, the only trigger that starts the MonsterC NPC's
            // delivery run.
            addInObstacle = new Obstacle(theCity.setOfLevels[theLevelIndex], new Vector2(162, Level.SUBWAYLEVEL), "Bell");
            addInObstacle.setEventClickTrigger(3020203);
            theScript.AddTodo(new Todo(new TimeSpan(0, 0, 0), theLevelIndex, Job.OBSTACLE, addInObstacle));
            

            addInObstacle = new Obstacle(theCity.setOfLevels[theLevelIndex], new Vector2(448, Level.GROUNDLEVEL), "Trashcan");
            theScript.AddTodo(new Todo(new TimeSpan(0, 0, 0), theLevelIndex, Job.OBSTACLE, addInObstacle));

            // The subway trash can sits at x = 20 × TILESIZE. Each
            // setEventForContainersWithSpecificObjectTrigger call maps a serial string to the
            // trigger fired when that object is put in: "123" to 3020219, "456" to 3020220, "789"
            // to 3020221, "1000" to 3020222.
            addInObstacle = new Obstacle(theCity.setOfLevels[theLevelIndex], new Vector2(20 * Constants.TILESIZE, Level.SUBWAYLEVEL), "Trashcan");
            addInObstacle.setEventForContainersWithSpecificObjectTrigger("123",3020219);
            addInObstacle.setEventForContainersWithSpecificObjectTrigger("456",3020220);
            addInObstacle.setEventForContainersWithSpecificObjectTrigger("789",3020221);
            addInObstacle.setEventForContainersWithSpecificObjectTrigger("1000",3020222);
            theScript.AddTodo(new Todo(new TimeSpan(0, 0, 0), theLevelIndex, Job.OBSTACLE, addInObstacle));
            

            // The level 2 exit NPC is placed on the ground row instead of the subway row. Its
            // 999001 tile events open column 17 on the two rows above ground: ground y / TILESIZE
            // minus 1 and minus 2.
            GameScript seniorCitizensReactionToRunner1_2 = new GameScript();
            addInCharacter = new NPC(theCity.setOfLevels[theLevelIndex], new Vector2(960, Level.GROUNDLEVEL - 25), "Ghost", 150f, new GameScript(new List<ScriptAction>()), new TimeSpan(0, 0, 0));
            addInCharacter.Name = characterName;
            addInToolTip = new ToolTip(new TimeSpan(0, 0, 5), "Testing", TOOLTIPTYPE.EXIT_HERE_RIGHT, TOOLTIPTRIGGER.IMMEDIATE, theCity.setOfLevels[theLevelIndex], addInCharacter.Name, "ExitTooltip", TOOLTIP_DIRECTION.DEFAULT);
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 3, 0)));
            seniorCitizensReactionToRunner1_2.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, addInToolTip));


            addInCharacter.AddReactionToEvent(999001, seniorCitizensReactionToRunner1_2);
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevelIndex, Job.NPC, addInCharacter));
            theScript.AddEvent(999001, ref theCity.setOfLevels, theLevelIndex, new Todo(new TimeSpan(0, 0, 0), theLevelIndex, Job.TILE_MODIFICATION, ObstacleEventReactions.OPEN, new Vector2(17, Level.GROUNDLEVEL / Constants.TILESIZE - 1)));
            theScript.AddEvent(999001, ref theCity.setOfLevels, theLevelIndex, new Todo(new TimeSpan(0, 0, 0), theLevelIndex, Job.TILE_MODIFICATION, ObstacleEventReactions.OPEN, new Vector2(17, Level.GROUNDLEVEL / Constants.TILESIZE - 2)));

            // LEVEL 3

            theLevelIndex = 3;

            // Level 3 is built from here as one chain. A mailbox click moves a jeep, the jeep
            // brings a mail carrier, the mail carrier cues the NPC behind a door decal, and that
            // NPC cues a woman and a dog. The dog's trigger re-arms a mower owner, and the mower
            // owner's dropped gas sets off a motorcycle and its rider.
            tempActions = new List<ScriptAction>();
            addInCharacter = new NPC(theCity.setOfLevels[theLevelIndex], new Vector2(128, Level.GROUNDLEVEL - 48), "Ghost", 150f, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.SET_A_CHECKPOINT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 3, 0)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevelIndex, Job.NPC, addInCharacter));

            // The mailbox at x=960 raises 3030115 when clicked. The jeep reacts to it, and the
            // mail carrier clears it from itself when it starts.
            addInObstacle = new Obstacle(theCity.setOfLevels[theLevelIndex], new Vector2(960, Level.GROUNDLEVEL), "Mailbox");
            addInObstacle.setEventClickTrigger(3030115);
            theScript.AddTodo(new Todo(new TimeSpan(0, 0, 0), theLevelIndex, Job.OBSTACLE, addInObstacle));

            // The grass at x=320 grows on 3030106, which the dog publishes, and shrinks on
            // 3030105, which the mower owner publishes mid-mow.
            addInObstacle = new Obstacle(theCity.setOfLevels[theLevelIndex], new Vector2(320, Level.GROUNDLEVEL), "grass");
            addInObstacle.addListenerForEvent(3030106, ObstacleEventReactions.GROW);
            addInObstacle.addListenerForEvent(3030105, ObstacleEventReactions.SHRINK);
            theScript.AddTodo(new Todo(new TimeSpan(0, 0, 0), theLevelIndex, Job.OBSTACLE, addInObstacle));

            addInObstacle = new Obstacle(theCity.setOfLevels[theLevelIndex], new Vector2(1088, Level.GROUNDLEVEL), "doordecal");
            addInObstacle.setEventClickTrigger(3030117);
            theScript.AddTodo(new Todo(new TimeSpan(0, 0, 0), theLevelIndex, Job.OBSTACLE, addInObstacle));

            // Built before its NPC because the NPC's own script takes it as the argument to
            // ADD_A_REACTION_TO_A_TRIGGER_FIRING. Until the mail arrives, clicking the decal at
            // x=1088 just plays this sound.
            GameScript  jackdickinson_reactionToDoorDecal = new GameScript();
            theCity.setOfLevels[theLevelIndex].LoadThisSound("englishman");
            jackdickinson_reactionToDoorDecal.AddAction(new ScriptAction(Motion.PLAY_SOUND, "englishman"));
            jackdickinson_reactionToDoorDecal.AddAction(new ScriptAction(Motion.IDLE));
            
            tempActions = new List<ScriptAction>();
            // The NPC behind the decal at x=1088 shows a tooltip, binds 3030117 to the sound
            // reaction and then hides. Its reaction to 3030112, which the mail carrier publishes
            // after dropping mail, swaps that binding out.
            addInCharacter = new NPC(theCity.setOfLevels[theLevelIndex], new Vector2(1088, Level.GROUNDLEVEL), "MonsterA", 150f, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Jack Dickinson";
            addInToolTip = new ToolTip(new TimeSpan(0, 0, 10), "Born: Chiswick neighborhood of London", TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.CLICKED, theCity.setOfLevels[theLevelIndex], addInCharacter.Name, "", TOOLTIP_DIRECTION.LEFT_UP);
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, addInToolTip));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.ADD_A_REACTION_TO_A_TRIGGER_FIRING, 3030117, jackdickinson_reactionToDoorDecal));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.DISAPPEAR));     
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 50)));
            GameScript  jackdickinson_doneWithRuleReaction = new GameScript();
            jackdickinson_doneWithRuleReaction.AddAction(new ScriptAction(Motion.REAPPEAR));
            jackdickinson_doneWithRuleReaction.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 3)));
            jackdickinson_doneWithRuleReaction.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(1024, Level.GROUNDLEVEL)));
            jackdickinson_doneWithRuleReaction.AddAction(new ScriptAction(Motion.PULL_COLLECTIBLE_FROM_OBSTACLE));
            jackdickinson_doneWithRuleReaction.AddAction(new ScriptAction(Motion.PUBLISH_TRIGGER, 3030116));
            jackdickinson_doneWithRuleReaction.AddAction(new ScriptAction(Motion.IDLE));
            jackdickinson_doneWithRuleReaction.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 3)));
            jackdickinson_doneWithRuleReaction.AddAction(new ScriptAction(Motion.TALK_LEFT));
            // Clears 3030117 and rebinds it to the done-with-rule reaction. After this, a decal
            // click makes the NPC reappear, walk to x=1024, pull a collectible from an obstacle
            // and publish 3030116 before talking.
            GameScript  jackdickinson_doorDecalReaction = new GameScript();
            jackdickinson_doorDecalReaction.AddAction(new ScriptAction(Motion.CLEAR_A_TRIGGER_FROM_NPC, 3030117, jackdickinson_doneWithRuleReaction));
            jackdickinson_doorDecalReaction.AddAction(new ScriptAction(Motion.ADD_A_REACTION_TO_A_TRIGGER_FIRING, 3030117, jackdickinson_doneWithRuleReaction));            
            jackdickinson_doorDecalReaction.AddAction(new ScriptAction(Motion.IDLE));

           
            addInCharacter.AddReactionToEvent(3030112, jackdickinson_doorDecalReaction);
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevelIndex, Job.NPC, addInCharacter));
            tempActions = new List<ScriptAction>();
            // The jeep waits at x=-516.5 on the ground row. On 3030115 it clears that trigger and
            // waits 3 seconds. It then runs to x=256 on the subway row's y and publishes 3030110,
            // which the mail carrier reacts to, before waiting two minutes.
            addInVehicle = new Vehicle(theCity.setOfLevels[theLevelIndex], new Vector2(-516.5f, Level.GROUNDLEVEL), "AJeep", false, 200f, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInVehicle.Name = "Vehicle";
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 6)));
            GameScript  chainOfEventsReaction = new GameScript();
            chainOfEventsReaction.AddAction(new ScriptAction(Motion.CLEAR_A_TRIGGER_FROM_NPC, 3030115));
            chainOfEventsReaction.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 3)));
            chainOfEventsReaction.AddAction(new ScriptAction(Motion.RUNTO,new Vector2(256,Level.SUBWAYLEVEL),400f));
            chainOfEventsReaction.AddAction(new ScriptAction(Motion.PUBLISH_TRIGGER, 3030110));
            chainOfEventsReaction.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 2, 00)));

            addInVehicle.AddReactionToEvent(3030115, chainOfEventsReaction);
            // Bound to 30301102, which the mail carrier publishes as its last step, so the jeep
            // drives past the right edge only after the delivery is finished.
            GameScript  letMoveOnReaction = new GameScript();
            letMoveOnReaction.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(theCity.setOfLevels[theLevelIndex].pixelLevelWidth + addInVehicle.spoilerWidth, Level.SUBWAYLEVEL)));
            letMoveOnReaction.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 3, 0)));
            addInVehicle.AddReactionToEvent(30301102, letMoveOnReaction);
            theScript.AddTodo(new Todo(addInVehicle.startTime, theLevelIndex, Job.NPC, addInVehicle));

            tempActions = new List<ScriptAction>();
            // The mail carrier starts hidden at x=256, already holding mail with serial "100", and
            // waits 2 minutes 40 seconds. On 3030110 it clears the mailbox trigger, reappears and
            // drops the mail to the right at x=960. It publishes 3030112, goes back behind
            // vehicles, disappears and publishes 30301102.
            addInCharacter = new NPC(theCity.setOfLevels[theLevelIndex], new Vector2(256, Level.GROUNDLEVEL), "MonsterA", 150f, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Michael Ibres";
            Collectible mail = new Collectible(theCity.setOfLevels[theLevelIndex], Vector2.Zero, TypeOfObject.mail);
            mail.SerialNumber = "100";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.DISAPPEAR));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.SET_OBJECT_HOLDING, mail));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 2, 40)));
            GameScript  ibresReaction = new GameScript();
            ibresReaction.AddAction(new ScriptAction(Motion.CLEAR_A_TRIGGER_FROM_NPC, 3030115));
            ibresReaction.AddAction(new ScriptAction(Motion.REAPPEAR));
            ibresReaction.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(960, Level.GROUNDLEVEL)));
            ibresReaction.AddAction(new ScriptAction(Motion.DROP_RIGHT));
            ibresReaction.AddAction(new ScriptAction(Motion.PUBLISH_TRIGGER, 3030112));
            ibresReaction.AddAction(new ScriptAction(Motion.IDLE));
            ibresReaction.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 1)));
            ibresReaction.AddAction(new ScriptAction(Motion.CHANGE_PLACE_ON_STAGE, StageLocation.BEHIND_VEHICLES));
            ibresReaction.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(256, Level.GROUNDLEVEL)));
            ibresReaction.AddAction(new ScriptAction(Motion.DISAPPEAR));
            ibresReaction.AddAction(new ScriptAction(Motion.PUBLISH_TRIGGER, 30301102));



            addInCharacter.AddReactionToEvent(3030110, ibresReaction);
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevelIndex, Job.NPC, addInCharacter));

            // A second door decal at x=768 raises 30301122. The woman and the dog both start at
            // x=768 and both register on that number.
            addInObstacle = new Obstacle(theCity.setOfLevels[theLevelIndex], new Vector2(768, Level.GROUNDLEVEL), "doordecal");
            addInObstacle.setEventClickTrigger(30301122);
            theScript.AddTodo(new Todo(new TimeSpan(0, 0, 0), theLevelIndex, Job.OBSTACLE, addInObstacle));


            tempActions = new List<ScriptAction>();
            // The woman shows two tooltips, then hides. On 3030116 she rebinds 30301122 to a
            // reaction in which she reappears, walks to x=896 and talks to the right, so she only
            // comes out on a decal click made after 3030116.
            addInCharacter = new NPC(theCity.setOfLevels[theLevelIndex], new Vector2(768, Level.GROUNDLEVEL), "Woman", 150f, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Tabatha Skinner";
            addInToolTip = new ToolTip(new TimeSpan(0, 0, 10), "Studied medieval literature at Ohio State University.", TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.CLICKED, theCity.setOfLevels[theLevelIndex], addInCharacter.Name, "", TOOLTIP_DIRECTION.LEFT_LOW);
            ToolTip addInToolTip2 = new ToolTip(new TimeSpan(0, 0, 10), "Appreciates British costume dramas.", TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.CLICKED, theCity.setOfLevels[theLevelIndex], addInCharacter.Name, "", TOOLTIP_DIRECTION.LEFT_LOW);
            
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, addInToolTip));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, addInToolTip2));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.DISAPPEAR));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 50)));
            GameScript  tabatha_reaction = new GameScript();
            
            tabatha_reaction.AddAction(new ScriptAction(Motion.REAPPEAR));
            tabatha_reaction.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 3)));    
            tabatha_reaction.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(896, Level.GROUNDLEVEL)));
            tabatha_reaction.AddAction(new ScriptAction(Motion.IDLE));
            tabatha_reaction.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 1)));
            tabatha_reaction.AddAction(new ScriptAction(Motion.TALK_RIGHT));
            GameScript  tabatha_inspectsClick = new GameScript();
            tabatha_inspectsClick.AddAction(new ScriptAction(Motion.CLEAR_A_TRIGGER_FROM_NPC, 30301122));
            tabatha_inspectsClick.AddAction(new ScriptAction(Motion.ADD_A_REACTION_TO_A_TRIGGER_FIRING, 30301122 , tabatha_reaction));   
            tabatha_inspectsClick.AddAction(new ScriptAction(Motion.IDLE));

            addInCharacter.AddReactionToEvent(3030116, tabatha_inspectsClick);
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevelIndex, Job.NPC, addInCharacter));
            

            tempActions = new List<ScriptAction>();
            // The dog starts hidden at x=768. Before 3030116, a click on the decal at x=768 only
            // makes it bark. After 3030116, the rebound reaction waits 4 seconds and reappears. It
            // walks to the grass at x=320, plays the peeing animation for 5 seconds and publishes
            // 3030106, then returns and fades out.
            addInCharacter = new NPC(theCity.setOfLevels[theLevelIndex], new Vector2(768, Level.GROUNDLEVEL), "Dog", 150f, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Sir Admiral Tiggiwinks";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.DISAPPEAR));

            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 50)));
            GameScript  dog_reaction = new GameScript();
            dog_reaction.AddAction(new ScriptAction(Motion.CLEAR_A_TRIGGER_FROM_NPC, 30301122));
            dog_reaction.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 4)));
            dog_reaction.AddAction(new ScriptAction(Motion.REAPPEAR));
            dog_reaction.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(320, Level.GROUNDLEVEL)));
            dog_reaction.AddAction(new ScriptAction(Motion.PLAY_CUSTOM_ANIMATION, CurrentSpoilerAction.dog_peeing));
            dog_reaction.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 5)));
            dog_reaction.AddAction(new ScriptAction(Motion.PUBLISH_TRIGGER, 3030106));
            dog_reaction.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(768, Level.GROUNDLEVEL)));
            dog_reaction.AddAction(new ScriptAction(Motion.IDLE));
            dog_reaction.AddAction(new ScriptAction(Motion.FADE_OUT));
            GameScript  sirAdmiral_doorDecalReaction = new GameScript();
            sirAdmiral_doorDecalReaction.AddAction(new ScriptAction(Motion.CLEAR_A_TRIGGER_FROM_NPC, 30301122));
            sirAdmiral_doorDecalReaction.AddAction(new ScriptAction(Motion.ADD_A_REACTION_TO_A_TRIGGER_FIRING, 30301122, dog_reaction));
            sirAdmiral_doorDecalReaction.AddAction(new ScriptAction(Motion.IDLE));
            GameScript  sirAdmiral_doorDecalReaction2 = new GameScript();
            theCity.setOfLevels[theLevelIndex].LoadThisSound("DogBark");
            sirAdmiral_doorDecalReaction2.AddAction(new ScriptAction(Motion.PLAY_SOUND, "DogBark"));
            sirAdmiral_doorDecalReaction2.AddAction(new ScriptAction(Motion.IDLE));

            // The bark is registered directly at build time. The 3030116 reaction later replaces
            // it at run time with CLEAR_A_TRIGGER_FROM_NPC followed by
            // ADD_A_REACTION_TO_A_TRIGGER_FIRING.
            addInCharacter.AddReactionToEvent(30301122, sirAdmiral_doorDecalReaction2);
            addInCharacter.AddReactionToEvent(3030116, sirAdmiral_doorDecalReaction);     
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevelIndex, Job.NPC, addInCharacter));

            // The decal at x=448 raises 3030107. The rider and the motorcycle both react to it,
            // and the motorcycle's deploy reaction clears it again.
            addInObstacle = new Obstacle(theCity.setOfLevels[theLevelIndex], new Vector2(448, Level.GROUNDLEVEL), "doordecal");
            addInObstacle.setEventClickTrigger(3030107);
            theScript.AddTodo(new Todo(new TimeSpan(0, 0, 0), theLevelIndex, Job.OBSTACLE, addInObstacle));

            // The SecureTrashcan at x=640 holds an aBomb collectible from the start. The
            // motorcycle later runs to the same x=640 and launches the object from the struck
            // obstacle.
            Collectible bombingCollectible = new Collectible(theCity.setOfLevels[theLevelIndex], new Vector2(640, Level.GROUNDLEVEL), TypeOfObject.aBomb);
            addInObstacle = new Obstacle(theCity.setOfLevels[theLevelIndex], new Vector2(640, Level.GROUNDLEVEL), "SecureTrashcan");
            addInObstacle.setObjectHolding(bombingCollectible);
            theScript.AddTodo(new Todo(new TimeSpan(0, 0, 0), theLevelIndex, Job.OBSTACLE, addInObstacle));

            tempActions = new List<ScriptAction>();
            // The rider starts hidden at x=448. On 3030107 it reappears, walks to x=320, passes
            // behind buildings back to x=448 and disappears. While hidden it moves to x=384 and is
            // put back on the platform layer, ready for the next reactions.
            addInCharacter = new NPC(theCity.setOfLevels[theLevelIndex], new Vector2(448, Level.GROUNDLEVEL), "MonsterA", 150f, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Dirk Morrison";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.DISAPPEAR));

            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 50)));
            GameScript  dirk_doorDecalReaction = new GameScript();
            dirk_doorDecalReaction.AddAction(new ScriptAction(Motion.CLEAR_A_TRIGGER_FROM_NPC, 3030107));
            dirk_doorDecalReaction.AddAction(new ScriptAction(Motion.REAPPEAR));
            dirk_doorDecalReaction.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(320, Level.GROUNDLEVEL)));
            dirk_doorDecalReaction.AddAction(new ScriptAction(Motion.CHANGE_PLACE_ON_STAGE, StageLocation.BEHIND_BUILDINGS));
            dirk_doorDecalReaction.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(448, Level.GROUNDLEVEL)));
            dirk_doorDecalReaction.AddAction(new ScriptAction(Motion.DISAPPEAR));
            dirk_doorDecalReaction.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(384, Level.GROUNDLEVEL)));
            dirk_doorDecalReaction.AddAction(new ScriptAction(Motion.CHANGE_PLACE_ON_STAGE, StageLocation.ONPLATFORM));
            dirk_doorDecalReaction.AddAction(new ScriptAction(Motion.IDLE));
            dirk_doorDecalReaction.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 5)));
            dirk_doorDecalReaction.AddAction(new ScriptAction(Motion.IDLE));

            addInCharacter.AddReactionToEvent(3030107, dirk_doorDecalReaction);

            // Runs on 30301074, which the motorcycle publishes after arriving at x=384. The rider
            // reappears behind vehicles and shows the NO_GAS chat for 3 seconds. It then walks to
            // x=448, stops talking and fades out.
            GameScript gasCanReaction = new GameScript();
            gasCanReaction.AddAction(new ScriptAction(Motion.IDLE));
            gasCanReaction.AddAction(new ScriptAction(Motion.CHANGE_PLACE_ON_STAGE, StageLocation.BEHIND_VEHICLES));
            gasCanReaction.AddAction(new ScriptAction(Motion.REAPPEAR));
            gasCanReaction.AddAction(new ScriptAction(Motion.SHOW_CUSTOM_CHAT, CUSTOM_CHAT.NO_GAS));            
            gasCanReaction.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0,0,3)));
            gasCanReaction.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(448, Level.GROUNDLEVEL)));
            gasCanReaction.AddAction(new ScriptAction(Motion.IDLE));
            gasCanReaction.AddAction(new ScriptAction(Motion.STOPTALKING));
            gasCanReaction.AddAction(new ScriptAction(Motion.FADE_OUT));

            addInCharacter.AddReactionToEvent(30301074, gasCanReaction);

            // Runs on 30301072, the number the motorcycle's specific-object trigger fires. The
            // rider walks from x=512 onto the platform at x=448, publishes 30301073 to start the
            // motorcycle's deploy run, and disappears.
            GameScript informDirkOfClear = new GameScript();
            informDirkOfClear.AddAction(new ScriptAction(Motion.CHANGE_PLACE_ON_STAGE, StageLocation.BEHIND_VEHICLES));
            informDirkOfClear.AddAction(new ScriptAction(Motion.REAPPEAR));
            informDirkOfClear.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(512, Level.GROUNDLEVEL)));
            informDirkOfClear.AddAction(new ScriptAction(Motion.CHANGE_PLACE_ON_STAGE, StageLocation.ONPLATFORM));
            informDirkOfClear.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(448, Level.GROUNDLEVEL)));            
            informDirkOfClear.AddAction(new ScriptAction(Motion.PUBLISH_TRIGGER, 30301073));
            informDirkOfClear.AddAction(new ScriptAction(Motion.DISAPPEAR));

            addInCharacter.AddReactionToEvent(30301072, informDirkOfClear);
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevelIndex, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            // The motorcycle sits behind buildings at x=448 with shouldIshowObject set false. On
            // 3030107 it loops its engine sound and runs off to x=-256. It then switches to the
            // VEHICLE_ONPLATFORM layer, runs back to x=384, stops the loop with the stop sound and
            // publishes 30301074 two seconds later.
            addInVehicle = new Vehicle(theCity.setOfLevels[theLevelIndex], new Vector2(448, Level.GROUNDLEVEL), "AMotorCycle", false, 200f, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInVehicle.Name = "G4000 Rocket XT";
            addInVehicle.shouldIshowObject = false;
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.CHANGE_PLACE_ON_STAGE, StageLocation.BEHIND_BUILDINGS));
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 6)));
            GameScript  atComputerReaction = new GameScript();
            atComputerReaction.AddAction(new ScriptAction(Motion.CLEAR_A_TRIGGER_FROM_NPC, 3030107));
            // Armed as the first step after clearing 3030107. It watches for the object with
            // serial "30301072", which is the gas the mower owner holds, and fires trigger
            // 30301072, the same number the rider reacts to.
            atComputerReaction.AddAction(new ScriptAction(Motion.ADD_A_TRIGGER_TO_FIRE_BY_A_SPECIFIC_OBJECT, "30301072", 30301072));
            atComputerReaction.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 1)));
            theCity.setOfLevels[theLevelIndex].LoadThisSound("MotorCycleLoop");
            theCity.setOfLevels[theLevelIndex].LoadThisSound("MotorCycleStop");
            atComputerReaction.AddAction(new ScriptAction(Motion.PLAY_SOUND_LOOP, "MotorCycleLoop"));
            atComputerReaction.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(-256, Level.GROUNDLEVEL), 400f));
            atComputerReaction.AddAction(new ScriptAction(Motion.CHANGE_PLACE_ON_STAGE, StageLocation.VEHICLE_ONPLATFORM));
            atComputerReaction.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(384, Level.GROUNDLEVEL), 400f));
            atComputerReaction.AddAction(new ScriptAction(Motion.STOP_SOUND_LOOP, "MotorCycleLoop","MotorCycleStop"));
            atComputerReaction.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 2)));
            atComputerReaction.AddAction(new ScriptAction(Motion.PUBLISH_TRIGGER, 30301074));
            atComputerReaction.AddAction(new ScriptAction(Motion.IDLE));
            atComputerReaction.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 10)));
        
            addInVehicle.AddReactionToEvent(3030107, atComputerReaction);

            // Runs on 30301073. The motorcycle clears 3030107, opens, loops its engine, removes
            // its item and runs to x=640, where the SecureTrashcan holds the bomb. It launches the
            // object from that struck obstacle, toggles it, drives off to x=1600 and stops the
            // loop.
            GameScript vehicle_deploying_collectible = new GameScript();
            vehicle_deploying_collectible.AddAction(new ScriptAction(Motion.CLEAR_A_TRIGGER_FROM_NPC, 3030107));
            vehicle_deploying_collectible.AddAction(new ScriptAction(Motion.VEHICLE_OPEN));
            theCity.setOfLevels[theLevelIndex].LoadThisSound("MotorCycleLoop");
            vehicle_deploying_collectible.AddAction(new ScriptAction(Motion.PLAY_SOUND_LOOP, "MotorCycleLoop"));
            vehicle_deploying_collectible.AddAction(new ScriptAction(Motion.REMOVE_ITEM));
            vehicle_deploying_collectible.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(640, Level.GROUNDLEVEL), 400f));
            vehicle_deploying_collectible.AddAction(new ScriptAction(Motion.LAUNCH_OBJECT_FROM_STRUCK_OBSTACLE));

            vehicle_deploying_collectible.AddAction(new ScriptAction(Motion.TOGGLE_OBJECT));
            vehicle_deploying_collectible.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(1600, Level.GROUNDLEVEL), 400f));
            vehicle_deploying_collectible.AddAction(new ScriptAction(Motion.STOP_SOUND_LOOP, "MotorCycleLoop", "MotorCycleStop"));
            addInVehicle.AddReactionToEvent(30301073, vehicle_deploying_collectible);

            theScript.AddTodo(new Todo(addInVehicle.startTime, theLevelIndex, Job.NPC, addInVehicle));

            // The decal at x=128 raises 3030103. The gas is created here with serial "30301072",
            // the string the motorcycle's specific-object trigger looks for.
            addInObstacle = new Obstacle(theCity.setOfLevels[theLevelIndex], new Vector2(128, Level.GROUNDLEVEL), "doordecal");
            addInObstacle.setEventClickTrigger(3030103);
            theScript.AddTodo(new Todo(new TimeSpan(0, 0, 0), theLevelIndex, Job.OBSTACLE, addInObstacle));
            Collectible gas = new Collectible(theCity.setOfLevels[theLevelIndex], Vector2.Zero, TypeOfObject.gas);
            gas.SerialNumber = "30301072";
            tempActions = new List<ScriptAction>();
            // The mower owner starts hidden at x=128. Before the dog publishes 3030106, a click on
            // the decal at x=128 brings it out to x=320 with the "Perfect" tooltip for 3 seconds,
            // after which it fades out.
            addInCharacter = new NPC(theCity.setOfLevels[theLevelIndex], new Vector2(128, Level.GROUNDLEVEL), "MonsterA", 150f, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Frank Primrose";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.DISAPPEAR));

            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 50)));
            addInToolTip = new ToolTip(new TimeSpan(0, 0, 10), "Yard Status: Perfect.", TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.CLICKED, theCity.setOfLevels[theLevelIndex], addInCharacter.Name, "", TOOLTIP_DIRECTION.RIGHT_UP);

            GameScript  frank_DoorDecalReaction = new GameScript();
            frank_DoorDecalReaction.AddAction(new ScriptAction(Motion.CLEAR_A_TRIGGER_FROM_NPC, 3030103));
            frank_DoorDecalReaction.AddAction(new ScriptAction(Motion.REAPPEAR));
            frank_DoorDecalReaction.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(320, Level.GROUNDLEVEL)));
            frank_DoorDecalReaction.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, addInToolTip));
            frank_DoorDecalReaction.AddAction(new ScriptAction(Motion.IDLE));
            frank_DoorDecalReaction.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 3)));
            frank_DoorDecalReaction.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(128, Level.GROUNDLEVEL)));
            frank_DoorDecalReaction.AddAction(new ScriptAction(Motion.IDLE));
            frank_DoorDecalReaction.AddAction(new ScriptAction(Motion.TOOLTIP_CLEAR));
            frank_DoorDecalReaction.AddAction(new ScriptAction(Motion.FADE_OUT));
            addInCharacter.AddReactionToEvent(3030103, frank_DoorDecalReaction);
            ToolTip addInToolTipDeficient = new ToolTip(new TimeSpan(0, 0, 10), "Yard Status: Deficient.", TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.CLICKED, theCity.setOfLevels[theLevelIndex], addInCharacter.Name, "", TOOLTIP_DIRECTION.RIGHT_UP);
            // Runs on a decal click after 3030106. The owner shows the "Deficient" tooltip,
            // fetches and pushes a lawn mower, and takes the gas. Mowing from x=256 toward 384
            // publishes 3030105, which shrinks the grass, and the owner then returns to x=128 and
            // shuts the mower down.
            GameScript  frank_completedRuleReaction = new GameScript();
            frank_completedRuleReaction.AddAction(new ScriptAction(Motion.TOOLTIP_CLEAR));
            frank_completedRuleReaction.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, addInToolTipDeficient));
            frank_completedRuleReaction.AddAction(new ScriptAction(Motion.CLEAR_A_TRIGGER_FROM_NPC, 3030103));
            frank_completedRuleReaction.AddAction(new ScriptAction(Motion.REAPPEAR));
            frank_completedRuleReaction.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(256, Level.GROUNDLEVEL)));
            frank_completedRuleReaction.AddAction(new ScriptAction(Motion.CHANGE_PLACE_ON_STAGE, StageLocation.BEHIND_BUILDINGS));
            frank_completedRuleReaction.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(128, Level.GROUNDLEVEL)));
            frank_completedRuleReaction.AddAction(new ScriptAction(Motion.SET_OBJECT_PUSHING, new Collectible(theCity.setOfLevels[theLevelIndex], Vector2.Zero, TypeOfObject.LawnMower)));
            frank_completedRuleReaction.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(256, Level.GROUNDLEVEL)));            
            frank_completedRuleReaction.AddAction(new ScriptAction(Motion.CHANGE_PLACE_ON_STAGE, StageLocation.ONPLATFORM));
            frank_completedRuleReaction.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(256, Level.GROUNDLEVEL)));
            frank_completedRuleReaction.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(128, Level.GROUNDLEVEL)));
            frank_completedRuleReaction.AddAction(new ScriptAction(Motion.SET_OBJECT_HOLDING, gas));   
            frank_completedRuleReaction.AddAction(new ScriptAction(Motion.IDLE));
            theCity.setOfLevels[theLevelIndex].LoadThisSound("waterGlug");
            frank_completedRuleReaction.AddAction(new ScriptAction(Motion.PLAY_SOUND, "waterGlug"));
            frank_completedRuleReaction.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 5)));
            frank_completedRuleReaction.AddAction(new ScriptAction(Motion.IDLE));
            // Dropping at (227, ground) puts the serial "30301072" gas into the world, where it
            // can fire the motorcycle's specific-object trigger.
            frank_completedRuleReaction.AddAction(new ScriptAction(Motion.DROP_AT,new Vector2(227, Level.GROUNDLEVEL)));
            frank_completedRuleReaction.AddAction(new ScriptAction(Motion.IDLE));
            frank_completedRuleReaction.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 1)));
            theCity.setOfLevels[theLevelIndex].LoadThisSound("MowerRunning");
            frank_completedRuleReaction.AddAction(new ScriptAction(Motion.PLAY_SOUND_LOOP, "MowerRunning"));
            frank_completedRuleReaction.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 4)));
            frank_completedRuleReaction.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(256, Level.GROUNDLEVEL)));
            frank_completedRuleReaction.AddAction(new ScriptAction(Motion.PUBLISH_TRIGGER, 3030105));
            frank_completedRuleReaction.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(384, Level.GROUNDLEVEL)));
            frank_completedRuleReaction.AddAction(new ScriptAction(Motion.IDLE));
            frank_completedRuleReaction.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 1)));
            frank_completedRuleReaction.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(128, Level.GROUNDLEVEL)));
            frank_completedRuleReaction.AddAction(new ScriptAction(Motion.STOP_SOUND_LOOP, "MowerRunning", "MowerShutdown"));
            frank_completedRuleReaction.AddAction(new ScriptAction(Motion.IDLE));            
            frank_completedRuleReaction.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 1)));

            frank_completedRuleReaction.AddAction(new ScriptAction(Motion.IDLE));
            // Registered on 3030106, the dog's trigger. It clears the default 3030103 reaction and
            // binds 3030103 to the completed-rule reaction, so the mowing run needs both the dog's
            // trigger and a later decal click.
            GameScript frank_ControlsTheMower = new GameScript();

            frank_ControlsTheMower.AddAction(new ScriptAction(Motion.CLEAR_A_TRIGGER_FROM_NPC, 3030103));
            frank_ControlsTheMower.AddAction(new ScriptAction(Motion.ADD_A_REACTION_TO_A_TRIGGER_FIRING, 3030103,frank_completedRuleReaction));   
            frank_ControlsTheMower.AddAction(new ScriptAction(Motion.IDLE));
            frank_ControlsTheMower.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 50)));
            addInCharacter.AddReactionToEvent(3030106, frank_ControlsTheMower);
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevelIndex, Job.NPC, addInCharacter));

            // The level 3 exit NPC stands at x=1024 on the ground row. Its 999001 tile events open
            // column 19, not 17, on the two rows above ground.
            GameScript seniorCitizensReactionToRunner1_3 = new GameScript();
            addInCharacter = new NPC(theCity.setOfLevels[theLevelIndex], new Vector2(1024, Level.GROUNDLEVEL - 25), "Ghost", 150f, new GameScript(new List<ScriptAction>()), new TimeSpan(0, 0, 0));
            addInCharacter.Name = characterName;
            addInToolTip = new ToolTip(new TimeSpan(0, 0, 5), "Testing", TOOLTIPTYPE.EXIT_HERE_RIGHT, TOOLTIPTRIGGER.IMMEDIATE, theCity.setOfLevels[theLevelIndex], addInCharacter.Name, "ExitTooltip", TOOLTIP_DIRECTION.DEFAULT);
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 3, 0)));
            seniorCitizensReactionToRunner1_3.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, addInToolTip));


            addInCharacter.AddReactionToEvent(999001, seniorCitizensReactionToRunner1_3);
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevelIndex, Job.NPC, addInCharacter));
            theScript.AddEvent(999001, ref theCity.setOfLevels, theLevelIndex, new Todo(new TimeSpan(0, 0, 0), theLevelIndex, Job.TILE_MODIFICATION, ObstacleEventReactions.OPEN, new Vector2(19, Level.GROUNDLEVEL / Constants.TILESIZE - 1)));
            theScript.AddEvent(999001, ref theCity.setOfLevels, theLevelIndex, new Todo(new TimeSpan(0, 0, 0), theLevelIndex, Job.TILE_MODIFICATION, ObstacleEventReactions.OPEN, new Vector2(19, Level.GROUNDLEVEL / Constants.TILESIZE - 2)));

            // LEVEL 4
            theLevelIndex = 4;
            // Level 4 has only its checkpoint NPC and the door below.
            tempActions = new List<ScriptAction>();
            addInCharacter = new NPC(theCity.setOfLevels[theLevelIndex], new Vector2(64, Level.SUBWAYLEVEL - 48), "Ghost", 150f, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.SET_A_CHECKPOINT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 3, 0)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevelIndex, Job.NPC, addInCharacter));

            // A doorlink at DOOR_NUMBER_3 leads to HUBWORLD level 0, arriving at (320, subway).
            // Its tooltip is a controller tip that stays while the player is in proximity.
            addInObstacle = new Obstacle(theCity.setOfLevels[theLevelIndex], new Vector2(Level.DOOR_NUMBER_3, Level.GROUNDLEVEL), "doorlink");
            addInObstacle.DoorLinkDestination = WorldMapConfiguration.HUBWORLD;
            addInObstacle.DoorLevelDestination = 0;
            addInObstacle.DoorPositionDestination = new Vector2(320, Level.SUBWAYLEVEL);
            addInObstacle.spoilersTooltips.add(new ToolTip(new TimeSpan(0, 0, 10), "Vignelli Station", TOOLTIPTYPE.CONTROLLER_TIP, TOOLTIPTRIGGER.PROXIMITY_STAY, theCity.setOfLevels[theLevelIndex], "Vignelli Station", "", TOOLTIP_DIRECTION.DEFAULT));
            theScript.AddTodo(new Todo(new TimeSpan(0, 0, 0), theLevelIndex, Job.OBSTACLE, addInObstacle));

            // Level 5 has its checkpoint NPC and a doorlink 64 pixels left of DOOR_NUMBER_4. That
            // door leads back to CITYWORLD level 2, arriving at (320, subway).
            theLevelIndex = 5;
            tempActions = new List<ScriptAction>();
            addInCharacter = new NPC(theCity.setOfLevels[theLevelIndex], new Vector2(64, Level.SUBWAYLEVEL - 48), "Ghost", 150f, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.SET_A_CHECKPOINT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 3, 0)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevelIndex, Job.NPC, addInCharacter));
            addInObstacle = new Obstacle(theCity.setOfLevels[theLevelIndex], new Vector2(Level.DOOR_NUMBER_4 - 64, Level.SUBWAYLEVEL), "doorlink");
            addInObstacle.DoorLinkDestination = WorldMapConfiguration.CITYWORLD;
            addInObstacle.DoorLevelDestination = 2;
            addInObstacle.DoorPositionDestination = new Vector2(320, Level.SUBWAYLEVEL);
            theScript.AddTodo(new Todo(new TimeSpan(0, 0, 0), theLevelIndex, Job.OBSTACLE, addInObstacle));
        }
    }
}
