/*
 * Builds the whole scripted cast of the hub world inside one constructor. For each hub level it
 * creates NPCs, one vehicle and several door obstacles, gives each an opening GameScript of
 * ScriptActions, and attaches reaction scripts keyed by integer event ids. Each actor is then
 * queued on the Schedule in theScript through AddTodo, together with its level index. The ids link
 * the actors: some arm triggers that publish an id when a world's bombs are all collected, a bomb
 * count is passed, or the player clicks or runs into them, and other actors, sometimes on other
 * levels, register reactions to that same id. The scratch fields are reassigned for every actor,
 * so each block must create its new object before configuring it.
 */
using System;
using System.Collections.Generic;
using MimeNex;
using Microsoft.Xna.Framework;

namespace PlatformerGSM
{
    //script for Hub World
    class MapSetHUBWORLDScript
    {
        //the NPC has reactions.
        //the script controls what the NPC initially does, and controls what the reaction does when an event happens
        public Schedule theScript;
        public NPC theNPC;
        public Collectible addInObject;
        /// <summary>
        /// Working slot for the one vehicle built below. Like addInObstacle and addInCharacter it
        /// is overwritten per actor, so after construction it refers only to the last object
        /// assigned.
        /// </summary>
        public Vehicle addInVehicle;
        public Obstacle addInObstacle;
        /// <summary>
        /// Holds a name only in some blocks: the first mall ghost, the last two final-world
        /// runners, and levels 7, 8 and 10. Other blocks set Name directly, so after construction
        /// this still reads Runner11, the last value written.
        /// </summary>
        public String characterName;
        /// <summary>
        /// Reused for every NPC. Each block replaces it with a new NPC before calling AddAction or
        /// AddReactionToEvent, and after the constructor returns it refers to the level 10 NPC
        /// created last.
        /// </summary>
        public NPC addInCharacter;
        public Job addInReaction;
        public NPC relayCharacter;
        public List<String> toolTipText;
        public List<String> newsText;

        public List<Todo> setOfTodos = new List<Todo>();
        /// <summary>
        /// A fresh list is assigned before most actors, so each NPC's GameScript is built from its
        /// own list rather than one shared with the previous actor. Several NPCs get new
        /// List&lt;ScriptAction&gt;() inline instead, which serves the same purpose.
        /// </summary>
        public List<ScriptAction> tempActions = new List<ScriptAction>();

        public MapSetHUBWORLDScript(ref CityMap theHub)
        {
            theScript = new Schedule(theHub.getNumLevels());

            int theLevel = 0;

            //(SUBWAYLEVEL - 48 is where the top of a floating stairway is positioned.

            //center of mall
            theLevel = 0;
            // Fresh list, so this ghost's opening script starts empty.
            tempActions = new List<ScriptAction>();
            // Empty name, read by the tooltip below when it is built.
            characterName = "";
            // Mall-centre ghost at x 429, one 48-pixel step above the subway line, with a zero
            // TimeSpan as its last argument. Its opening steps run in the order they are added:
            // play a song, print a debug line, arm a trigger, idle, then a 180-second
            // (three-minute) wait.
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(429 , Level.SUBWAYLEVEL - 48), "Ghost", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = characterName;
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.PLAY_SONG, "SongFrozen"));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.DEBUG_PRINT, "Set up messages!"));
            // Arms a trigger that publishes event 300101 once the player has collected every bomb
            // of the training world. respond300101, registered on this same NPC, is what answers
            // it. The level 2 door, the firewall figure and the level 2 news figure also register
            // for 300101.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.ADD_A_TRIGGER_TO_FIRE_BY_PLAYER_ALL_BOMBS_COLLECTED, WorldMapConfiguration.TRAININGWORLD,300101));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 180)));
            // Reaction to 300101. It clears the current tooltip, prints a debug line, then shows a
            // full-page notice sending the player to the map screen.
            GameScript respond300101 = new GameScript();
            respond300101.AddAction(new ScriptAction(Motion.TOOLTIP_CLEAR));
            respond300101.AddAction(new ScriptAction(Motion.DEBUG_PRINT,"Show that cool map message!"));
            // The ToolTip gets a ten-second TimeSpan and TOOLTIPTRIGGER.IMMEDIATE, unlike the
            // proximity-triggered tips further down. It is bound to this level and to
            // addInCharacter.Name, which is read at this moment and is the empty string set just
            // above.
            respond300101.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW,
                new ToolTip(new TimeSpan(0, 0, 10), "ATTENTION:\n" + "There are more bombs to find.\nCheck the map screen\n(Back button).",
                    TOOLTIPTYPE.FULL_PAGE,
                    TOOLTIPTRIGGER.IMMEDIATE,
                    theHub.setOfLevels[theLevel],
                    addInCharacter.Name,
                    "News/0",
                    TOOLTIP_DIRECTION.DEFAULT)));
            // Registers the reaction under the same id the trigger publishes. The two numbers must
            // match, or the notice has nothing to answer.
            addInCharacter.AddReactionToEvent(300101, respond300101);

            // respond205 undoes the notice. It clears the tooltip, runs
            // CLEAR_ALL_TRIGGERS_FROM_NPC on this ghost, and prints a debug line.
            GameScript respond205 = new GameScript();
            respond205.AddAction(new ScriptAction(Motion.TOOLTIP_CLEAR));
            respond205.AddAction(new ScriptAction(Motion.CLEAR_ALL_TRIGGERS_FROM_NPC));
            respond205.AddAction(new ScriptAction(Motion.DEBUG_PRINT, "Remove that stupid message about map!"));
            // One script object serves two ids. 205 comes from the static helper watching the city
            // world's bomb count, and 2052 from the helper watching the country world.
            addInCharacter.AddReactionToEvent(205, respond205);
            // Whichever of the two helper triggers fires, this ghost runs the same respond205.
            addInCharacter.AddReactionToEvent(2052, respond205);

            // Queues the ghost on level 0 at its startTime. Every NPC below that uses startTime is
            // queued the same way, with Job.NPC.
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC,
                addInCharacter));


            
            //STATIC HELPER
            tempActions = new List<ScriptAction>();
            // Two helpers stand at the same spot, x 365, each arming a single bomb-count trigger.
            // This one watches the city world and publishes 205; the next watches the country
            // world and publishes 2052. Neither registers a reaction of its own; the first ghost's
            // respond205 answers both ids.
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(365, Level.SUBWAYLEVEL - 48), "Ghost", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.PLAY_SONG, "SongFrozen"));
            // The ScriptAction takes only the world and the id to publish.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.ADD_A_TRIGGER_TO_FIRE_WHEN_BOMB_COUNT_IS_GREATER_THAN, WorldMapConfiguration.CITYWORLD, 205));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 180)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            // Second helper, identical to the first except for the world and the published id
            // (COUNTRYWORLD, 2052), which are paired with the second AddReactionToEvent on the
            // first ghost.
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(365, Level.SUBWAYLEVEL - 48), "Ghost", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.PLAY_SONG, "SongFrozen"));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.ADD_A_TRIGGER_TO_FIRE_WHEN_BOMB_COUNT_IS_GREATER_THAN, WorldMapConfiguration.COUNTRYWORLD, 2052));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 180)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));
            
            //BACKGROUND CHARACTERS
            tempActions = new List<ScriptAction>();
            // Background figures: each idles and is then held by FREEZE with a
            // CurrentSpoilerAction pose (idling here, running for some below). None of them arms a
            // trigger or registers a reaction.
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(576 , Level.SUBWAYLEVEL), "Child", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Runner1";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FREEZE, 0, CurrentSpoilerAction.idling));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 180)));
            // Two closing waits in a row, 180 and 600 seconds, add up to 780 seconds (13 minutes)
            // for this figure.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 600)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));


            tempActions = new List<ScriptAction>();
            // Second figure at x 601, 25 pixels right of the first, with a single 600-second
            // closing wait.
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(601, Level.SUBWAYLEVEL), "Woman", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Mother and Child";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FREEZE, 0, CurrentSpoilerAction.idling));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 600)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));


            tempActions = new List<ScriptAction>();
            // Flipped before idling, and frozen in the running pose rather than idling.
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(981, Level.SUBWAYLEVEL), "Woman", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Runner1";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FLIP));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FREEZE, 0, CurrentSpoilerAction.running));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 600)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));


            tempActions = new List<ScriptAction>();
            addInCharacter.Name = "LateMan";
            // MonsterA figure at x 950, flipped and frozen in a running pose, with 7 as FREEZE's
            // number.
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(950, Level.SUBWAYLEVEL), "MonsterA", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FLIP));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FREEZE, 7, CurrentSpoilerAction.running));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 600)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));

            //ghost monster
            tempActions = new List<ScriptAction>();
            // Ghost at x 1152 arms the hub-world all-bombs trigger, which publishes 20219, the id
            // that wakes the four guards and the van on this level. Its own reaction listens for
            // 202, which the van publishes. The chain is therefore trigger, then van, then this
            // ghost.
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(1152 , Level.SUBWAYLEVEL - 48), "Ghost", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.ADD_A_TRIGGER_TO_FIRE_BY_PLAYER_ALL_BOMBS_COLLECTED, WorldMapConfiguration.HUBWORLD, 20219));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 180)));
            GameScript sendRunners_trainingworld_0 = new GameScript();
            sendRunners_trainingworld_0.AddAction(new ScriptAction(Motion.STOP_SONG));
            sendRunners_trainingworld_0.AddAction(new ScriptAction(Motion.PLAY_SOUND,"crash"));

            // The row is the subway line divided by 48 using integer division, minus 1, 2 or 3. If
            // SUBWAYLEVEL were 432, 432 / 48 = 9, giving rows 8, 7 and 6. A value such as 440 also
            // gives 9, because the division truncates.
            sendRunners_trainingworld_0.AddAction(new ScriptAction(Motion.MODIFY_THE_LEVEL,
                new Todo(new TimeSpan(0, 0, 0),theLevel, Job.TILE_MODIFICATION, ObstacleEventReactions.OPEN,
                new Vector2(2, (Level.SUBWAYLEVEL / 48) - 1))));
            // Second cell of the stack, one row above the first.
            sendRunners_trainingworld_0.AddAction(new ScriptAction(Motion.MODIFY_THE_LEVEL,
                new Todo(new TimeSpan(0, 0, 0), theLevel, Job.TILE_MODIFICATION, ObstacleEventReactions.OPEN,
                new Vector2(2, (Level.SUBWAYLEVEL / 48) - 2))));
            // Third and highest cell.
            sendRunners_trainingworld_0.AddAction(new ScriptAction(Motion.MODIFY_THE_LEVEL,
                new Todo(new TimeSpan(0, 0, 0), theLevel, Job.TILE_MODIFICATION, ObstacleEventReactions.OPEN,
                new Vector2(2, (Level.SUBWAYLEVEL / 48) - 3))));
            // Registered for 202, not 20219, so this runs only after the van's PUBLISH_TRIGGER and
            // not straight from the bomb trigger.
            addInCharacter.AddReactionToEvent(202, sendRunners_trainingworld_0);

            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));

                
                //security guard who is carful
            tempActions = new List<ScriptAction>();
            // First of four guards near x 1315 to 1355 on the subway line. Each idles, runs
            // DISAPPEAR, and sits out a 600-second wait until 20219 arrives.
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(1315 , Level.SUBWAYLEVEL), "SecurityG", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Runner0";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.DISAPPEAR));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 600)));

            // On 20219 each guard waits, reappears, becomes aggressive, runs to its own target x
            // with 375 as RUNTO's number, idles, and waits 50 seconds. The guards differ only in
            // delay and target: this one waits 0 s and runs to 576, near the two background
            // figures at 576 and 601.
            GameScript respond_20219_0 = new GameScript();
            // A zero wait keeps the same step list as the guards that have real delays; changing
            // only this TimeSpan staggers the guard.
            respond_20219_0.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 0)));
            respond_20219_0.AddAction(new ScriptAction(Motion.REAPPEAR));
            respond_20219_0.AddAction(new ScriptAction(Motion.BECOME_AGRO));
            respond_20219_0.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(576, Level.SUBWAYLEVEL),375));
            respond_20219_0.AddAction(new ScriptAction(Motion.IDLE));
            respond_20219_0.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 50)));
            // Each guard registers its own script under the same 20219, so all four react to the
            // one event.
            addInCharacter.AddReactionToEvent(20219, respond_20219_0);
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));
            
            //security guard who is carful
            tempActions = new List<ScriptAction>();
            // Second guard, starting at x 1355, the farthest right of the four.
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(1355, Level.SUBWAYLEVEL), "SecurityG", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Runner0";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.DISAPPEAR));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 600)));

            
            // Reassigning respond_20219_0 gives this guard a separate script. Without the new, the
            // AddAction calls below would go into the object already passed to the previous
            // guard's AddReactionToEvent.
            respond_20219_0 = new GameScript();
            // One-second delay, then runs to x 611.
            respond_20219_0.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 1)));
            respond_20219_0.AddAction(new ScriptAction(Motion.REAPPEAR));
            respond_20219_0.AddAction(new ScriptAction(Motion.BECOME_AGRO));
            respond_20219_0.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(611, Level.SUBWAYLEVEL), 375));
            respond_20219_0.AddAction(new ScriptAction(Motion.IDLE));
            respond_20219_0.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 50)));
            addInCharacter.AddReactionToEvent(20219, respond_20219_0);
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            // Third guard, starting at x 1325 between the first two.
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(1325, Level.SUBWAYLEVEL), "SecurityG", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Runner0";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.DISAPPEAR));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 600)));

            
            respond_20219_0 = new GameScript();
            // TimeSpan.FromSeconds(0.75) is 750 milliseconds, placing this guard's start between
            // the 0 s and 1 s guards before it runs to x 640.
            respond_20219_0.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(0.75)));
            respond_20219_0.AddAction(new ScriptAction(Motion.REAPPEAR));
            respond_20219_0.AddAction(new ScriptAction(Motion.BECOME_AGRO));
            respond_20219_0.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(640, Level.SUBWAYLEVEL), 375));
            respond_20219_0.AddAction(new ScriptAction(Motion.IDLE));
            respond_20219_0.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 50)));
            addInCharacter.AddReactionToEvent(20219, respond_20219_0);
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            // Fourth guard at x 1344, with no delay and the farthest target, x 768.
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(1344, Level.SUBWAYLEVEL), "SecurityG", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Runner0";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.DISAPPEAR));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 600)));

            
            respond_20219_0 = new GameScript();
            respond_20219_0.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 0)));
            respond_20219_0.AddAction(new ScriptAction(Motion.REAPPEAR));
            respond_20219_0.AddAction(new ScriptAction(Motion.BECOME_AGRO));
            respond_20219_0.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(768, Level.SUBWAYLEVEL), 375));
            respond_20219_0.AddAction(new ScriptAction(Motion.IDLE));
            respond_20219_0.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 50)));
            addInCharacter.AddReactionToEvent(20219, respond_20219_0);
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));



            //train bringing it in
            tempActions = new List<ScriptAction>();
            // Vehicle starting at the negative x -155, with 200 as its number, where the NPCs use
            // 150. Its opening script is a single 1200-second (20-minute) wait, so it only acts
            // through its reaction.
            addInVehicle = new Vehicle(theHub.setOfLevels[theLevel], new Vector2(-155, Level.SUBWAYLEVEL), "AVan", false, 200, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInVehicle.Name = "Train 101";
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 1200)));
            
            // On 20219 the van first publishes 202, which the ghost at x 1152 answers by opening
            // column 2. It then runs to x 384 with 400 as RUNTO's number and waits 40 s. The
            // publish is placed ahead of RUNTO in the list.
            GameScript reactVanRespect = new GameScript();
            reactVanRespect.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 0)));
            reactVanRespect.AddAction(new ScriptAction(Motion.PUBLISH_TRIGGER, 202));
            reactVanRespect.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(384, Level.SUBWAYLEVEL), 400));
            reactVanRespect.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 40)));
            addInVehicle.AddReactionToEvent(20219, reactVanRespect);
            // Queued with Job.NPC, the same job the NPCs use, even though the object is a Vehicle.
            theScript.AddTodo(new Todo(addInVehicle.startTime, theLevel, Job.NPC, addInVehicle));
            
            //MUSEUM WORLD
            theLevel = 1;

            tempActions = new List<ScriptAction>();
            // Level 1 opens with four standing figures at x 405, 435, 591 and 621, all named
            // Ticket 2. Each idles, freezes in the idling pose and waits 600 seconds.
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(405 , Level.SUBWAYLEVEL), "MonsterA", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Ticket 2";
            addInCharacter.startTime = TimeSpan.Zero;
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FREEZE, 0, CurrentSpoilerAction.idling));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 600)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC,
                addInCharacter));

            tempActions = new List<ScriptAction>();
            // Child figure 30 pixels right of the first.
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(435 , Level.SUBWAYLEVEL), "Child", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Ticket 2";
            addInCharacter.startTime = TimeSpan.Zero;
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FREEZE, 0, CurrentSpoilerAction.idling));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 600)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC,
                addInCharacter));

            tempActions = new List<ScriptAction>();
            // Second pair starts at x 591, same script.
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(591 , Level.SUBWAYLEVEL), "MonsterA", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Ticket 2";
            addInCharacter.startTime = TimeSpan.Zero;
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FREEZE, 0, CurrentSpoilerAction.idling));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 600)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC,
                addInCharacter));

            tempActions = new List<ScriptAction>();
            // Last of the four, 30 pixels right of the one before.
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(621 , Level.SUBWAYLEVEL), "Woman", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Ticket 2";
            addInCharacter.startTime = TimeSpan.Zero;
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FREEZE, 0, CurrentSpoilerAction.idling));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 600)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC,
                addInCharacter));
            //ghost monster
            tempActions = new List<ScriptAction>();
            // Level 1 gets its own ghost arming the hub-world trigger for 20219, as levels 0 and 2
            // do. It registers no reaction itself; the four guards below answer the id.
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(1152 , Level.SUBWAYLEVEL - 48), "Ghost", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.ADD_A_TRIGGER_TO_FIRE_BY_PLAYER_ALL_BOMBS_COLLECTED,  WorldMapConfiguration.HUBWORLD, 20219));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 180)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));

            
            
            //security guard who is carful
            tempActions = new List<ScriptAction>();
            // Four hidden guards for level 1, set up like the level 0 guards (idle, DISAPPEAR,
            // 600-second wait) but all running to x -128 when 20219 arrives.
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(1315 , Level.SUBWAYLEVEL), "SecurityG", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Runner0";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.DISAPPEAR));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 600)));
            // Proximity-started NEWS tip bound to the speaker name Ghost rather than the guard's
            // own Name, with a ten-second TimeSpan. Only this first guard's reaction includes it.
            ToolTip guardTip = new ToolTip(new TimeSpan(0, 0, 10), "Terrorist!", TOOLTIPTYPE.NEWS, TOOLTIPTRIGGER.PROXIMITY_STARTED, theHub.setOfLevels[theLevel], "Ghost", "News/0",TOOLTIP_DIRECTION.DEFAULT);
            
            // The tooltip is shown before the zero wait and the reappearance, so it is the first
            // step of this guard's reaction.
            GameScript respond_20219_1 = new GameScript();
            respond_20219_1.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, guardTip));
            respond_20219_1.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 0)));
            respond_20219_1.AddAction(new ScriptAction(Motion.REAPPEAR));
            respond_20219_1.AddAction(new ScriptAction(Motion.BECOME_AGRO));
            // The target x is -128, a negative position, instead of one of the mall-centre points
            // the level 0 guards run to.
            respond_20219_1.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(-128, Level.SUBWAYLEVEL), 375));
            respond_20219_1.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 50)));
            addInCharacter.AddReactionToEvent(20219, respond_20219_1);
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));

            //security guard who is carful
            tempActions = new List<ScriptAction>();
            // Second guard at x 1443, with no tooltip and no delay.
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(1443, Level.SUBWAYLEVEL), "SecurityG", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Runner0";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.DISAPPEAR));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 600)));


            // A new GameScript, so this guard's steps stay separate from the first guard's script
            // that already holds guardTip.
            respond_20219_1 = new GameScript();
            respond_20219_1.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 0)));
            respond_20219_1.AddAction(new ScriptAction(Motion.REAPPEAR));
            respond_20219_1.AddAction(new ScriptAction(Motion.BECOME_AGRO));
            respond_20219_1.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(-128, Level.SUBWAYLEVEL), 375));
            respond_20219_1.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 50)));
            addInCharacter.AddReactionToEvent(20219, respond_20219_1);
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            // Third guard, also at x 1443. Its half-second delay keeps it from moving in step with
            // the guard at the same spot.
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(1443, Level.SUBWAYLEVEL), "SecurityG", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Runner0";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.DISAPPEAR));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 600)));

            
            respond_20219_1 = new GameScript();
            // TimeSpan.FromSeconds(0.5) is 500 milliseconds.
            respond_20219_1.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(0.5)));
            respond_20219_1.AddAction(new ScriptAction(Motion.REAPPEAR));
            respond_20219_1.AddAction(new ScriptAction(Motion.BECOME_AGRO));
            respond_20219_1.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(-128, Level.SUBWAYLEVEL), 375));
            respond_20219_1.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 50)));
            addInCharacter.AddReactionToEvent(20219, respond_20219_1);
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            // Fourth guard, starting at x 1571, with the same half-second delay.
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(1571, Level.SUBWAYLEVEL), "SecurityG", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Runner0";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.DISAPPEAR));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 600)));


            respond_20219_1 = new GameScript();
            respond_20219_1.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(0.5)));
            respond_20219_1.AddAction(new ScriptAction(Motion.REAPPEAR));
            respond_20219_1.AddAction(new ScriptAction(Motion.BECOME_AGRO));
            respond_20219_1.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(-128, Level.SUBWAYLEVEL), 375));
            respond_20219_1.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 50)));
            addInCharacter.AddReactionToEvent(20219, respond_20219_1);
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));


            //COUNTRYWORLD
            theLevel = 2;

            //ghost monster
            tempActions = new List<ScriptAction>();
            // Country-world section (level 2): a ghost at x 1152 arms the same hub-world 20219
            // trigger as the ghosts on levels 0 and 1.
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(1152 , Level.SUBWAYLEVEL - 48), "Ghost", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.ADD_A_TRIGGER_TO_FIRE_BY_PLAYER_ALL_BOMBS_COLLECTED,  WorldMapConfiguration.HUBWORLD, 20219));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 180)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));

            //security guard who is carful
            tempActions = new List<ScriptAction>();
            // Four guards repeat the level 1 pattern: x 1315, 1443, 1443 and 1571, with delays 0,
            // 0, 0.5 and 0.5 seconds, all running to x -128.
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(1315 , Level.SUBWAYLEVEL), "SecurityG", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Runner0";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.DISAPPEAR));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 600)));
            
            // guardTip gets a new ToolTip with this level and new text. The level 1 reaction
            // already holds the earlier ToolTip object, so reassigning the variable leaves that
            // one unchanged.
            guardTip = new ToolTip(new TimeSpan(0, 0, 10), "Put down the bomb!", TOOLTIPTYPE.NEWS, TOOLTIPTRIGGER.PROXIMITY_STARTED, theHub.setOfLevels[theLevel], "Ghost", "News/0",TOOLTIP_DIRECTION.DEFAULT);
            
            // Only this first guard's reaction shows the tip, as on level 1.
            GameScript respond_20219_3 = new GameScript();
            respond_20219_3.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, guardTip));
            respond_20219_3.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 0)));
            respond_20219_3.AddAction(new ScriptAction(Motion.REAPPEAR));
            respond_20219_3.AddAction(new ScriptAction(Motion.BECOME_AGRO));
            respond_20219_3.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(-128, Level.SUBWAYLEVEL), 375));
            respond_20219_3.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 50)));
            addInCharacter.AddReactionToEvent(20219, respond_20219_3);
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));

            //security guard who is carful
            tempActions = new List<ScriptAction>();
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(1443, Level.SUBWAYLEVEL), "SecurityG", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Runner0";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.DISAPPEAR));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 600)));


            // New script for the second guard, so its steps do not land in the first guard's
            // reaction.
            respond_20219_3 = new GameScript();
            respond_20219_3.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 0)));
            respond_20219_3.AddAction(new ScriptAction(Motion.REAPPEAR));
            respond_20219_3.AddAction(new ScriptAction(Motion.BECOME_AGRO));
            respond_20219_3.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(-128, Level.SUBWAYLEVEL), 375));
            respond_20219_3.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 50)));
            addInCharacter.AddReactionToEvent(20219, respond_20219_3);
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(1443, Level.SUBWAYLEVEL), "SecurityG", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Runner0";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.DISAPPEAR));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 600)));

            
            respond_20219_3 = new GameScript();
            // Half-second delay for the third guard, which shares x 1443 with the second.
            respond_20219_3.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(0.5)));
            respond_20219_3.AddAction(new ScriptAction(Motion.REAPPEAR));
            respond_20219_3.AddAction(new ScriptAction(Motion.BECOME_AGRO));
            respond_20219_3.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(-128, Level.SUBWAYLEVEL), 375));
            respond_20219_3.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 50)));
            addInCharacter.AddReactionToEvent(20219, respond_20219_3);
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(1571, Level.SUBWAYLEVEL), "SecurityG", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Runner0";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.DISAPPEAR));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 600)));


            respond_20219_3 = new GameScript();
            // Same half-second delay for the fourth guard at x 1571.
            respond_20219_3.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(0.5)));
            respond_20219_3.AddAction(new ScriptAction(Motion.REAPPEAR));
            respond_20219_3.AddAction(new ScriptAction(Motion.BECOME_AGRO));
            respond_20219_3.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(-128, Level.SUBWAYLEVEL), 375));
            respond_20219_3.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 50)));
            addInCharacter.AddReactionToEvent(20219, respond_20219_3);
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));

            //door back to the training world, switched on once its bombs are cleared
            addInObstacle = new Obstacle(theHub.setOfLevels[theLevel], new Vector2(Level.DOOR_NUMBER_2, Level.SUBWAYLEVEL), "doorlink");
            // The door leads to the training world, level 0, landing at x 192 on the subway line;
            // it stands at Level.DOOR_NUMBER_2 on this level.
            addInObstacle.DoorLinkDestination = WorldMapConfiguration.TRAININGWORLD;
            addInObstacle.DoorLevelDestination = 0;
            addInObstacle.DoorPositionDestination = new Vector2(192, Level.SUBWAYLEVEL);
            // Controller tip shown while the player stays near the door. The button label is
            // concatenated from GameplayScreen.ACTION_BUTTON into the text, and the tip has a
            // ten-second TimeSpan.
            addInObstacle.spoilersTooltips.add(new ToolTip(new TimeSpan(0, 0, 10), "Press " + GameplayScreen.ACTION_BUTTON + " to enter", TOOLTIPTYPE.CONTROLLER_TIP, TOOLTIPTRIGGER.PROXIMITY_STAY, theHub.setOfLevels[theLevel], "Koefoed Museum", "", TOOLTIP_DIRECTION.DEFAULT));
            // Listens for both 20219 and 300101, so either the hub-world or the training-world
            // all-bombs event runs TOGGLE_ON on it.
            addInObstacle.addListenerForEvent(20219, ObstacleEventReactions.TOGGLE_ON);
            addInObstacle.addListenerForEvent(300101, ObstacleEventReactions.TOGGLE_ON);
            // Queued as Job.OBSTACLE with a literal zero start, since an Obstacle is not given a
            // startTime here.
            theScript.AddTodo(new Todo(new TimeSpan(0, 0, 0), theLevel, Job.OBSTACLE, addInObstacle));

            //firewall
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(1024, Level.SUBWAYLEVEL), "Ghost", 150, new GameScript(new List<ScriptAction>()), new TimeSpan(0, 0, 0));
            // Firewall figure at x 1024 with an empty name, built with an inline empty action list
            // instead of tempActions.
            addInCharacter.Name = "";
            // Controller tip with a five-second TimeSpan, shown while the player stays near. It
            // takes addInCharacter.Name as read at this point, which is the empty string.
            ToolTip firewallTip = new ToolTip(new TimeSpan(0, 0, 5), "Firewall: engaged", TOOLTIPTYPE.CONTROLLER_TIP, TOOLTIPTRIGGER.PROXIMITY_STAY, theHub.setOfLevels[theLevel], addInCharacter.Name, "", TOOLTIP_DIRECTION.DEFAULT);
            // respondFirewall clears the tip and waits five seconds. respondFirewallAgain clears,
            // waits five seconds and shows the same tip again. Both are registered under 300101.
            GameScript respondFirewall = new GameScript();
            respondFirewall.AddAction(new ScriptAction(Motion.TOOLTIP_CLEAR));
            respondFirewall.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 5)));
            addInCharacter.AddReactionToEvent(300101, respondFirewall);
            // The opening script is only this TOOLTIP_SHOW, with no idle or closing wait as on
            // most actors.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, firewallTip));
            GameScript respondFirewallAgain = new GameScript();
            respondFirewallAgain.AddAction(new ScriptAction(Motion.TOOLTIP_CLEAR));
            respondFirewallAgain.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 5)));
            respondFirewallAgain.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, firewallTip));
            addInCharacter.AddReactionToEvent(300101, respondFirewallAgain);
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            // News figure at x 192, one 48-pixel step above the subway line. It arms two
            // training-world triggers: missing bombs publishes 30010, and all bombs collected
            // publishes 300101.
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(192, Level.SUBWAYLEVEL - 48), "News", 150, new GameScript(new List<ScriptAction>()), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "TestTrigger";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.ADD_A_TRIGGER_TO_FIRE_BY_PLAYER_MISSING_BOMBS, WorldMapConfiguration.TRAININGWORLD, 30010));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.ADD_A_TRIGGER_TO_FIRE_BY_PLAYER_ALL_BOMBS_COLLECTED, WorldMapConfiguration.TRAININGWORLD, 300101));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            // Reaction to 300101, assembled after the tooltip it shows.
            GameScript respond_1 = new GameScript();
            // Proximity-started NEWS tip with a ten-second TimeSpan, using the Name TestTrigger
            // set just above.
            ToolTip tempTip = new ToolTip(new TimeSpan(0, 0, 10),
            "The firewall is now open\n" + " because the bombs were cleared from the museum.",
                    TOOLTIPTYPE.NEWS,
                    TOOLTIPTRIGGER.PROXIMITY_STARTED,
                    theHub.setOfLevels[theLevel],
                    addInCharacter.Name,
                    "News/0",
                    TOOLTIP_DIRECTION.DEFAULT);
            // Clears the current tooltip, runs CLEAR_ALL_TRIGGERS_FROM_NPC on this figure, shows
            // the news, opens two tiles, then waits 300 seconds (five minutes).
            respond_1.AddAction(new ScriptAction(Motion.TOOLTIP_CLEAR));
            respond_1.AddAction(new ScriptAction(Motion.CLEAR_ALL_TRIGGERS_FROM_NPC));
            respond_1.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, tempTip));
            // Column 17, one row above the subway row. With SUBWAYLEVEL / 48 = 9 this is row 8,
            // and the next line opens row 7.
            respond_1.AddAction(new ScriptAction(Motion.MODIFY_THE_LEVEL, new Todo(new TimeSpan(0, 0, 0), theLevel, Job.TILE_MODIFICATION, ObstacleEventReactions.OPEN, new Vector2(17, (Level.SUBWAYLEVEL / 48) - 1))));
            respond_1.AddAction(new ScriptAction(Motion.MODIFY_THE_LEVEL, new Todo(new TimeSpan(0, 0, 0), theLevel, Job.TILE_MODIFICATION, ObstacleEventReactions.OPEN, new Vector2(17, (Level.SUBWAYLEVEL / 48) - 2))));
            respond_1.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 300)));
            // Same id as the first mall ghost's notice, so one training-world clear answers on
            // both level 0 and level 2.
            addInCharacter.AddReactionToEvent(300101, respond_1);
            // Queued with a literal zero start rather than startTime.
            theScript.AddTodo(new Todo(new TimeSpan(0, 0, 0), theLevel, Job.NPC, addInCharacter));
            
            //CITYWORLD

            theLevel = 3;
            //STATIC HELPER
            tempActions = new List<ScriptAction>();
            // City-world section (level 3): an NPC standing at GROUNDLEVEL, not on the subway line
            // like the rest, at x 1049.
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(1049 , Level.GROUNDLEVEL), "MonsterD", 150, new GameScript(new List<ScriptAction>()), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Mr. Cobalt";
            addInCharacter.startTime = new TimeSpan(0, 0, 0);
            // The bomb Collectible is built at Vector2.Zero and attached through setObjectHolding
            // before the script runs, so it is already held when HOLD_LEFT and the holding freeze
            // execute.
            addInCharacter.setObjectHolding(new Collectible(theHub.setOfLevels[theLevel], Vector2.Zero, TypeOfObject.aBomb));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.HOLD_LEFT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FREEZE, 0, CurrentSpoilerAction.holding));
            // Arms a trigger that publishes 40214 when the player clicks this NPC and is given its
            // item. This NPC and the five guards below all react to 40214.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.ADD_A_TRIGGER_TO_FIRE_BY_CLICKING_GIVING_PLAYER_STUFF, 40214));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 600)));
            // This NPC's own reaction shows a proximity NEWS tip bound to the name Ghost, idles,
            // runs FADE_OUT, and waits 50 seconds.
            GameScript response = new GameScript();
            guardTip = new ToolTip(new TimeSpan(0, 0, 10), "Terrorist!\nStop!", TOOLTIPTYPE.NEWS, TOOLTIPTRIGGER.PROXIMITY_STARTED, theHub.setOfLevels[theLevel], "Ghost", "News/0",TOOLTIP_DIRECTION.DEFAULT);
            response.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, guardTip));
            response.AddAction(new ScriptAction(Motion.IDLE));
            response.AddAction(new ScriptAction(Motion.FADE_OUT));
            response.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 50)));
            addInCharacter.AddReactionToEvent(40214, response);
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            // First guard, at GROUNDLEVEL x 1344, with only a 600-second opening wait; everything
            // it does is in its reaction.
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(1344 , Level.GROUNDLEVEL), "SecurityG", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Runner0";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 600)));
            // On 40214 this guard plays the whistle and the chase song, waits 1 s, becomes
            // aggressive, and runs to x 1187 on the subway line with 300 as RUNTO's number. After
            // a one-second pause it runs to this level's STAIR_ENTRANCE and descends. Only this
            // guard plays the sound and the song.
            response = new GameScript();
            response.AddAction(new ScriptAction(Motion.PLAY_SOUND, "whistle"));
            response.AddAction(new ScriptAction(Motion.PLAY_SONG, "SongChase"));
            response.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 1)));
            response.AddAction(new ScriptAction(Motion.BECOME_AGRO));
            response.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(1187, Level.SUBWAYLEVEL), 300));
            response.AddAction(new ScriptAction(Motion.IDLE));
            response.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 1)));
            // STAIR_ENTRANCE is read from this level's Level object while the script is built and
            // stored as the RUNTO target.
            response.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(theHub.setOfLevels[theLevel].STAIR_ENTRANCE, Level.SUBWAYLEVEL), 300));
            response.AddAction(new ScriptAction(Motion.DESCENDSTAIRS));
            response.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 50)));
            addInCharacter.AddReactionToEvent(40214, response);
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));

             
            tempActions = new List<ScriptAction>();
            // The remaining four guards stand on the subway line. Each waits only through its
            // reaction, and they differ in delay and first target.
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(1408 , Level.SUBWAYLEVEL), "SecurityG", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Runner0";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 600)));
            // Reassigned for each guard, so each AddAction below goes into a script separate from
            // the one passed for the previous guard.
            response = new GameScript();
            response.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 1)));
            response.AddAction(new ScriptAction(Motion.BECOME_AGRO));
            // After 1 s it runs to x 1187, the same point as the first guard, pauses 1 s, then
            // runs on to x -93.
            response.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(1187, Level.SUBWAYLEVEL), 300));
            response.AddAction(new ScriptAction(Motion.IDLE));
            response.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 1)));
            response.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(-93, Level.SUBWAYLEVEL), 300));
            response.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 50)));
            addInCharacter.AddReactionToEvent(40214, response);
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));

             
            tempActions = new List<ScriptAction>();
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(1472 , Level.SUBWAYLEVEL), "SecurityG", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Runner0";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 600)));
            response = new GameScript();
            response.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 1)));
            response.AddAction(new ScriptAction(Motion.BECOME_AGRO));
            // One second's delay, then x 1251 before heading on to x -93.
            response.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(1251, Level.SUBWAYLEVEL), 300));
            response.AddAction(new ScriptAction(Motion.IDLE));
            response.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 1)));
            response.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(-93, Level.SUBWAYLEVEL), 300));
            response.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 50)));
            addInCharacter.AddReactionToEvent(40214, response);
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));

             
            tempActions = new List<ScriptAction>();
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(1472 , Level.SUBWAYLEVEL), "SecurityG", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Runner0";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 600)));
            response = new GameScript();
            // TimeSpan.FromSeconds(1.5) holds this guard 1.5 seconds, between the 1 s and 2 s
            // guards, before it runs to x 1276 and then x -93.
            response.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1.5)));
            response.AddAction(new ScriptAction(Motion.BECOME_AGRO));
            response.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(1276, Level.SUBWAYLEVEL), 300));
            response.AddAction(new ScriptAction(Motion.IDLE));
            response.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 1)));
            response.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(-93, Level.SUBWAYLEVEL), 300));
            response.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 50)));
            addInCharacter.AddReactionToEvent(40214, response);
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));
             
            tempActions = new List<ScriptAction>();
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(1472 , Level.SUBWAYLEVEL), "SecurityG", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Runner0";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 600)));
            response = new GameScript();
            // Last guard: a two-second delay, then it runs to x 892 and idles there without
            // continuing to x -93.
            response.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 2)));
            response.AddAction(new ScriptAction(Motion.BECOME_AGRO));
            response.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(892, Level.SUBWAYLEVEL), 300));
            response.AddAction(new ScriptAction(Motion.IDLE));
            response.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 50)));
            addInCharacter.AddReactionToEvent(40214, response);
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            // Fourteen runners, named Runner0 through Runner13, fill the subway line. Each is only
            // frozen in a running pose with its own FREEZE number and then waits 600 seconds.
            // Names repeat across NPCs here, Runner0 also being every guard's name.
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(128 , Level.SUBWAYLEVEL), "MonsterA", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Runner0";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FREEZE, 4, CurrentSpoilerAction.running));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 600)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));
            
            tempActions = new List<ScriptAction>();
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(192 , Level.SUBWAYLEVEL), "Child", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Runner1";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FREEZE, 7, CurrentSpoilerAction.running));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 600)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));
            
            tempActions = new List<ScriptAction>();
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(142 , Level.SUBWAYLEVEL), "Woman", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Runner2";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FREEZE, 15, CurrentSpoilerAction.running));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 600)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            // Figure built with the WheelChair asset, otherwise scripted like the other runners.
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(320 , Level.SUBWAYLEVEL), "WheelChair", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Runner3";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FREEZE, 6, CurrentSpoilerAction.running));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 600)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(880 , Level.SUBWAYLEVEL), "MonsterA", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Runner4";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FREEZE, 0, CurrentSpoilerAction.running));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 600)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));
            
            tempActions = new List<ScriptAction>();
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(816 , Level.SUBWAYLEVEL), "MonsterA", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Runner5";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FREEZE, 5, CurrentSpoilerAction.running));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 600)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(727 , Level.SUBWAYLEVEL), "Dog", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Runner6";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FREEZE, 3, CurrentSpoilerAction.running));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 600)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(615 , Level.SUBWAYLEVEL), "Woman", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Runner7";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FREEZE, 5, CurrentSpoilerAction.running));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 600)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            // This runner is given a stroller Collectible at Vector2.Zero through setObjectPushing
            // before its freeze.
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(576 , Level.SUBWAYLEVEL), "Woman", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Runner8";
            addInCharacter.setObjectPushing(new Collectible(theHub.setOfLevels[theLevel], Vector2.Zero, TypeOfObject.stroller));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FREEZE, 7, CurrentSpoilerAction.running));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 600)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(448 , Level.SUBWAYLEVEL), "MonsterA", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Runner9";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FREEZE, 4, CurrentSpoilerAction.running));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 600)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(423 , Level.SUBWAYLEVEL), "MonsterA", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Runner10";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FREEZE, 18, CurrentSpoilerAction.running));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 600)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            // The last three runners, at x 1088, 1063 and 1191, are flipped before freezing.
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(1088 , Level.SUBWAYLEVEL), "MonsterA", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Runner11";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FLIP));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FREEZE, 8, CurrentSpoilerAction.running));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 600)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));
            tempActions = new List<ScriptAction>();
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(1063 , Level.SUBWAYLEVEL), "MonsterA", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Runner12";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FLIP));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FREEZE, 12, CurrentSpoilerAction.running));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 600)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(1191 , Level.SUBWAYLEVEL), "Woman", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Runner13";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FLIP));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FREEZE, 7, CurrentSpoilerAction.running));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 600)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));

            //the reply from helper in Cityworld

            tempActions = new List<ScriptAction>();
            // Bridge news figure at x 168. It arms the training-world all-bombs trigger under
            // 40110 and also answers 40113, so either event lays the first bridge segment.
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(168, Level.SUBWAYLEVEL - 48), "News", 150, new GameScript(new List<ScriptAction>()), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "TestTrigger";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.ADD_A_TRIGGER_TO_FIRE_BY_PLAYER_ALL_BOMBS_COLLECTED, WorldMapConfiguration.TRAININGWORLD, 40110));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            // respond_1 is reassigned, so this new script is separate from the level 2 news
            // reaction registered earlier under 300101.
            respond_1 = new GameScript();
            // Proximity-started NEWS tip with a ten-second TimeSpan, naming this figure's
            // TestTrigger Name.
            tempTip = new ToolTip(new TimeSpan(0, 0, 10),
            "For each area you clear,\n" + "this bridge will get closer to the big bomb.",
                    TOOLTIPTYPE.NEWS,
                    TOOLTIPTRIGGER.PROXIMITY_STARTED,
                    theHub.setOfLevels[theLevel],
                    addInCharacter.Name,
                    "News/0",
                    TOOLTIP_DIRECTION.DEFAULT);
            // Clears the current tooltip, prints a debug line, runs CLEAR_ALL_TRIGGERS_FROM_NPC,
            // and shows the bridge news before the tile edits.
            respond_1.AddAction(new ScriptAction(Motion.TOOLTIP_CLEAR));
            respond_1.AddAction(new ScriptAction(Motion.DEBUG_PRINT, "BRIDGE TOOLTIP"));
            respond_1.AddAction(new ScriptAction(Motion.CLEAR_ALL_TRIGGERS_FROM_NPC));
            respond_1.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, tempTip));
            respond_1.AddAction(new ScriptAction(Motion.MODIFY_THE_LEVEL, new Todo(new TimeSpan(0, 0, 0), theLevel, Job.TILE_MODIFICATION, ObstacleEventReactions.CREATE_BRICK, new Vector2(8, 7))));
            respond_1.AddAction(new ScriptAction(Motion.MODIFY_THE_LEVEL, new Todo(new TimeSpan(0, 0, 0), theLevel, Job.TILE_MODIFICATION, ObstacleEventReactions.CREATE_BRICK, new Vector2(9, 7))));
            respond_1.AddAction(new ScriptAction(Motion.MODIFY_THE_LEVEL, new Todo(new TimeSpan(0, 0, 0), theLevel, Job.TILE_MODIFICATION, ObstacleEventReactions.OPEN, new Vector2(8, 6))));
            respond_1.AddAction(new ScriptAction(Motion.MODIFY_THE_LEVEL, new Todo(new TimeSpan(0, 0, 0), theLevel, Job.TILE_MODIFICATION, ObstacleEventReactions.OPEN, new Vector2(8, 5))));
            respond_1.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 300)));
            addInCharacter.AddReactionToEvent(40110, respond_1);

            // respond_2 lays the same four tiles as respond_1, without showing the bridge tooltip.
            GameScript respond_2 = new GameScript();
            respond_2.AddAction(new ScriptAction(Motion.CLEAR_ALL_TRIGGERS_FROM_NPC));
            respond_2.AddAction(new ScriptAction(Motion.DEBUG_PRINT, "Don't show that tooltip about bridge"));
            respond_2.AddAction(new ScriptAction(Motion.IDLE));
            respond_2.AddAction(new ScriptAction(Motion.MODIFY_THE_LEVEL, new Todo(new TimeSpan(0, 0, 0), theLevel, Job.TILE_MODIFICATION, ObstacleEventReactions.CREATE_BRICK, new Vector2(8, 7))));
            respond_2.AddAction(new ScriptAction(Motion.MODIFY_THE_LEVEL, new Todo(new TimeSpan(0, 0, 0), theLevel, Job.TILE_MODIFICATION, ObstacleEventReactions.CREATE_BRICK, new Vector2(9, 7))));
            respond_2.AddAction(new ScriptAction(Motion.MODIFY_THE_LEVEL, new Todo(new TimeSpan(0, 0, 0), theLevel, Job.TILE_MODIFICATION, ObstacleEventReactions.OPEN, new Vector2(8, 6))));
            respond_2.AddAction(new ScriptAction(Motion.MODIFY_THE_LEVEL, new Todo(new TimeSpan(0, 0, 0), theLevel, Job.TILE_MODIFICATION, ObstacleEventReactions.OPEN, new Vector2(8, 5))));
            respond_2.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 300)));
            // 40113 is published by the next figure when the country world is cleared. Clearing
            // the country world therefore lays this first segment as well, whether or not the
            // training world has been cleared.
            addInCharacter.AddReactionToEvent(40113, respond_2);
            // Queued with a literal zero start, like the other news figures.
            theScript.AddTodo(new Todo(new TimeSpan(0, 0, 0), theLevel, Job.NPC, addInCharacter));



            tempActions = new List<ScriptAction>();
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(148, Level.SUBWAYLEVEL - 48), "News", 150, new GameScript(new List<ScriptAction>()), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "TestTrigger";
            // Second bridge figure at x 148, watching the country world and publishing 40111.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.ADD_A_TRIGGER_TO_FIRE_BY_PLAYER_ALL_BOMBS_COLLECTED, WorldMapConfiguration.COUNTRYWORLD, 40111));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            respond_1 = new GameScript();
            respond_1.AddAction(new ScriptAction(Motion.TOOLTIP_CLEAR));
            respond_1.AddAction(new ScriptAction(Motion.CLEAR_ALL_TRIGGERS_FROM_NPC));
            // It publishes 40113 before its own tile edits, so the first segment (columns 8 and 9)
            // is requested ahead of the second (columns 10 and 11).
            respond_1.AddAction(new ScriptAction(Motion.PUBLISH_TRIGGER, 40113));
            // The second segment: bricks at (10,7) and (11,7), with (10,6) and (10,5) opened.
            respond_1.AddAction(new ScriptAction(Motion.MODIFY_THE_LEVEL, new Todo(new TimeSpan(0, 0, 0), theLevel, Job.TILE_MODIFICATION, ObstacleEventReactions.CREATE_BRICK, new Vector2(10, 7))));
            respond_1.AddAction(new ScriptAction(Motion.MODIFY_THE_LEVEL, new Todo(new TimeSpan(0, 0, 0), theLevel, Job.TILE_MODIFICATION, ObstacleEventReactions.CREATE_BRICK, new Vector2(11, 7))));
            respond_1.AddAction(new ScriptAction(Motion.MODIFY_THE_LEVEL, new Todo(new TimeSpan(0, 0, 0), theLevel, Job.TILE_MODIFICATION, ObstacleEventReactions.OPEN, new Vector2(10, 6))));
            respond_1.AddAction(new ScriptAction(Motion.MODIFY_THE_LEVEL, new Todo(new TimeSpan(0, 0, 0), theLevel, Job.TILE_MODIFICATION, ObstacleEventReactions.OPEN, new Vector2(10, 5))));
            respond_1.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 300)));
            addInCharacter.AddReactionToEvent(40111, respond_1);
            theScript.AddTodo(new Todo(new TimeSpan(0, 0, 0), theLevel, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(128, Level.SUBWAYLEVEL - 48), "News", 150, new GameScript(new List<ScriptAction>()), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "TestTrigger";
            // Third bridge figure at x 128, watching the city world and publishing 40112.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.ADD_A_TRIGGER_TO_FIRE_BY_PLAYER_ALL_BOMBS_COLLECTED,  WorldMapConfiguration.CITYWORLD, 40112));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
             respond_2 = new GameScript();
            respond_2.AddAction(new ScriptAction(Motion.TOOLTIP_CLEAR));
            respond_2.AddAction(new ScriptAction(Motion.CLEAR_ALL_TRIGGERS_FROM_NPC));
            // The third segment lays bricks at columns 12 through 15 of row 7, then opens rows 6
            // and 5 at both column 12 and column 16.
            respond_2.AddAction(new ScriptAction(Motion.MODIFY_THE_LEVEL, new Todo(new TimeSpan(0, 0, 0), theLevel, Job.TILE_MODIFICATION, ObstacleEventReactions.CREATE_BRICK, new Vector2(12, 7))));
            respond_2.AddAction(new ScriptAction(Motion.MODIFY_THE_LEVEL, new Todo(new TimeSpan(0, 0, 0), theLevel, Job.TILE_MODIFICATION, ObstacleEventReactions.CREATE_BRICK, new Vector2(13, 7))));
            respond_2.AddAction(new ScriptAction(Motion.MODIFY_THE_LEVEL, new Todo(new TimeSpan(0, 0, 0), theLevel, Job.TILE_MODIFICATION, ObstacleEventReactions.CREATE_BRICK, new Vector2(14, 7))));
            respond_2.AddAction(new ScriptAction(Motion.MODIFY_THE_LEVEL, new Todo(new TimeSpan(0, 0, 0), theLevel, Job.TILE_MODIFICATION, ObstacleEventReactions.CREATE_BRICK, new Vector2(15, 7))));
            respond_2.AddAction(new ScriptAction(Motion.MODIFY_THE_LEVEL, new Todo(new TimeSpan(0, 0, 0), theLevel, Job.TILE_MODIFICATION, ObstacleEventReactions.OPEN, new Vector2(12, 6))));
            respond_2.AddAction(new ScriptAction(Motion.MODIFY_THE_LEVEL, new Todo(new TimeSpan(0, 0, 0), theLevel, Job.TILE_MODIFICATION, ObstacleEventReactions.OPEN, new Vector2(12, 5))));
            respond_2.AddAction(new ScriptAction(Motion.MODIFY_THE_LEVEL, new Todo(new TimeSpan(0, 0, 0), theLevel, Job.TILE_MODIFICATION, ObstacleEventReactions.OPEN, new Vector2(16, 6))));
            respond_2.AddAction(new ScriptAction(Motion.MODIFY_THE_LEVEL, new Todo(new TimeSpan(0, 0, 0), theLevel, Job.TILE_MODIFICATION, ObstacleEventReactions.OPEN, new Vector2(16, 5))));
            respond_2.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 300)));
            addInCharacter.AddReactionToEvent(40112, respond_2);
            // All three bridge figures sit 20 pixels apart at x 168, 148 and 128, one step above
            // the subway line.
            theScript.AddTodo(new Todo(new TimeSpan(0, 0, 0), theLevel, Job.NPC, addInCharacter));

            //FINAL WORLD
            theLevel = 4;

            tempActions = new List<ScriptAction>();
            // Final world (level 4): seven runners at x 64 to 473, all flipped and frozen in a
            // running pose, each with a 600-second closing wait and no triggers.
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(64 , Level.SUBWAYLEVEL), "MonsterA", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Runner1";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FLIP));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FREEZE, 0, CurrentSpoilerAction.running));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 600)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(113 , Level.SUBWAYLEVEL), "MonsterA", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Runner2";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FLIP));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FREEZE, 8, CurrentSpoilerAction.running));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 600)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(167 , Level.SUBWAYLEVEL), "Rat", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Runner3";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FLIP));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FREEZE, 3, CurrentSpoilerAction.running));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 600)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(231 , Level.SUBWAYLEVEL), "Woman", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Runner4";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FLIP));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FREEZE, 13, CurrentSpoilerAction.running));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 600)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));


            tempActions = new List<ScriptAction>();
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(256 , Level.SUBWAYLEVEL), "Woman", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = "Runner5";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FLIP));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FREEZE, 11, CurrentSpoilerAction.running));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 600)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));

             tempActions = new List<ScriptAction>();
            // From here on, names are passed through characterName before Name is set.
            characterName = "Runner6";
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(448 , Level.SUBWAYLEVEL), "Woman", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = characterName;
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FLIP));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FREEZE, 0, CurrentSpoilerAction.running));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 600)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));


             tempActions = new List<ScriptAction>();
            characterName = "Runner7";
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(473 , Level.SUBWAYLEVEL), "MonsterA", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = characterName;
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FLIP));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FREEZE, 13, CurrentSpoilerAction.running));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 600)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));


            //doors
            //the middle in subway from museum

            theLevel = 5;
            // Level 5 holds only a door at x 704. It leads to the country world, level 2, landing
            // at x 320 on the subway line, and carries a proximity controller tip.
            addInObstacle = new Obstacle(theHub.setOfLevels[theLevel], new Vector2(704, Level.SUBWAYLEVEL), "doorlink");
            addInObstacle.DoorLinkDestination = WorldMapConfiguration.COUNTRYWORLD;
            addInObstacle.DoorLevelDestination = 2;
            addInObstacle.DoorPositionDestination = new Vector2(320, Level.SUBWAYLEVEL);
            addInObstacle.spoilersTooltips.add(new ToolTip(new TimeSpan(0, 0, 10), "Enter Arntz Parkway", TOOLTIPTYPE.CONTROLLER_TIP, TOOLTIPTRIGGER.PROXIMITY_STAY, theHub.setOfLevels[theLevel], "Koefoed Museum", "", TOOLTIP_DIRECTION.DEFAULT));
            // Doors are queued with Job.OBSTACLE and a zero start.
            theScript.AddTodo(new Todo(new TimeSpan(0, 0, 0), theLevel, Job.OBSTACLE, addInObstacle));

            theLevel = 6;
            // Level 6 door, 64 pixels left of Level.DOOR_NUMBER_2. It leads to the city world with
            // DoorLevelDestination 2 and landing x 320.
            addInObstacle = new Obstacle(theHub.setOfLevels[theLevel], new Vector2(Level.DOOR_NUMBER_2 - 64, Level.SUBWAYLEVEL), "doorlink");
            addInObstacle.DoorLinkDestination = WorldMapConfiguration.CITYWORLD;
            addInObstacle.DoorLevelDestination = 2;
            addInObstacle.DoorPositionDestination = new Vector2(320, Level.SUBWAYLEVEL);
            addInObstacle.spoilersTooltips.add(new ToolTip(new TimeSpan(0, 0, 10), "Enter Beck Financial Center", TOOLTIPTYPE.CONTROLLER_TIP, TOOLTIPTRIGGER.PROXIMITY_STAY, theHub.setOfLevels[theLevel], "Beck Financial Center", "", TOOLTIP_DIRECTION.DEFAULT));
            theScript.AddTodo(new Todo(new TimeSpan(0, 0, 0), theLevel, Job.OBSTACLE, addInObstacle));



            theLevel = 7;
            tempActions = new List<ScriptAction>();
            characterName = "GhostStart";
            // Level 7 ghost, centred horizontally by halving pixelLevelWidth, with 200 as its
            // number where the other NPCs use 150. If the level were 1280 pixels wide it would
            // stand at x 640.
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2((theHub.setOfLevels[theLevel].pixelLevelWidth / 2) , Level.SUBWAYLEVEL), "Ghost", 200, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = characterName;
            // Waits five seconds, then shows a PLAIN_TEXT credit line immediately, with a
            // four-second TimeSpan.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 5)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, new ToolTip(new TimeSpan(0, 0, 4), "A game by Sam Porter", TOOLTIPTYPE.PLAIN_TEXT, TOOLTIPTRIGGER.IMMEDIATE, theHub.setOfLevels[theLevel], "History Museum", "", TOOLTIP_DIRECTION.DEFAULT)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));
            
            theLevel = 8;
            tempActions = new List<ScriptAction>();
            characterName = "Runner1";
            // Level 8 NPC at x 512, named through characterName.
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(512 , Level.SUBWAYLEVEL), "MonsterD", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = characterName;
             addInCharacter.Name = characterName;
            // The bomb is attached by a SET_OBJECT_HOLDING step inside the script, so it is held
            // only once the script starts, unlike the level 3 holder, which uses setObjectHolding
            // before the script.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.SET_OBJECT_HOLDING, new Collectible(theHub.setOfLevels[theLevel], Vector2.Zero, TypeOfObject.aBomb)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            // Arms a trigger that publishes 70210 when the player runs into this NPC; the reaction
            // below is registered under the same id.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.ADD_A_TRIGGER_TO_FIRE_BY_RUNNING_IN_TO, 70210));
            // On 70210 it clears the tooltip, runs CLEAR_ALL_TRIGGERS_FROM_NPC, plays the
            // fireworks song, and runs SWITCH_LEVEL_TO_LEFT with argument 0.
            GameScript respond = new GameScript();
            respond.AddAction(new ScriptAction(Motion.TOOLTIP_CLEAR));
            respond.AddAction(new ScriptAction(Motion.CLEAR_ALL_TRIGGERS_FROM_NPC));
            respond.AddAction(new ScriptAction(Motion.PLAY_SONG, "SongFireworks"));
            respond.AddAction(new ScriptAction(Motion.SWITCH_LEVEL_TO_LEFT, 0));
            addInCharacter.AddReactionToEvent(70210, respond);
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));
            

            // Level 10 ghost at x 1216, flipped and frozen in a running pose, then
            // SET_A_CHECKPOINT.
            theLevel = 10;
            tempActions = new List<ScriptAction>();
            characterName = "Runner11";
            addInCharacter = new NPC(theHub.setOfLevels[theLevel], new Vector2(1216 , Level.SUBWAYLEVEL), "Ghost", 150, new GameScript(tempActions), new TimeSpan(0, 0, 0));
            addInCharacter.Name = characterName;
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FLIP));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FREEZE, 8, CurrentSpoilerAction.running));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.SET_A_CHECKPOINT));
            // After the checkpoint: a one-second wait, the song, a two-second wait, and a
            // 600-second closing wait, 603 seconds in total.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 1)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.PLAY_SONG, "SongFluorescent"));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 2)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, new TimeSpan(0, 0, 600)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, theLevel, Job.NPC, addInCharacter));

        }

        
    }
}
