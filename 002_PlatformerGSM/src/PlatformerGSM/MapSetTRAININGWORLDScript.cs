using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using MimeNex;

namespace PlatformerGSM
{
    /// <summary>
    /// Holds only the Schedule under construction and scratch slots. All of the building happens in
    /// the constructor, which fills theScript and leaves it for the caller to read.
    /// </summary>
    class MapSetTRAININGWORLDScript
    {
        /// <summary>
        /// Named event ids for the two training beats that several characters share. Each use casts
        /// the value to int, so these values share one id space with the literal ids used below
        /// (117, 226, 980, 981, 999001 and others) and must stay distinct from them.
        /// </summary>
        public enum TRAINING_EVENTS
        { 
            /// <summary>
            /// Armed once, for the player's first reset, by the ghost at x 128 on level index 1.
            /// Ghosts on level indices 0 through 5 each attach the same clear-then-show reaction to
            /// it.
            /// </summary>
            MESSAGE_FOR_YOUR_FIRST_RESET = 1010203,
            /// <summary>
            /// Published by Linus Norton's script once he has his ticket. The ticket seller's
            /// reaction to it switches her bubble and arms click trigger 117.
            /// </summary>
            TICKETS_CAN_BE_PURCHASED = 1010214
        }

        public Schedule theScript;
        public List<Todo> setOfTodos = new List<Todo>();
        /// <summary>
        /// Scratch action list passed to some NPC constructors as their starting GameScript. Most
        /// blocks give it a new list before it is passed on.
        /// </summary>
        public List<ScriptAction> tempActions = new List<ScriptAction>();
        public NPC theNPC;

        public Collectible addInObject;
        public Vehicle addInVehicle;
        public Obstacle addInObstacle;
        /// <summary>
        /// Scratch name that lasts from block to block. It is assigned at only a few points, and
        /// later Ghost helpers copy whatever it holds at that moment into their Name and tooltip
        /// speaker.
        /// </summary>
        public string characterName;
        public Job addInReaction;
        /// <summary>
        /// The NPC currently being assembled. Each block replaces it with a new NPC, so that
        /// block's AddTodo and AddReactionToEvent calls must come before the next assignment.
        /// </summary>
        public NPC addInCharacter;
        public NPC relayCharacter;

        public List<string> toolTipText;
        public List<string> newsText;

        /// <summary>
        /// theHub.setOfLevels is indexed at 0 through 6, so the hub must already hold at least
        /// seven levels. A smaller set fails with an out-of-range index partway through
        /// construction.
        /// </summary>
        public MapSetTRAININGWORLDScript(ref CityMap theHub)
        {
            int currentLevel = 0;

            // Must come before any AddTodo or AddEvent, since every block below writes into
            // theScript.
            theScript = new Schedule(theHub.getNumLevels());
            

            #region prologue

            #region each level


            // Level index 0 holds a checkpoint ghost, a bomb-warning news ghost that also answers
            // the first-reset event, and a trivia ghost.
            currentLevel = 0;
            // Scratch tooltip reused by many blocks. Each block assigns a fresh ToolTip before
            // passing it to TOOLTIP_SHOW, so one tooltip is not shared between characters.
            ToolTip theTip;


            // Full-page text that every reaction to MESSAGE_FOR_YOUR_FIRST_RESET on level indices
            // 0 to 5 shows. The six reactions pass this one string, so editing it changes the
            // message everywhere.
            string tip = "Reliving the same day\nis a safe, calming, and natural*\nexperience.\n\n\n\n*(in extradimensial universes)";
            // Checkpoint ghost at x 1152, 48 above SUBWAYLEVEL. Every level section opens with a
            // ghost at this same spot.
            addInCharacter = new NPC(theHub.setOfLevels[currentLevel], new Vector2(1152, Level.SUBWAYLEVEL - 48), "Ghost",
                150f, new GameScript(tempActions)
                , TimeSpan.Zero);
            // SET_A_CHECKPOINT comes first, then IDLE and a three-minute WAIT. Every level's
            // checkpoint ghost uses this same three-step order.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.SET_A_CHECKPOINT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(3)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, currentLevel, Job.NPC, addInCharacter));

            ////
            tempActions = new List<ScriptAction>();
            // News ghost at x 128 that gives the level's bomb warning and later carries the
            // first-reset reaction.
            addInCharacter = new NPC(theHub.setOfLevels[currentLevel], new Vector2(128, Level.SUBWAYLEVEL - 48), "Ghost",
                150f, new GameScript(tempActions)
                , TimeSpan.Zero);
            // Unlike the checkpoint ghost, this ghost is filed before any of its actions are
            // added. The trivia ghosts below use the same order.
            theScript.AddTodo(new Todo(TimeSpan.Zero, currentLevel, Job.NPC, addInCharacter));

            // Full-page, IMMEDIATE tooltip lasting 10 seconds, with "News" as speaker and "News/0"
            // as its asset key. No click or approach is needed to trigger it.
            theTip = new ToolTip(TimeSpan.FromSeconds(10), "WARNING:\nThe bombs go off in 1 minute.", TOOLTIPTYPE.FULL_PAGE, TOOLTIPTRIGGER.IMMEDIATE, theHub.setOfLevels[currentLevel], "News", "News/0", TOOLTIP_DIRECTION.DEFAULT);
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theTip));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            // The five-minute WAIT follows IDLE, so the ghost stays idle after showing the
            // warning.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(5)));
            // Reaction run on MESSAGE_FOR_YOUR_FIRST_RESET. It clears the current tooltip and
            // every trigger this NPC holds, in that order, and then shows the shared tip
            // full-page.
            GameScript reaction1 = new GameScript();
            reaction1.AddAction(new ScriptAction(Motion.TOOLTIP_CLEAR));
            reaction1.AddAction(new ScriptAction(Motion.CLEAR_ALL_TRIGGERS_FROM_NPC));
            reaction1.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, new ToolTip(TimeSpan.FromSeconds(10), tip, TOOLTIPTYPE.FULL_PAGE, TOOLTIPTRIGGER.IMMEDIATE, theHub.setOfLevels[currentLevel], "Ghost", "News/0", TOOLTIP_DIRECTION.DEFAULT)));
            // The reaction is attached after the main script is complete. The event it listens for
            // is armed on level index 1, not here.
            addInCharacter.AddReactionToEvent((int)TRAINING_EVENTS.MESSAGE_FOR_YOUR_FIRST_RESET, reaction1);
            theScript.AddTodo(new Todo(addInCharacter.startTime, currentLevel, Job.NPC, addInCharacter));


            ////
            tempActions = new List<ScriptAction>();
            // Trivia ghost at x 640 with one click-to-read fact and no IDLE or WAIT after it.
            addInCharacter = new NPC(theHub.setOfLevels[currentLevel], new Vector2(640, Level.SUBWAYLEVEL - 48), "Ghost",
                150f, new GameScript(tempActions)
                , TimeSpan.Zero);
            theScript.AddTodo(new Todo(TimeSpan.Zero, currentLevel, Job.NPC, addInCharacter));

            // PERSONAL tooltip with a CLICKED trigger, spoken by "Did you know?". Every trivia
            // ghost in this world uses this same setup.
            theTip = new ToolTip(TimeSpan.FromSeconds(10), "The world is not perfectly round.\nIt is an oblate spheroid because\nit is flattened on the top and bottom.", TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.CLICKED, theHub.setOfLevels[currentLevel], "Did you know?", "News/0", TOOLTIP_DIRECTION.DEFAULT);
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theTip));

            //Level 2
            currentLevel = 1;

            ////
            tempActions = new List<ScriptAction>();
            // Checkpoint ghost for level index 1, the same as the one on level index 0.
            addInCharacter = new NPC(theHub.setOfLevels[currentLevel], new Vector2(1152, Level.SUBWAYLEVEL - 48), "Ghost",
                150f, new GameScript(tempActions)
                , TimeSpan.Zero);
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.SET_A_CHECKPOINT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(3)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, currentLevel, Job.NPC, addInCharacter));

            ////
            tempActions = new List<ScriptAction>();
            // Ghost at x 128 that teaches fast-forward and arms the first-reset event for the
            // whole training world.
            addInCharacter = new NPC(theHub.setOfLevels[currentLevel], new Vector2(128, Level.SUBWAYLEVEL - 48), "Ghost",
                150f, new GameScript(tempActions)
                , TimeSpan.Zero);
            theScript.AddTodo(new Todo(TimeSpan.Zero, currentLevel, Job.NPC, addInCharacter));

            // The control name is spliced in from GameplayScreen.FAST_FOWARD, so the text follows
            // that constant if it changes. It is a NEWS tooltip triggered when the player's
            // proximity starts.
            theTip = new ToolTip(TimeSpan.FromSeconds(10), "In the event of boring\ntasks or conversations,\nhold " + GameplayScreen.FAST_FOWARD + " to speed up time."
                , TOOLTIPTYPE.NEWS, TOOLTIPTRIGGER.PROXIMITY_STARTED, theHub.setOfLevels[currentLevel], "Ghost", "News/0", TOOLTIP_DIRECTION.DEFAULT);
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theTip));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));

            // Arms, for the TRAININGWORLD map, a trigger that fires MESSAGE_FOR_YOUR_FIRST_RESET
            // when the player first resets. No other script here arms that id. It sits after
            // TOOLTIP_SHOW and IDLE, so it is reached only once this ghost's script has run that
            // far.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.ADD_A_TRIGGER_TO_FIRE_BY_PLAYER_FIRST_RESET, WorldMapConfiguration.TRAININGWORLD, (int)TRAINING_EVENTS.MESSAGE_FOR_YOUR_FIRST_RESET));
            
            // After arming the trigger, the ghost waits five minutes, the same length as the news
            // ghost on level index 0.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(5)));
            // A separate reaction object with the same three steps as reaction1, so this ghost
            // also replaces its tooltip with the shared full-page tip once the event fires.
            GameScript reaction2 = new GameScript();
            reaction2.AddAction(new ScriptAction(Motion.TOOLTIP_CLEAR));
            reaction2.AddAction(new ScriptAction(Motion.CLEAR_ALL_TRIGGERS_FROM_NPC));
            reaction2.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, new ToolTip(TimeSpan.FromSeconds(10), tip, TOOLTIPTYPE.FULL_PAGE, TOOLTIPTRIGGER.IMMEDIATE, theHub.setOfLevels[currentLevel], "Ghost", "News/0", TOOLTIP_DIRECTION.DEFAULT)));
            addInCharacter.AddReactionToEvent((int)TRAINING_EVENTS.MESSAGE_FOR_YOUR_FIRST_RESET, reaction2);
            theScript.AddTodo(new Todo(addInCharacter.startTime, currentLevel, Job.NPC, addInCharacter));

            ////
            tempActions = new List<ScriptAction>();
            // Ticket seller at x 960, standing on SUBWAYLEVEL with no raised offset. Her script
            // begins empty instead of using tempActions.
            addInCharacter = new NPC(theHub.setOfLevels[currentLevel], new Vector2(960, Level.SUBWAYLEVEL), "MonsterC",
                150f, new GameScript(new List<ScriptAction>())
                , TimeSpan.Zero);
            addInCharacter.startTime = TimeSpan.Zero;

            // The bubble's text is empty. The only content-specific argument is the seventh,
            // "BackOfLine", which reaction3 later swaps for "TicketSale". The speaker is the
            // seller's own Name.
            theTip = new ToolTip(TimeSpan.FromSeconds(10), "", TOOLTIPTYPE.CUSTOM_TEXT_BUBBLE, TOOLTIPTRIGGER.CLICKED, theHub.setOfLevels[currentLevel], addInCharacter.Name, "BackOfLine", TOOLTIP_DIRECTION.DEFAULT);
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theTip));
            // Moves her draw layer behind the front scenery before the talking loop starts.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.CHANGE_PLACE_ON_STAGE, StageLocation.BEHIND_FRONTSCENERY));

            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            // A zero-length WAIT, so the first TALK_LEFT follows IDLE straight away.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(0)));
            // Three rounds of 3 s talking and 5 s silence. If the waits run back to back, talking
            // starts at 0, 8 and 16 s and stops at 3, 11 and 19 s.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TALK_LEFT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(3)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.STOPTALKING));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(5)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TALK_LEFT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(3)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.STOPTALKING));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(5)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TALK_LEFT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(3)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.STOPTALKING));
            theScript.AddTodo(new Todo(addInCharacter.startTime, currentLevel, Job.NPC, addInCharacter));

            // Reaction to TICKETS_CAN_BE_PURCHASED. It replaces the "BackOfLine" bubble with a
            // "TicketSale" one, then arms click trigger 117, then idles for 10 s.
            GameScript reaction3 = new GameScript();
            theTip = new ToolTip(TimeSpan.FromSeconds(10), "", TOOLTIPTYPE.CUSTOM_TEXT_BUBBLE, TOOLTIPTRIGGER.CLICKED, theHub.setOfLevels[currentLevel], addInCharacter.Name, "TicketSale", TOOLTIP_DIRECTION.DEFAULT);
            // TOOLTIP_CLEAR runs before TOOLTIP_SHOW, so the old "BackOfLine" bubble is removed
            // before the new one is shown.
            reaction3.AddAction(new ScriptAction(Motion.TOOLTIP_CLEAR));
            reaction3.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theTip));
            reaction3.AddAction(new ScriptAction(Motion.IDLE));
            reaction3.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
            reaction3.AddAction(new ScriptAction(Motion.STOPTALKING));
            // From here, clicking the seller fires 117. The guard at x 1088 answers 117 by
            // standing down, so he cannot be calmed before this reaction has run.
            reaction3.AddAction(new ScriptAction(Motion.ADD_A_TRIGGER_TO_FIRE_BY_CLICKING, 117));
            reaction3.AddAction(new ScriptAction(Motion.IDLE));
            reaction3.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(10)));

            // The event id arrives from Linus Norton's PUBLISH_TRIGGER, so the seller switches
            // only after the third paying customer is served.
            addInCharacter.AddReactionToEvent((int)TRAINING_EVENTS.TICKETS_CAN_BE_PURCHASED, reaction3);

            
            ////
            tempActions = new List<ScriptAction>();
            // Jim, first in the queue, starts at x 896, which serves as the counter spot where
            // each customer pays.
            addInCharacter = new NPC(theHub.setOfLevels[currentLevel], new Vector2(896, Level.SUBWAYLEVEL), "MonsterA",
                150f, new GameScript(new List<ScriptAction>())
                , TimeSpan.Zero);
            addInCharacter.startTime = TimeSpan.Zero;

            // Setting Name overrides whatever name the constructor gave this "MonsterA" sprite.
            // Tooltips that read addInCharacter.Name depend on it.
            addInCharacter.Name = "Jim";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            // Purchase cycle used by all three paying customers: talk right, hold dollars, play
            // the register sound, drop the money, then hold a ticket. After that they stop
            // talking, walk to 1024, drop the ticket and leave for 1408.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TALK_RIGHT));
            // A new Collectible is made for each hold step, so the dollars and the ticket are
            // separate objects. Both are created at Vector2.Zero on this level.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.SET_OBJECT_HOLDING, new Collectible(theHub.setOfLevels[currentLevel], Vector2.Zero, TypeOfObject.dollars)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.HOLD_RIGHT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
            // Loads the register sound into the level while the script is being built, ahead of
            // the PLAY_SOUND action that names it. Each block that plays the sound repeats this
            // load.
            theHub.setOfLevels[currentLevel].LoadThisSound("action_register");
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.PLAY_SOUND, "action_register"));
            // REMOVE_ITEM drops the dollars before the ticket is set as the held object, so the
            // NPC never holds two items.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.REMOVE_ITEM));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.SET_OBJECT_HOLDING, new Collectible(theHub.setOfLevels[currentLevel], Vector2.Zero, TypeOfObject.ticket)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.HOLD_RIGHT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.STOPTALKING));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
            // x 1024 is where every customer pauses to give up the ticket before walking on to x
            // 1408.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(1024, Level.SUBWAYLEVEL)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.REMOVE_ITEM));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(1408, Level.SUBWAYLEVEL)));
            // The long 90 s WAIT follows the exit walk, so nothing more happens once he leaves.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(90)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, currentLevel, Job.NPC, addInCharacter));

            ////
            tempActions = new List<ScriptAction>();
            // Gryta Norton, second in the queue, starts at x 768, one step behind Jim.
            addInCharacter = new NPC(theHub.setOfLevels[currentLevel], new Vector2(768, Level.SUBWAYLEVEL), "Woman",
                150f, new GameScript(new List<ScriptAction>())
                , TimeSpan.Zero);
            addInCharacter.startTime = TimeSpan.Zero;

            addInCharacter.Name = "Gryta Norton";
            // A 3-second PERSONAL tooltip shown on click, placed RIGHT_LOW.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, new ToolTip(TimeSpan.FromSeconds(3), "Doesn't eat anything orange. She read an article."
                , TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.CLICKED, theHub.setOfLevels[currentLevel], addInCharacter.Name, "", TOOLTIP_DIRECTION.RIGHT_LOW)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            // Jim's steps at the counter take 1+1+1+1+1 = 5 s before he walks off to 1024. Waiting
            // 7 s lets the counter at 896 clear before she steps up.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(7)));
            // She steps up to the counter spot Jim has just left and then runs the same purchase
            // cycle.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(896, Level.SUBWAYLEVEL)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(2)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TALK_RIGHT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.SET_OBJECT_HOLDING, new Collectible(theHub.setOfLevels[currentLevel], Vector2.Zero, TypeOfObject.dollars)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.HOLD_RIGHT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
            theHub.setOfLevels[currentLevel].LoadThisSound("action_register");
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.PLAY_SOUND, "action_register"));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.REMOVE_ITEM));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.SET_OBJECT_HOLDING, new Collectible(theHub.setOfLevels[currentLevel], Vector2.Zero, TypeOfObject.ticket)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.HOLD_RIGHT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.STOPTALKING));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(1024, Level.SUBWAYLEVEL)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.REMOVE_ITEM));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(1408, Level.SUBWAYLEVEL)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(90)));

            
            theScript.AddTodo(new Todo(addInCharacter.startTime, currentLevel, Job.NPC, addInCharacter));

            ////
            tempActions = new List<ScriptAction>();
            // Guinevere Norton starts at x 733, 35 px behind her mother at 768.
            addInCharacter = new NPC(theHub.setOfLevels[currentLevel], new Vector2(733, Level.SUBWAYLEVEL), "Child",
                150f, new GameScript(new List<ScriptAction>())
                , TimeSpan.Zero);
            addInCharacter.startTime = TimeSpan.Zero;

            addInCharacter.Name = "Guinevere Norton";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, new ToolTip(TimeSpan.FromSeconds(3), "She is 6."
                , TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.CLICKED, theHub.setOfLevels[currentLevel], addInCharacter.Name, "", TOOLTIP_DIRECTION.LEFT_UP)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(7)));
            // Moves to 861, keeping the same 35 px gap behind her mother (768 − 733 = 35 and 896 −
            // 861 = 35).
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(861, Level.SUBWAYLEVEL)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(2)));
            // A 2 s wait plus four 1 s waits gives 6 s in all. This matches Gryta's 2 s wait plus
            // four 1 s steps at the counter before she heads to 1024, so the child stays next to
            // her.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
            // 989 is 1024 − 35 and 1373 is 1408 − 35, so she keeps the 35 px offset through the
            // ticket stop and the exit.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(989, Level.SUBWAYLEVEL)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.REMOVE_ITEM));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(1373, Level.SUBWAYLEVEL)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(90)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, currentLevel, Job.NPC, addInCharacter));


            ////
            tempActions = new List<ScriptAction>();
            // Linus Norton, last in the queue, starts at x 704.
            addInCharacter = new NPC(theHub.setOfLevels[currentLevel], new Vector2(704, Level.SUBWAYLEVEL), "MonsterA",
                150f, new GameScript(new List<ScriptAction>())
                , TimeSpan.Zero);
            addInCharacter.startTime = TimeSpan.Zero;

            addInCharacter.Name = "Linus Norton";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, new ToolTip(TimeSpan.FromSeconds(3), "Tries to order in Spanish at Mexican food restaurants."
                , TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.CLICKED, theHub.setOfLevels[currentLevel], addInCharacter.Name, "", TOOLTIP_DIRECTION.LEFT_LOW)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            // Moves up in two steps: after 7 s he reaches 768, Gryta's old spot, and after another
            // 7 s he reaches the counter at 896.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(7)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(768, Level.SUBWAYLEVEL)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(7)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(896, Level.SUBWAYLEVEL)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(2)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TALK_RIGHT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.SET_OBJECT_HOLDING, new Collectible(theHub.setOfLevels[currentLevel], Vector2.Zero, TypeOfObject.dollars)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.HOLD_RIGHT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
            theHub.setOfLevels[currentLevel].LoadThisSound("action_register");
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.PLAY_SOUND, "action_register"));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.REMOVE_ITEM));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.SET_OBJECT_HOLDING, new Collectible(theHub.setOfLevels[currentLevel], Vector2.Zero, TypeOfObject.ticket)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.HOLD_RIGHT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.STOPTALKING));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(1024, Level.SUBWAYLEVEL)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
            // Published only after the last customer has his ticket and has reached 1024. This is
            // what switches the seller to "TicketSale" and arms her click trigger 117.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.PUBLISH_TRIGGER, (int)TRAINING_EVENTS.TICKETS_CAN_BE_PURCHASED));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.REMOVE_ITEM));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(1408, Level.SUBWAYLEVEL)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(90)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, currentLevel, Job.NPC, addInCharacter));

            ////
            tempActions = new List<ScriptAction>();
            // Security guard at x 1088, just past the ticket stop at 1024.
            addInCharacter = new NPC(theHub.setOfLevels[currentLevel], new Vector2(1088, Level.SUBWAYLEVEL), "SecurityG",
                150f, new GameScript(new List<ScriptAction>())
                , TimeSpan.Zero);
            addInCharacter.startTime = TimeSpan.Zero;
            // He starts non-agro and turns agro as his first scripted step, so he is hostile from
            // the moment his script begins.
            addInCharacter.agro = false;
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.BECOME_AGRO));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(90)));

            // Reaction to click trigger 117, which exists only after the seller's TicketSale
            // reaction. It plays the register sound and stands him down.
            GameScript reaction5 = new GameScript();
            reaction5.AddAction(new ScriptAction(Motion.IDLE));
            // Loads the sound for this reaction too, in the same way each customer block loads it
            // before queuing PLAY_SOUND.
            theHub.setOfLevels[currentLevel].LoadThisSound("action_register");
            reaction5.AddAction(new ScriptAction(Motion.PLAY_SOUND, "action_register"));
            reaction5.AddAction(new ScriptAction(Motion.STOP_BEING_AGRO));
            reaction5.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(90)));
            // The literal 117 must match the id in the seller's ADD_A_TRIGGER_TO_FIRE_BY_CLICKING,
            // or buying a ticket no longer calms him.
            addInCharacter.AddReactionToEvent(117, reaction5);
            theScript.AddTodo(new Todo(addInCharacter.startTime, currentLevel, Job.NPC, addInCharacter));

            //Level 3
            currentLevel = 2;
            ////
            tempActions = new List<ScriptAction>();
            // Checkpoint ghost for level index 2.
            addInCharacter = new NPC(theHub.setOfLevels[currentLevel], new Vector2(1152, Level.SUBWAYLEVEL - 48), "Ghost",
                150f, new GameScript(tempActions)
                , TimeSpan.Zero);
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.SET_A_CHECKPOINT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(3)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, currentLevel, Job.NPC, addInCharacter));

            ////
            tempActions = new List<ScriptAction>();
            // First of three trivia ghosts on this level, at x 576, 704 and 1024. Each has one
            // clicked fact and its own tooltip direction.
            addInCharacter = new NPC(theHub.setOfLevels[currentLevel], new Vector2(576, Level.SUBWAYLEVEL - 48), "Ghost",
                150f, new GameScript(tempActions)
                , TimeSpan.Zero);
            theScript.AddTodo(new Todo(TimeSpan.Zero, currentLevel, Job.NPC, addInCharacter));

            // The "\n" breaks set the tooltip's line layout. This one opens LEFT_UP.
            theTip = new ToolTip(TimeSpan.FromSeconds(10), "Early humans built simple structures\nmade out of mud and sticks."
                , TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.CLICKED, theHub.setOfLevels[currentLevel], "Did you know?", "News/0", TOOLTIP_DIRECTION.LEFT_UP);
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theTip));

            ////
            tempActions = new List<ScriptAction>();
            addInCharacter = new NPC(theHub.setOfLevels[currentLevel], new Vector2(704, Level.SUBWAYLEVEL - 48), "Ghost",
                150f, new GameScript(tempActions)
                , TimeSpan.Zero);
            theScript.AddTodo(new Todo(TimeSpan.Zero, currentLevel, Job.NPC, addInCharacter));

            theTip = new ToolTip(TimeSpan.FromSeconds(10), "Earthen wares such as this pot\nwere used to store grains and water."
                , TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.CLICKED, theHub.setOfLevels[currentLevel], "Did you know?", "News/0", TOOLTIP_DIRECTION.RIGHT_UP);
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theTip));

            ////
            tempActions = new List<ScriptAction>();
            addInCharacter = new NPC(theHub.setOfLevels[currentLevel], new Vector2(1024, Level.SUBWAYLEVEL - 48), "Ghost",
                150f, new GameScript(tempActions)
                , TimeSpan.Zero);
            theScript.AddTodo(new Todo(TimeSpan.Zero, currentLevel, Job.NPC, addInCharacter));

            theTip = new ToolTip(TimeSpan.FromSeconds(10), "Humans were once hunted by\npredators such as bears."
                , TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.CLICKED, theHub.setOfLevels[currentLevel], "Did you know?", "News/0", TOOLTIP_DIRECTION.RIGHT_LOW);
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theTip));

            ////
            addInCharacter = new NPC(theHub.setOfLevels[currentLevel], new Vector2(Level.DOOR_NUMBER_1, Level.SUBWAYLEVEL - 50), "Ghost",
                150f, new GameScript(new List<ScriptAction>())
                , TimeSpan.Zero);
            addInCharacter.Name = characterName;

            // NEWS tooltip shown when proximity starts, at the DOOR_NUMBER_1 ghost placed 50 above
            // the subway floor.
            theTip = new ToolTip(TimeSpan.FromSeconds(10), "Terrorists cannot be caught.\nBut, their bombs can."
                , TOOLTIPTYPE.NEWS, TOOLTIPTRIGGER.PROXIMITY_STARTED, theHub.setOfLevels[currentLevel], addInCharacter.Name, "News/0", TOOLTIP_DIRECTION.LEFT_UP);
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theTip));
            theScript.AddTodo(new Todo(addInCharacter.startTime, currentLevel, Job.NPC, addInCharacter));

            ////
            tempActions = new List<ScriptAction>();

            //
            characterName = "Black fang #234";
            // Bomber "MonsterD", who starts on GROUNDLEVEL at x 960 and carries a bomb down to the
            // subway.
            addInCharacter = new NPC(theHub.setOfLevels[currentLevel], new Vector2(960, Level.GROUNDLEVEL), "MonsterD",
               150f, new GameScript(new List<ScriptAction>())
               , TimeSpan.Zero);
            // characterName now holds "Black fang #234". The three Ghost helpers that follow copy
            // it into their Name, so their tooltips show this speaker.
            addInCharacter.Name = characterName;
            addInCharacter.startTime = TimeSpan.Zero;
            // The bomb is set as held before any movement, so he carries it from time zero.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.SET_OBJECT_HOLDING, new Collectible(theHub.setOfLevels[currentLevel], Vector2.Zero, TypeOfObject.aBomb)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));

            // Moves from GROUNDLEVEL to x 1024 on SUBWAYLEVEL before dropping the bomb there.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(1024, Level.SUBWAYLEVEL)));

            // Leaves the held bomb on the subway floor. The barricade ghost's tip asks the player
            // to clear every bomb in the room.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.DROP_RIGHT));
            
            // RUNTO takes a speed of 200f, faster than the 150f given to the NPC constructors, and
            // heads for DOOR_NUMBER_1.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(Level.DOOR_NUMBER_1, Level.SUBWAYLEVEL), 200f));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
            // FADE_OUT after a 1 s pause, then a nine-minute WAIT, so his script holds after he
            // has faded.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FADE_OUT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(9)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, currentLevel, Job.NPC, addInCharacter)); 

            //
            addInCharacter = new NPC(theHub.setOfLevels[currentLevel], new Vector2(1088, Level.SUBWAYLEVEL - 50), "Ghost",
              150f, new GameScript(new List<ScriptAction>())
              , TimeSpan.Zero);
            // Barricade ghost at x 1088, 50 above the subway floor, named from the current
            // characterName.
            addInCharacter.Name = characterName;
            // Five-second NEWS tooltip shown when proximity starts. It is attached as the first
            // action only after the first-reset reaction has been registered.
            theTip = new ToolTip(TimeSpan.FromSeconds(5), "This fire barricade will\nremain locked until you clear out\nevery bomb in the room."
                , TOOLTIPTYPE.NEWS, TOOLTIPTRIGGER.PROXIMITY_STARTED, theHub.setOfLevels[currentLevel], addInCharacter.Name, "News/0", TOOLTIP_DIRECTION.DEFAULT);
            //add reactions
            GameScript reaction6 = new GameScript();
            // Same clear, clear-triggers, show-tip order as the other first-reset reactions, so
            // this ghost's barricade tip is replaced once the event fires.
            reaction6.AddAction(new ScriptAction(Motion.TOOLTIP_CLEAR));
            reaction6.AddAction(new ScriptAction(Motion.CLEAR_ALL_TRIGGERS_FROM_NPC));
            reaction6.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, new ToolTip(TimeSpan.FromSeconds(10), tip, TOOLTIPTYPE.FULL_PAGE, TOOLTIPTRIGGER.IMMEDIATE, theHub.setOfLevels[currentLevel], "Ghost", "News/0", TOOLTIP_DIRECTION.DEFAULT)));
            addInCharacter.AddReactionToEvent((int)TRAINING_EVENTS.MESSAGE_FOR_YOUR_FIRST_RESET, reaction6);
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theTip));
            theScript.AddTodo(new Todo(addInCharacter.startTime, currentLevel, Job.NPC, addInCharacter));


            //
            addInCharacter = new NPC(theHub.setOfLevels[currentLevel], new Vector2(1088, Level.GROUNDLEVEL), "Ghost",
               150f, new GameScript(new List<ScriptAction>())
               , TimeSpan.Zero);
            addInCharacter.Name = characterName;
            // A CONTROLLER_TIP with PROXIMITY_STAY, showing the button name from
            // GameplayScreen.ACTION_BUTTON, placed at the bomber's GROUNDLEVEL start of x 1088.
            theTip = new ToolTip(TimeSpan.FromSeconds(5), "Press " + GameplayScreen.ACTION_BUTTON + " to pick through trash"
                , TOOLTIPTYPE.CONTROLLER_TIP, TOOLTIPTRIGGER.PROXIMITY_STAY, theHub.setOfLevels[currentLevel], addInCharacter.Name, "", TOOLTIP_DIRECTION.DEFAULT);
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theTip));
            theScript.AddTodo(new Todo(addInCharacter.startTime, currentLevel, Job.NPC, addInCharacter));

            //
            GameScript reaction7 = new GameScript();
            // Exit ghost at x 960, 25 above the subway floor. Level indices 3, 4 and 5 each repeat
            // it.
            addInCharacter = new NPC(theHub.setOfLevels[currentLevel], new Vector2(960, Level.SUBWAYLEVEL - 25), "Ghost",
              150f, new GameScript(new List<ScriptAction>())
              , TimeSpan.Zero);
            addInCharacter.Name = characterName;
            // Its main script is only a three-minute WAIT. Its tooltip comes solely from the
            // 999001 reaction.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(3)));

            reaction7 = new GameScript();
            // An EXIT_HERE_RIGHT tooltip with IMMEDIATE trigger and the "ExitTooltip" key. The
            // reaction shows it as soon as 999001 fires.
            theTip = new ToolTip(TimeSpan.FromSeconds(5), "Testing", TOOLTIPTYPE.EXIT_HERE_RIGHT, TOOLTIPTRIGGER.IMMEDIATE, theHub.setOfLevels[currentLevel], addInCharacter.Name, "ExitTooltip", TOOLTIP_DIRECTION.DEFAULT);

            reaction7.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theTip));
            // No script in this constructor publishes 999001. The same id drives the exit ghost
            // and the exit tiles on level indices 2 to 5.
            addInCharacter.AddReactionToEvent(999001, reaction7);
            theScript.AddTodo(new Todo(addInCharacter.startTime, currentLevel, Job.NPC, addInCharacter));
            // Opens two tiles in column 17, at rows SUBWAYLEVEL / 48 less one and less two, which
            // are the two rows directly above that row. For a floor at y 480 that would be rows 9
            // and 8.
            theScript.AddEvent(999001, ref theHub.setOfLevels, currentLevel, new Todo(TimeSpan.Zero, currentLevel, Job.TILE_MODIFICATION, ObstacleEventReactions.OPEN,
                new Vector2(17, (Level.SUBWAYLEVEL / 48) - 1)));
            theScript.AddEvent(999001, ref theHub.setOfLevels, currentLevel, new Todo(TimeSpan.Zero, currentLevel, Job.TILE_MODIFICATION, ObstacleEventReactions.OPEN,
                new Vector2(17, (Level.SUBWAYLEVEL / 48) - 2)));


            //Level 4
            currentLevel = 3;
            ////
            tempActions = new List<ScriptAction>();
            // Checkpoint ghost for level index 3, the museum level.
            addInCharacter = new NPC(theHub.setOfLevels[currentLevel], new Vector2(1152, Level.SUBWAYLEVEL - 48), "Ghost",
                150f, new GameScript(tempActions)
                , TimeSpan.Zero);
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.SET_A_CHECKPOINT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(3)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, currentLevel, Job.NPC, addInCharacter));

            //
            addInCharacter = new NPC(theHub.setOfLevels[currentLevel], new Vector2(Level.DOOR_NUMBER_1, Level.SUBWAYLEVEL - 50), "Ghost",
              150f, new GameScript(new List<ScriptAction>())
              , TimeSpan.Zero);
            // The literal "News" is set as Name here instead of copying characterName. The NEWS
            // tooltip below takes it as speaker.
            addInCharacter.Name = "News";
            addInCharacter.startTime = TimeSpan.Zero;
            theTip = new ToolTip(TimeSpan.FromSeconds(10), "Watch people\nRemember their schedule\nSo you can intercept the bombs."
                , TOOLTIPTYPE.NEWS, TOOLTIPTRIGGER.PROXIMITY_STARTED, theHub.setOfLevels[currentLevel], addInCharacter.Name, "News/0", TOOLTIP_DIRECTION.DEFAULT);
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theTip));
            //add reactions
            reaction2 = new GameScript();
            // reaction2 gets a new GameScript, so this ghost does not share the object given to
            // level index 1's ghost.
            reaction2.AddAction(new ScriptAction(Motion.TOOLTIP_CLEAR));
            reaction2.AddAction(new ScriptAction(Motion.CLEAR_ALL_TRIGGERS_FROM_NPC));
            reaction2.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, new ToolTip(TimeSpan.FromSeconds(10), tip, TOOLTIPTYPE.FULL_PAGE, TOOLTIPTRIGGER.IMMEDIATE, theHub.setOfLevels[currentLevel], "Ghost", "News/0", TOOLTIP_DIRECTION.DEFAULT)));
            addInCharacter.AddReactionToEvent((int)TRAINING_EVENTS.MESSAGE_FOR_YOUR_FIRST_RESET, reaction2);
            theScript.AddTodo(new Todo(addInCharacter.startTime, currentLevel, Job.NPC, addInCharacter));

            ////
            tempActions = new List<ScriptAction>();
            characterName = "Ticket 2";
            // Cecilia Murdoch at x 320, who idles for ten minutes after her clicked tooltip.
            addInCharacter = new NPC(theHub.setOfLevels[currentLevel], new Vector2(320, Level.SUBWAYLEVEL), "Woman",
                150f, new GameScript(tempActions)
                , TimeSpan.Zero);
            addInCharacter.Name = "Cecilia Murdoch";
            addInCharacter.startTime = TimeSpan.Zero;
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, new ToolTip(TimeSpan.FromSeconds(3), "History!", TOOLTIPTYPE.PERSONAL
                , TOOLTIPTRIGGER.CLICKED, theHub.setOfLevels[currentLevel], addInCharacter.Name, "", TOOLTIP_DIRECTION.LEFT_UP)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(10)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, currentLevel, Job.NPC, addInCharacter));

            ////
            tempActions = new List<ScriptAction>();
            characterName = "Ticket 2";
            // Katherine Murdoch at x 355, 35 px to the right of Cecilia, with the same ten-minute
            // idle.
            addInCharacter = new NPC(theHub.setOfLevels[currentLevel], new Vector2(355, Level.SUBWAYLEVEL), "Child",
                150f, new GameScript(tempActions)
                , TimeSpan.Zero);
            addInCharacter.Name = "Katherine Murdoch";
            addInCharacter.startTime = TimeSpan.Zero;
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, new ToolTip(TimeSpan.FromSeconds(3), "Keeps her hands in her pockets.", TOOLTIPTYPE.PERSONAL
                , TOOLTIPTRIGGER.CLICKED, theHub.setOfLevels[currentLevel], addInCharacter.Name, "", TOOLTIP_DIRECTION.RIGHT_UP)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(10)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, currentLevel, Job.NPC, addInCharacter));

            ////
            addInObstacle = new Obstacle(theHub.setOfLevels[currentLevel], new Vector2(192, Level.SUBWAYLEVEL), "Mummy");

            // Clicking this mummy at x 192 fires 226. The guard reacts to that id by running to
            // 320.
            addInObstacle.setEventClickTrigger(226);
            // Allows up to 10 triggers for this mummy. All four mummies get the same limit.
            addInObstacle.numTimesCanBeTriggered = 10;
            // Every mummy listens for 980 to cancel interaction and 981 to resume it. The guard's
            // reactions publish 980 before his run and 981 after his scolding, which brackets his
            // response.
            addInObstacle.addListenerForEvent(980, ObstacleEventReactions.CANCEL_INTERACTION);
            addInObstacle.addListenerForEvent(981, ObstacleEventReactions.RESUME_INTERACTION);
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.CHANGE_PLACE_ON_STAGE, StageLocation.BEHIND_FRONTSCENERY));
            theScript.AddTodo(new Todo(TimeSpan.Zero, currentLevel, Job.OBSTACLE, addInObstacle));

            ////
            addInObstacle = new Obstacle(theHub.setOfLevels[currentLevel], new Vector2(448, Level.SUBWAYLEVEL), "Mummy");

            // Mummy at x 448 fires 2210, which sends the guard to 512, 64 px to its right.
            addInObstacle.setEventClickTrigger(2210);
            addInObstacle.numTimesCanBeTriggered = 10;
            addInObstacle.addListenerForEvent(980, ObstacleEventReactions.CANCEL_INTERACTION);
            addInObstacle.addListenerForEvent(981, ObstacleEventReactions.RESUME_INTERACTION);

            addInCharacter.theScript.AddAction(new ScriptAction(Motion.CHANGE_PLACE_ON_STAGE, StageLocation.BEHIND_FRONTSCENERY));
            theScript.AddTodo(new Todo(TimeSpan.Zero, currentLevel, Job.OBSTACLE, addInObstacle));

            ////
            addInObstacle = new Obstacle(theHub.setOfLevels[currentLevel], new Vector2(768, Level.SUBWAYLEVEL), "Mummy");

            // Mummy at x 768 fires 2214, which sends the guard to 704, his own post.
            addInObstacle.setEventClickTrigger(2214);
            addInObstacle.numTimesCanBeTriggered = 10;
            addInObstacle.addListenerForEvent(980, ObstacleEventReactions.CANCEL_INTERACTION);
            addInObstacle.addListenerForEvent(981, ObstacleEventReactions.RESUME_INTERACTION);
           
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.CHANGE_PLACE_ON_STAGE, StageLocation.BEHIND_FRONTSCENERY));
            // Only this mummy, at x 768, holds a bomb.
            addInObstacle.setObjectHolding(new Collectible(theHub.setOfLevels[currentLevel], Vector2.Zero, TypeOfObject.aBomb));
            theScript.AddTodo(new Todo(TimeSpan.Zero, currentLevel, Job.OBSTACLE, addInObstacle));

            ////
            addInObstacle = new Obstacle(theHub.setOfLevels[currentLevel], new Vector2(1024, Level.SUBWAYLEVEL), "Mummy");

            // Mummy at x 1024 fires 2218, which sends the guard to 960 at the faster 250f.
            addInObstacle.setEventClickTrigger(2218);
            addInObstacle.numTimesCanBeTriggered = 10;
            addInObstacle.addListenerForEvent(980, ObstacleEventReactions.CANCEL_INTERACTION);
            addInObstacle.addListenerForEvent(981, ObstacleEventReactions.RESUME_INTERACTION);
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.CHANGE_PLACE_ON_STAGE, StageLocation.BEHIND_FRONTSCENERY));
            theScript.AddTodo(new Todo(TimeSpan.Zero, currentLevel, Job.OBSTACLE, addInObstacle));

            ////
            tempActions = new List<ScriptAction>();
            characterName = "Tony Villenueve";
            // Guard Tony Villenueve posted at x 704, between the mummies. Every reaction below
            // ends by walking him back to 704 and idling for 10 s.
            addInCharacter = new NPC(theHub.setOfLevels[currentLevel], new Vector2(704, Level.SUBWAYLEVEL), "SecurityG",
                150f, new GameScript(tempActions)
                , TimeSpan.Zero);
            addInCharacter.Name = characterName;
            theTip = new ToolTip(TimeSpan.FromSeconds(10), "Hands off the mummies, son."
                , TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.CLICKED, theHub.setOfLevels[currentLevel], addInCharacter.Name, "", TOOLTIP_DIRECTION.RIGHT_LOW);
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theTip));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));

            // Each id gets a new GameScript assigned to reaction1, so every registration holds its
            // own script. For 226 he runs to 320, which is the mummy at 192 plus 128.
            reaction1 = new GameScript();
            reaction1.AddAction(new ScriptAction(Motion.PUBLISH_TRIGGER, 980));
            reaction1.AddAction(new ScriptAction(Motion.SHOW_CUSTOM_CHAT, CUSTOM_CHAT.NO_TOUCH_MUMMY));
            reaction1.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(320, Level.SUBWAYLEVEL), 200f));
            reaction1.AddAction(new ScriptAction(Motion.IDLE));
            reaction1.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(3)));
            reaction1.AddAction(new ScriptAction(Motion.STOPTALKING));
            reaction1.AddAction(new ScriptAction(Motion.PUBLISH_TRIGGER, 981));
            reaction1.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(704, Level.SUBWAYLEVEL)));
            reaction1.AddAction(new ScriptAction(Motion.IDLE));
            reaction1.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(10)));

            // Ties the mummy at 192 (click trigger 226) to this reaction.
            addInCharacter.AddReactionToEvent(226, reaction1);

            reaction1 = new GameScript();
            reaction1.AddAction(new ScriptAction(Motion.PUBLISH_TRIGGER, 980));
            reaction1.AddAction(new ScriptAction(Motion.SHOW_CUSTOM_CHAT, CUSTOM_CHAT.NO_TOUCH_MUMMY));
            reaction1.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(512, Level.SUBWAYLEVEL), 200f));
            reaction1.AddAction(new ScriptAction(Motion.IDLE));
            reaction1.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(3)));
            reaction1.AddAction(new ScriptAction(Motion.STOPTALKING));
            reaction1.AddAction(new ScriptAction(Motion.PUBLISH_TRIGGER, 981));
            reaction1.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(704, Level.SUBWAYLEVEL)));
            reaction1.AddAction(new ScriptAction(Motion.IDLE));
            reaction1.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(10)));

            // Ties the mummy at 448 (click trigger 2210) to the run to 512.
            addInCharacter.AddReactionToEvent(2210, reaction1);

            reaction1 = new GameScript();
            reaction1.AddAction(new ScriptAction(Motion.PUBLISH_TRIGGER, 980));
            reaction1.AddAction(new ScriptAction(Motion.SHOW_CUSTOM_CHAT, CUSTOM_CHAT.NO_TOUCH_MUMMY));
            reaction1.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(704, Level.SUBWAYLEVEL), 200f));
            reaction1.AddAction(new ScriptAction(Motion.IDLE));
            reaction1.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(3)));
            reaction1.AddAction(new ScriptAction(Motion.STOPTALKING));
            reaction1.AddAction(new ScriptAction(Motion.PUBLISH_TRIGGER, 981));
            reaction1.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(704, Level.SUBWAYLEVEL)));
            reaction1.AddAction(new ScriptAction(Motion.IDLE));
            reaction1.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(10)));

            // Ties the mummy at 768 (click trigger 2214) to the run to 704, so he returns to where
            // he started.
            addInCharacter.AddReactionToEvent(2214, reaction1);

            reaction1 = new GameScript();
            reaction1.AddAction(new ScriptAction(Motion.PUBLISH_TRIGGER, 980));
            reaction1.AddAction(new ScriptAction(Motion.SHOW_CUSTOM_CHAT, CUSTOM_CHAT.NO_TOUCH_MUMMY));
            // This is the only mummy run at 250f. The three runs above use 200f.
            reaction1.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(960, Level.SUBWAYLEVEL), 250f));
            reaction1.AddAction(new ScriptAction(Motion.IDLE));
            reaction1.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(3)));
            reaction1.AddAction(new ScriptAction(Motion.STOPTALKING));
            reaction1.AddAction(new ScriptAction(Motion.PUBLISH_TRIGGER, 981));
            reaction1.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(704, Level.SUBWAYLEVEL)));
            reaction1.AddAction(new ScriptAction(Motion.IDLE));
            reaction1.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(10)));

            // Ties the mummy at 1024 (click trigger 2218) to the run to 960.
            addInCharacter.AddReactionToEvent(2218, reaction1);

            // Reaction to 2222, published by Jordan Stephens. PREVENT_INTERRUPTION and
            // ALLOW_INTERRUPTION wrap the run and the 5 s scold, with STOPTALKING ending it before
            // interruption is allowed again.
            reaction1 = new GameScript();
            reaction1.AddAction(new ScriptAction(Motion.PUBLISH_TRIGGER, 981));
            reaction1.AddAction(new ScriptAction(Motion.SHOW_CUSTOM_CHAT, CUSTOM_CHAT.NO_TOUCH_MUMMY));
            reaction1.AddAction(new ScriptAction(Motion.PREVENT_INTERRUPTION));
            reaction1.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(960, Level.SUBWAYLEVEL), 250f));
            reaction1.AddAction(new ScriptAction(Motion.IDLE));
            reaction1.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(5)));
            reaction1.AddAction(new ScriptAction(Motion.STOPTALKING));
            reaction1.AddAction(new ScriptAction(Motion.ALLOW_INTERRUPTION));
            reaction1.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(704, Level.SUBWAYLEVEL)));
            reaction1.AddAction(new ScriptAction(Motion.IDLE));
            reaction1.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(10)));

            // 2222 is not a mummy's click trigger. Only Jordan's PUBLISH_TRIGGER fires it.
            addInCharacter.AddReactionToEvent(2222, reaction1);

            theScript.AddTodo(new Todo(addInCharacter.startTime, currentLevel, Job.NPC, addInCharacter));

            // Reaction to 1111, Jordan's second publish after the mummy at 192. It sends the guard
            // to 256, 64 px right of that mummy.
            reaction1 = new GameScript();
            reaction1.AddAction(new ScriptAction(Motion.PUBLISH_TRIGGER, 981));
            reaction1.AddAction(new ScriptAction(Motion.SHOW_CUSTOM_CHAT, CUSTOM_CHAT.NO_TOUCH_MUMMY));
            reaction1.AddAction(new ScriptAction(Motion.PREVENT_INTERRUPTION));
            reaction1.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(256, Level.SUBWAYLEVEL), 250f));
            reaction1.AddAction(new ScriptAction(Motion.IDLE));
            reaction1.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(5)));
            reaction1.AddAction(new ScriptAction(Motion.STOPTALKING));
            reaction1.AddAction(new ScriptAction(Motion.ALLOW_INTERRUPTION));
            reaction1.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(704, Level.SUBWAYLEVEL)));
            reaction1.AddAction(new ScriptAction(Motion.IDLE));
            reaction1.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(10)));

            addInCharacter.AddReactionToEvent(1111, reaction1);

            theScript.AddTodo(new Todo(addInCharacter.startTime, currentLevel, Job.NPC, addInCharacter));


            ////
            tempActions = new List<ScriptAction>();
            // Jordan Stephens, a child at x 384 who demonstrates touching the mummies.
            addInCharacter = new NPC(theHub.setOfLevels[currentLevel], new Vector2(384, Level.SUBWAYLEVEL), "Child",
                150f, new GameScript(tempActions)
                , TimeSpan.Zero);

            characterName = "Jordan Stephens";
            // characterName keeps "Jordan Stephens" after this block. The exit ghost here and the
            // Ghost helpers on level index 4 copy it into their Name.
            addInCharacter.Name = characterName;
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(5)));

            // Walks to the mummy at 1024, clicks it and publishes 2222. After 10 s he walks to the
            // mummy at 192, clicks it and publishes 1111. The guard's matching reactions send him
            // to 960 and then 256.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(1024, Level.SUBWAYLEVEL)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.CLICK_OBJECT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.PUBLISH_TRIGGER, 2222));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(10)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(192, Level.SUBWAYLEVEL)));

            addInCharacter.theScript.AddAction(new ScriptAction(Motion.CLICK_OBJECT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.PUBLISH_TRIGGER, 1111));
            theScript.AddTodo(new Todo(addInCharacter.startTime, currentLevel, Job.NPC, addInCharacter));

            ////
            addInCharacter = new NPC(theHub.setOfLevels[currentLevel], new Vector2(960, Level.SUBWAYLEVEL - 25), "Ghost",
              150f, new GameScript(new List<ScriptAction>())
              , TimeSpan.Zero);

            addInCharacter.Name = characterName;
            // The exit tooltip is built before the WAIT and the reaction so that reaction7 can
            // take it right away.
            theTip = new ToolTip(TimeSpan.FromSeconds(5), "Testing", TOOLTIPTYPE.EXIT_HERE_RIGHT, TOOLTIPTRIGGER.IMMEDIATE, theHub.setOfLevels[currentLevel], addInCharacter.Name, "ExitTooltip", TOOLTIP_DIRECTION.DEFAULT);
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(3)));

            reaction7 = new GameScript();
            reaction7.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theTip));
            addInCharacter.AddReactionToEvent(999001, reaction7);
            theScript.AddTodo(new Todo(addInCharacter.startTime, currentLevel, Job.NPC, addInCharacter)); 
            
            // The same pair of column-17 OPEN changes as on level index 2, filed under 999001 for
            // this level.
            theScript.AddEvent(999001, ref theHub.setOfLevels, currentLevel, new Todo(TimeSpan.Zero, currentLevel, Job.TILE_MODIFICATION, ObstacleEventReactions.OPEN,
                new Vector2(17, (Level.SUBWAYLEVEL / 48) - 1)));
            theScript.AddEvent(999001, ref theHub.setOfLevels, currentLevel, new Todo(TimeSpan.Zero, currentLevel, Job.TILE_MODIFICATION, ObstacleEventReactions.OPEN,
                new Vector2(17, (Level.SUBWAYLEVEL / 48) - 2)));
            

            //Level 5
            currentLevel = 4;
            ////
            tempActions = new List<ScriptAction>();
            // Checkpoint ghost for level index 4.
            addInCharacter = new NPC(theHub.setOfLevels[currentLevel], new Vector2(1152, Level.SUBWAYLEVEL - 48), "Ghost",
                150f, new GameScript(tempActions)
                , TimeSpan.Zero);
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.SET_A_CHECKPOINT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(3)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, currentLevel, Job.NPC, addInCharacter));

            ///
            addInObstacle = new Obstacle(theHub.setOfLevels[currentLevel], new Vector2(256, Level.GROUNDLEVEL), "eventTouchPlate");
            // A touch plate on GROUNDLEVEL at x 256. It uses a no-click trigger, so it fires 21402
            // without the player clicking it.
            addInObstacle.setEventNoClickTrigger(21402);

            theScript.AddTodo(new Todo(TimeSpan.Zero, currentLevel, Job.OBSTACLE, addInObstacle));

            addInReaction = Job.TILE_MODIFICATION;
            // Shuts two tiles in column 6, at rows GROUNDLEVEL / 48 less one and less two. These
            // are filed under 21402, the plate's id.
            theScript.AddEvent(21402, ref theHub.setOfLevels, currentLevel, new Todo(TimeSpan.Zero, currentLevel, addInReaction, ObstacleEventReactions.SHUT,
                new Vector2(6, (Level.GROUNDLEVEL / 48) - 1)));
            theScript.AddEvent(21402, ref theHub.setOfLevels, currentLevel, new Todo(TimeSpan.Zero, currentLevel, addInReaction, ObstacleEventReactions.SHUT,
                new Vector2(6, (Level.GROUNDLEVEL / 48) - 2)));


            // News ghost at x 128, 48 above ground. Its Name, and the tooltip's speaker, come from
            // characterName, which still holds "Jordan Stephens".
            addInCharacter = new NPC(theHub.setOfLevels[currentLevel], new Vector2(128, Level.GROUNDLEVEL - 48), "Ghost",
               150f, new GameScript(new List<ScriptAction>())
               , TimeSpan.Zero);
            addInCharacter.Name = characterName;
            theTip = new ToolTip(TimeSpan.FromSeconds(10), "ATTENTION: Just let time run out.\nYou can't die.\nIt's a miracle really."
                , TOOLTIPTYPE.NEWS, TOOLTIPTRIGGER.PROXIMITY_STARTED, theHub.setOfLevels[currentLevel], addInCharacter.Name, "News/0", TOOLTIP_DIRECTION.DEFAULT);
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theTip));
            theScript.AddTodo(new Todo(addInCharacter.startTime, currentLevel, Job.NPC, addInCharacter));
            // Second touch plate at x 1024, sharing id 21402 with the first.
            addInObstacle = new Obstacle(theHub.setOfLevels[currentLevel], new Vector2(1024, Level.GROUNDLEVEL), "eventTouchPlate");
            addInObstacle.setEventNoClickTrigger(21402);
            theScript.AddTodo(new Todo(TimeSpan.Zero, currentLevel, Job.OBSTACLE, addInObstacle));

            addInReaction = Job.TILE_MODIFICATION;
            // The column-14 SHUT changes are filed under the same 21402 as the column-6 ones. Both
            // plates therefore publish the id that all four tile changes are registered against.
            theScript.AddEvent(21402, ref theHub.setOfLevels, currentLevel, new Todo(TimeSpan.Zero, currentLevel, addInReaction, ObstacleEventReactions.SHUT,
                new Vector2(14, (Level.GROUNDLEVEL / 48) - 1)));
            theScript.AddEvent(21402, ref theHub.setOfLevels, currentLevel, new Todo(TimeSpan.Zero, currentLevel, addInReaction, ObstacleEventReactions.SHUT,
                new Vector2(14, (Level.GROUNDLEVEL / 48) - 2)));
            // A ghost that shows its tooltip only in reaction to 21402. Its main script is a bare
            // IDLE.
            addInCharacter = new NPC(theHub.setOfLevels[currentLevel], new Vector2(1024, Level.GROUNDLEVEL - 48), "Ghost",
               150f, new GameScript(new List<ScriptAction>())
               , TimeSpan.Zero);
            addInCharacter.Name = characterName;
            theTip = new ToolTip(TimeSpan.FromSeconds(10), "ATTENTION: Don't Panic.\nSecurity systems\nare unable to stop a man who is\nun-stuck from time."
                , TOOLTIPTYPE.NEWS, TOOLTIPTRIGGER.PROXIMITY_STARTED, theHub.setOfLevels[currentLevel], addInCharacter.Name, "News/0", TOOLTIP_DIRECTION.DEFAULT);

            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            reaction1 = new GameScript();
            reaction1.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theTip));
            reaction1.AddAction(new ScriptAction(Motion.IDLE));
            // Ties the "Don't Panic" news to the plate id, so it appears once either plate fires.
            addInCharacter.AddReactionToEvent(21402, reaction1);
            theScript.AddTodo(new Todo(addInCharacter.startTime, currentLevel, Job.NPC, addInCharacter));

            ////
            addInCharacter = new NPC(theHub.setOfLevels[currentLevel], new Vector2(1088, Level.GROUNDLEVEL), "Ghost",
               150f, new GameScript(new List<ScriptAction>())
               , TimeSpan.Zero);
            addInCharacter.Name = characterName;
            // A CONTROLLER_TIP that stays up while the player is nearby, with the fast-forward
            // control name from GameplayScreen.FAST_FOWARD.
            theTip = new ToolTip(TimeSpan.FromSeconds(5), "Press " + GameplayScreen.FAST_FOWARD + " to fast forward."
                , TOOLTIPTYPE.CONTROLLER_TIP, TOOLTIPTRIGGER.PROXIMITY_STAY, theHub.setOfLevels[currentLevel], addInCharacter.Name, "", TOOLTIP_DIRECTION.DEFAULT);
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theTip));
            theScript.AddTodo(new Todo(addInCharacter.startTime, currentLevel, Job.NPC, addInCharacter));


            ////
            addInCharacter = new NPC(theHub.setOfLevels[currentLevel], new Vector2(192, Level.SUBWAYLEVEL - 48), "Ghost",
               150f, new GameScript(new List<ScriptAction>())
               , TimeSpan.Zero);
            addInCharacter.Name = characterName;

            // Subway-level news ghost at x 192. It also carries this level's first-reset reaction.
            theTip = new ToolTip(TimeSpan.FromSeconds(10), "Attention: Allowing time to expire\ncan be used to your advantage."
                , TOOLTIPTYPE.NEWS, TOOLTIPTRIGGER.PROXIMITY_STARTED, theHub.setOfLevels[currentLevel], addInCharacter.Name, "News/0", TOOLTIP_DIRECTION.DEFAULT);


            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theTip));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            // Same three-step first-reset reaction used on the other levels, held in its own
            // variable reaction8.
            GameScript reaction8 = new GameScript();
            reaction8.AddAction(new ScriptAction(Motion.TOOLTIP_CLEAR));
            reaction8.AddAction(new ScriptAction(Motion.CLEAR_ALL_TRIGGERS_FROM_NPC));
            reaction8.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, new ToolTip(TimeSpan.FromSeconds(10), tip, TOOLTIPTYPE.FULL_PAGE, TOOLTIPTRIGGER.IMMEDIATE, theHub.setOfLevels[currentLevel], "Ghost", "News/0", TOOLTIP_DIRECTION.DEFAULT)));
            addInCharacter.AddReactionToEvent((int)TRAINING_EVENTS.MESSAGE_FOR_YOUR_FIRST_RESET, reaction8);
            theScript.AddTodo(new Todo(addInCharacter.startTime, currentLevel, Job.NPC, addInCharacter));

            ////
            addInCharacter = new NPC(theHub.setOfLevels[currentLevel], new Vector2(256, Level.GROUNDLEVEL), "Ghost",
               150f, new GameScript(new List<ScriptAction>())
               , TimeSpan.Zero);
            addInCharacter.Name = characterName;
            // A restart hint placed on GROUNDLEVEL at x 256, the same x as the first touch plate.
            theTip = new ToolTip(TimeSpan.FromSeconds(5), "Select Restart Day from the menu to start over."
                , TOOLTIPTYPE.CONTROLLER_TIP, TOOLTIPTRIGGER.PROXIMITY_STAY, theHub.setOfLevels[currentLevel], addInCharacter.Name, "", TOOLTIP_DIRECTION.DEFAULT);
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theTip));
            theScript.AddTodo(new Todo(addInCharacter.startTime, currentLevel, Job.NPC, addInCharacter));


            ////
            addInCharacter = new NPC(theHub.setOfLevels[currentLevel], new Vector2(960, Level.SUBWAYLEVEL - 25), "Ghost",
               150f, new GameScript(new List<ScriptAction>())
               , TimeSpan.Zero);
            addInCharacter.Name = characterName;

            // The exit tooltip for this level. The ghost and its 999001 wiring repeat the blocks
            // on level indices 2 and 3.
            theTip = new ToolTip(TimeSpan.FromSeconds(5), "Testing", TOOLTIPTYPE.EXIT_HERE_RIGHT, TOOLTIPTRIGGER.IMMEDIATE, theHub.setOfLevels[currentLevel], addInCharacter.Name, "ExitTooltip", TOOLTIP_DIRECTION.DEFAULT);
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(3)));
            reaction7 = new GameScript();
            reaction7.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theTip));
            addInCharacter.AddReactionToEvent(999001, reaction7);
            theScript.AddTodo(new Todo(addInCharacter.startTime, currentLevel, Job.NPC, addInCharacter));

            // The same column-17 OPEN pair, filed for level index 4.
            theScript.AddEvent(999001, ref theHub.setOfLevels, currentLevel, new Todo(TimeSpan.Zero, currentLevel, Job.TILE_MODIFICATION, ObstacleEventReactions.OPEN,
                new Vector2(17, (Level.SUBWAYLEVEL / 48) - 1)));
            theScript.AddEvent(999001, ref theHub.setOfLevels, currentLevel, new Todo(TimeSpan.Zero, currentLevel, Job.TILE_MODIFICATION, ObstacleEventReactions.OPEN,
                new Vector2(17, (Level.SUBWAYLEVEL / 48) - 2)));


            //Level 6
            currentLevel = 5;
            ////
            tempActions = new List<ScriptAction>();
            // Checkpoint ghost for level index 5.
            addInCharacter = new NPC(theHub.setOfLevels[currentLevel], new Vector2(1152, Level.SUBWAYLEVEL - 48), "Ghost",
                150f, new GameScript(tempActions)
                , TimeSpan.Zero);
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.SET_A_CHECKPOINT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(3)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, currentLevel, Job.NPC, addInCharacter));

            ////
            addInObstacle = new Obstacle(theHub.setOfLevels[currentLevel], new Vector2(896, Level.GROUNDLEVEL), "Keypad");

            // The keypad's password 1967 matches the "Born: 1967" tooltip on Linda Tumblesworth
            // below. That tooltip is the only one on this level with isImportant set.
            addInObstacle.keypadPassword = 1967;
            addInObstacle.agro = false;

            // The expression gives 81 × 10 + 2 = 812. The same expression is passed to AddEvent
            // below, so changing one without the other breaks the link to the door tiles.
            addInObstacle.setEventClickTrigger(81 * 10 + 2);

            theScript.AddTodo(new Todo(TimeSpan.Zero, currentLevel, Job.OBSTACLE, addInObstacle));


            ////
            tempActions = new List<ScriptAction>();
            addInCharacter = new NPC(theHub.setOfLevels[currentLevel], new Vector2(Level.DOOR_NUMBER_1, Level.SUBWAYLEVEL - 50), "Ghost",
              150f, new GameScript(new List<ScriptAction>())
              , TimeSpan.Zero);
            addInCharacter.Name = "News";
            addInCharacter.startTime = TimeSpan.Zero;
            // This news tip tells the player that important information is marked with red icons.
            // It pairs with the isImportant flag on Linda's birth-year tooltip.
            theTip = new ToolTip(TimeSpan.FromSeconds(10), "Important information\nis identified with\nred icons."
                , TOOLTIPTYPE.NEWS, TOOLTIPTRIGGER.PROXIMITY_STARTED, theHub.setOfLevels[currentLevel], addInCharacter.Name, "News/0", TOOLTIP_DIRECTION.DEFAULT);
            //add reactions
            reaction2 = new GameScript();
            reaction2.AddAction(new ScriptAction(Motion.TOOLTIP_CLEAR));
            reaction2.AddAction(new ScriptAction(Motion.CLEAR_ALL_TRIGGERS_FROM_NPC));
            reaction2.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, new ToolTip(TimeSpan.FromSeconds(10), tip, TOOLTIPTYPE.FULL_PAGE, TOOLTIPTRIGGER.IMMEDIATE, theHub.setOfLevels[currentLevel], "Ghost", "News/0", TOOLTIP_DIRECTION.DEFAULT)));
            addInCharacter.AddReactionToEvent((int)TRAINING_EVENTS.MESSAGE_FOR_YOUR_FIRST_RESET, reaction2);

            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theTip));
            theScript.AddTodo(new Todo(addInCharacter.startTime, currentLevel, Job.NPC, addInCharacter));

            ////
            tempActions = new List<ScriptAction>();
            // characterName is set before the NPC is built because her tooltips use characterName
            // directly as speaker, not addInCharacter.Name.
            characterName = "Linda Tumblesworth";
            addInCharacter = new NPC(theHub.setOfLevels[currentLevel], new Vector2(960, Level.SUBWAYLEVEL), "Woman",
                150f, new GameScript(new List<ScriptAction>())
                , TimeSpan.Zero);
            addInCharacter.Name = characterName;
            addInCharacter.startTime = TimeSpan.Zero;
            theTip = new ToolTip(TimeSpan.FromSeconds(5), "Born: 1967"
                , TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.CLICKED, theHub.setOfLevels[currentLevel], characterName, "", TOOLTIP_DIRECTION.LEFT_LOW);
            // The flag is set on this ToolTip object before TOOLTIP_SHOW takes it, and theTip is
            // reassigned right after. Only the birth-year tooltip carries it.
            theTip.isImportant = true;
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theTip));
            theTip = new ToolTip(TimeSpan.FromSeconds(5), "Job: Director of the Koefoed Natural History Museum."
                , TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.CLICKED, theHub.setOfLevels[currentLevel], characterName, "", TOOLTIP_DIRECTION.LEFT_LOW);
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theTip));
            theTip = new ToolTip(TimeSpan.FromSeconds(5), "Favorite country: Zimbabwe"
                , TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.CLICKED, theHub.setOfLevels[currentLevel], characterName, "", TOOLTIP_DIRECTION.LEFT_LOW);
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theTip));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(3)));
            // After her three clicked tooltips and a 3 s wait, she walks left to x 512 and talks
            // left for 8 s.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(512, Level.SUBWAYLEVEL)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TALK_LEFT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(8)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, currentLevel, Job.NPC, addInCharacter));

            ////
            tempActions = new List<ScriptAction>();
            characterName = "Dan Stubbs";
            addInCharacter = new NPC(theHub.setOfLevels[currentLevel], new Vector2(384, Level.SUBWAYLEVEL), "SecurityG",
                150f, new GameScript(new List<ScriptAction>())
                , TimeSpan.Zero);
            addInCharacter.Name = characterName;
            addInCharacter.startTime = TimeSpan.Zero;
            // This guard's clicked tooltip hints that staff use personal information as security
            // codes, which points the player to Linda's birth year for the keypad.
            theTip = new ToolTip(TimeSpan.FromSeconds(5), "Tired of telling the museum staff to stop using\npersonal info for their security codes."
                , TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.CLICKED, theHub.setOfLevels[currentLevel], characterName, "", TOOLTIP_DIRECTION.RIGHT_UP);
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theTip));
            theTip = new ToolTip(TimeSpan.FromSeconds(5), "Job: Head of museum security."
                , TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.CLICKED, theHub.setOfLevels[currentLevel], characterName, "", TOOLTIP_DIRECTION.RIGHT_UP);
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theTip));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(6)));
            // After 6 s he talks right for 30 s, from x 384 toward Linda's stop at 512.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TALK_RIGHT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(30)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, currentLevel, Job.NPC, addInCharacter));

            theScript.AddTodo(new Todo(addInCharacter.startTime, currentLevel, Job.NPC, addInCharacter));
            // Opens two tiles in column 12, at rows GROUNDLEVEL / 48 less one and less two. These
            // are filed under 812, the keypad's click trigger.
            theScript.AddEvent(81 * 10 + 2, ref theHub.setOfLevels, currentLevel, new Todo(TimeSpan.Zero, currentLevel, Job.TILE_MODIFICATION, ObstacleEventReactions.OPEN,
                new Vector2(12, (Level.GROUNDLEVEL / 48) - 1)));
            theScript.AddEvent(81 * 10 + 2, ref theHub.setOfLevels, currentLevel, new Todo(TimeSpan.Zero, currentLevel, Job.TILE_MODIFICATION, ObstacleEventReactions.OPEN,
                new Vector2(12, (Level.GROUNDLEVEL / 48) - 2)));

            ////
            reaction7 = new GameScript();
            // Exit ghost for this level. Its Name comes from characterName, which now holds "Dan
            // Stubbs".
            addInCharacter = new NPC(theHub.setOfLevels[currentLevel], new Vector2(960, Level.SUBWAYLEVEL - 25), "Ghost",
              150f, new GameScript(new List<ScriptAction>())
              , TimeSpan.Zero);

            addInCharacter.Name = characterName;
            theTip = new ToolTip(TimeSpan.FromSeconds(5), "Testing", TOOLTIPTYPE.EXIT_HERE_RIGHT, TOOLTIPTRIGGER.IMMEDIATE, theHub.setOfLevels[currentLevel], addInCharacter.Name, "ExitTooltip", TOOLTIP_DIRECTION.DEFAULT);
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(3)));

            reaction7.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theTip));
            addInCharacter.AddReactionToEvent(999001, reaction7);
            theScript.AddTodo(new Todo(addInCharacter.startTime, currentLevel, Job.NPC, addInCharacter));
            // Set just before the two AddEvent calls that use it for the column-17 exit tiles.
            addInReaction = Job.TILE_MODIFICATION;

            theScript.AddEvent(999001, ref theHub.setOfLevels, currentLevel, new Todo(TimeSpan.Zero, currentLevel, addInReaction, ObstacleEventReactions.OPEN,
                new Vector2(17, (Level.SUBWAYLEVEL / 48) - 1)));
            theScript.AddEvent(999001, ref theHub.setOfLevels, currentLevel, new Todo(TimeSpan.Zero, currentLevel, addInReaction, ObstacleEventReactions.OPEN,
                new Vector2(17, (Level.SUBWAYLEVEL / 48) - 2)));


            //Level 7
            currentLevel = 6;
            ////
            addInCharacter = new NPC(theHub.setOfLevels[currentLevel], new Vector2(1152, Level.SUBWAYLEVEL - 48), "Ghost",
                150f, new GameScript(tempActions)
                , TimeSpan.Zero);
            // Checkpoint ghost for level index 6, the last level here.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.SET_A_CHECKPOINT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(3)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, currentLevel, Job.NPC, addInCharacter));

            ////
            addInObstacle = new Obstacle(theHub.setOfLevels[currentLevel], new Vector2(Level.DOOR_NUMBER_3, Level.SUBWAYLEVEL), "doorlink");
            // Door link at DOOR_NUMBER_3 that leads out of the training world to HUBWORLD, level
            // index 0, at (320, SUBWAYLEVEL).
            addInObstacle.DoorLinkDestination = WorldMapConfiguration.HUBWORLD;
            addInObstacle.DoorLevelDestination = 0;
            addInObstacle.DoorPositionDestination = new Vector2(320, Level.SUBWAYLEVEL);
            // Adds a tooltip naming the destination station to the door's spoilersTooltips. It is
            // a CONTROLLER_TIP with PROXIMITY_STAY, so it shows while the player stays near the
            // door.
            addInObstacle.spoilersTooltips.add(new ToolTip(TimeSpan.FromSeconds(10), "Vignelli Station", TOOLTIPTYPE.CONTROLLER_TIP, TOOLTIPTRIGGER.PROXIMITY_STAY, theHub.setOfLevels[currentLevel], "Vignelli Station", "", TOOLTIP_DIRECTION.DEFAULT));
            theScript.AddTodo(new Todo(TimeSpan.Zero, currentLevel, Job.OBSTACLE, addInObstacle));


            #endregion


            #endregion

        }
    }
}
