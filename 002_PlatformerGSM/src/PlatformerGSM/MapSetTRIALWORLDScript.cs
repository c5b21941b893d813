/*
 * Builds the whole event schedule for a trial world of seven levels, indices 0 to 6. The
 * constructor walks those levels in order. For each level it creates NPCs, obstacles and tile
 * changes, fills each NPC's GameScript with ScriptAction steps, and registers everything on one
 * shared Schedule through AddTodo or AddEvent. The public fields other than theScript serve as
 * scratch variables that later blocks overwrite, so whatever a line reads from them comes from the
 * most recent assignment above it. Actors are tied together by integer event ids: one script
 * publishes an id or arms a trigger, and other NPCs, obstacles or AddEvent tile changes react to
 * that id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MimeNex;
using Microsoft.Xna.Framework;


namespace PlatformerGSM
{
        /// <summary>
        /// All the work happens in the constructor. When it returns, theScript holds the finished
        /// schedule, and the remaining fields hold whatever the last block on the last level left
        /// in them.
        /// </summary>
        class MapSetTRIALWORLDScript
        {
            /// <summary>
            /// Event ids for the two tutorial signals that pass between NPCs. They are cast to int
            /// wherever they are armed, published or listened for. That puts them in the same
            /// numeric space as the bare literals used later (117, 226, 980, 981, 1111, 2222,
            /// 999001 and others), so a new value here must not equal any of those.
            /// </summary>
            public enum TRAINING_EVENTS
            {
              /// <summary>
              /// Armed in exactly one place, by the level 1 ghost at x 128 through
              /// ADD_A_TRIGGER_TO_FIRE_BY_PLAYER_FIRST_RESET. Ghosts on levels 0, 1, 2, 3, 4 and 5
              /// each register a reaction to it that clears their own tooltip and triggers and then
              /// shows resetMessage.
              /// </summary>
              MESSAGE_FOR_YOUR_FIRST_RESET = 1010203,
              /// <summary>
              /// Published by the third ticket buyer on level 1 once it reaches x 1024. The
              /// MonsterC NPC at x 960 reacts by swapping its bubble and arming click trigger 117,
              /// which is the id the level's guard listens for.
              /// </summary>
              TICKETS_CAN_BE_PURCHASED = 1010214
            }

            /// <summary>
            /// The Schedule this constructor fills. Every NPC, obstacle and tile change below goes
            /// into it through AddTodo or AddEvent, each tagged with the level index i that was
            /// current when it was added.
            /// </summary>
            public Schedule theScript;

            public NPC theNPC;
            public Collectible addInObject;
            public Vehicle addInVehicle;
            /// <summary>
            /// Scratch reference to the obstacle under construction: mummies, touch plates, the
            /// keypad and the door link. It is reassigned before each use.
            /// </summary>
            public Obstacle addInObstacle;
            /// <summary>
            /// Scratch text copied into addInCharacter.Name by many ghost blocks. It keeps its last
            /// assigned value across blocks and levels, so a ghost that reads it takes the name
            /// from whichever block above last wrote it.
            /// </summary>
            public String characterName;
            public Job addInReaction;
            /// <summary>
            /// Scratch reference to the NPC under construction. Almost every block reassigns it at
            /// its top, so a line that reads it refers to the most recently constructed NPC, even
            /// when that line sits in a later brace block.
            /// </summary>
            public NPC addInCharacter;
            public NPC relayCharacter;

            public List<Todo> setOfTodos = new List<Todo>();
            /// <summary>
            /// Action list handed to some GameScript constructors. Each block that passes it first
            /// assigns a fresh list, so every such GameScript receives its own list object. The
            /// first level 0 NPC receives the instance created by this initializer.
            /// </summary>
            public List<ScriptAction> tempActions = new List<ScriptAction>();
            public List<String> toolTipText;
            public List<String> newsText;


            /// <summary>
            /// Takes the hub by ref because theHub.setOfLevels is itself passed by ref into every
            /// AddEvent call. Levels are reached directly by the hard-coded indices 0 through 6
            /// held in i, so setOfLevels must hold at least seven entries before this runs.
            /// </summary>
            public MapSetTRIALWORLDScript(ref MimeNex.CityMap theHub)
            {
      
                theScript = new Schedule(theHub.getNumLevels());
            int i = 0;
            // Shared text for the full-page tooltip that each level's first-reset reaction shows.
            // The embedded newlines split it into short lines, and the asterisk on the third line
            // pairs with the footnote after the blank lines.
            string resetMessage = "Reliving the same day\nis a safe, calming, and natural*\nexperience.\n\n\n\n*(in extradimensial universes)";
#region Level 0
                {
                    // Checkpoint ghost. Levels 0 through 5 each open with this same NPC at x 1152,
                    // raised 48 units above SUBWAYLEVEL like the other ghosts on that floor. Its
                    // script queues SET_A_CHECKPOINT first, then an IDLE and a three-minute WAIT.
                    addInCharacter = new NPC(theHub.setOfLevels[i],
                        new Vector2(1152, Level.SUBWAYLEVEL - 48),
                        "Ghost", 150, new GameScript(tempActions), TimeSpan.FromSeconds(0)
                                            );
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.SET_A_CHECKPOINT));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT,TimeSpan.FromMinutes(3)));
                    theScript.AddTodo(new Todo(addInCharacter.startTime, i, Job.NPC, addInCharacter));
                }
                {
                    // A fresh list, so this ghost's GameScript is not built on the list object the
                    // checkpoint ghost above received.
                    tempActions = new List<ScriptAction>();
                    addInCharacter = new NPC(theHub.setOfLevels[i],
                        new Vector2(128, Level.SUBWAYLEVEL - 48),
                        "Ghost", 150, new GameScript(tempActions), TimeSpan.FromSeconds(0)
                                            );
                    theScript.AddTodo(new Todo(TimeSpan.FromSeconds(0), i, Job.NPC, addInCharacter));

                    ToolTip theToolTip;
                    // Intro page: FULL_PAGE with the IMMEDIATE trigger, so it is not gated on a
                    // click or on proximity like the other tooltips. "News" is the speaker label,
                    // and "News/0" is the same argument every news-style tooltip in this file
                    // passes.
                    theToolTip = new ToolTip(TimeSpan.FromSeconds(10), "Long Story Short:\n" +
                        "You are reliving the same day.\n" +
                        "Also, the bombs will go off soon.\n" + 
                        "Good luck!",
                        TOOLTIPTYPE.FULL_PAGE, TOOLTIPTRIGGER.IMMEDIATE, theHub.setOfLevels[i], "News","News/0",TOOLTIP_DIRECTION.DEFAULT);

                    // The tooltip is queued before the IDLE and the five-minute WAIT, so it comes
                    // first in the ghost's script.
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theToolTip));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(5)));

                    // One-shot reaction to the first-reset event. TOOLTIP_CLEAR removes the intro
                    // page, and CLEAR_ALL_TRIGGERS_FROM_NPC drops this ghost's triggers. Only then
                    // is resetMessage shown. Because the clear steps come before the show, they
                    // act on the old state and not on the page this script is about to display.
                    GameScript fireOnce = new GameScript();
                        fireOnce.AddAction(new ScriptAction(Motion.TOOLTIP_CLEAR));
                                            fireOnce.AddAction(new ScriptAction(Motion.CLEAR_ALL_TRIGGERS_FROM_NPC));
                       fireOnce.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, new ToolTip(TimeSpan.FromSeconds(10), 
                        resetMessage,
                            TOOLTIPTYPE.FULL_PAGE, TOOLTIPTRIGGER.IMMEDIATE, theHub.setOfLevels[i], "Ghost", "News/0", 
                            TOOLTIP_DIRECTION.DEFAULT)));

                        // The enum is cast to int here and at the level 1 arming site, so both
                        // resolve to the same number. If either site used a different value, this
                        // reaction would never be matched.
                        addInCharacter.AddReactionToEvent((int)TRAINING_EVENTS.MESSAGE_FOR_YOUR_FIRST_RESET, 
                            fireOnce);
                    theScript.AddTodo(new Todo(addInCharacter.startTime, i, Job.NPC, addInCharacter));
                }


                {
                    tempActions = new List<ScriptAction>();
                    addInCharacter = new NPC(theHub.setOfLevels[i],
                        new Vector2(640, Level.SUBWAYLEVEL - 48),
                        "Ghost", 150, new GameScript(tempActions), TimeSpan.FromSeconds(0)
                                            );
                    theScript.AddTodo(new Todo(TimeSpan.FromSeconds(0), i, Job.NPC, addInCharacter));

                    ToolTip theToolTip;
                    // Click-only fact bubble: PERSONAL type with the CLICKED trigger, titled "Did
                    // you know?". This ghost's script holds just this one action, with no IDLE or
                    // WAIT after it.
                    theToolTip = new ToolTip(TimeSpan.FromSeconds(10), "The world is not perfectly round.\n" +
                        "It is an oblate spheroid because\n" +
                        "it is flattened on the top and bottom.",
                        TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.CLICKED, theHub.setOfLevels[i], "Did you know?","News/0",TOOLTIP_DIRECTION.DEFAULT);

                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theToolTip));
                }

#endregion

#region Level 1
                // Level 1 stages a ticket queue. The clerk stands at x 960, buyers at 896, 768 and
                // 704, a child at 733 and a guard at 1088. The last buyer's PUBLISH_TRIGGER
                // switches the clerk to sales and arms click id 117, and the guard's reaction to
                // 117 ends its aggression. The whole chain therefore runs in order: buyers first,
                // then the clerk, then the guard.
                i = 1;
                {
                    // Same checkpoint ghost as on level 0, now tagged with level 1.
                    tempActions  = new List<ScriptAction>();
                    addInCharacter = new NPC(theHub.setOfLevels[i],
                        new Vector2(1152, Level.SUBWAYLEVEL - 48),
                        "Ghost", 150, new GameScript(tempActions), TimeSpan.FromSeconds(0)
                                            );
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.SET_A_CHECKPOINT));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT,TimeSpan.FromMinutes(3)));
                    theScript.AddTodo(new Todo(addInCharacter.startTime, i, Job.NPC, addInCharacter));
                }
                {
                    tempActions = new List<ScriptAction>();
                    addInCharacter = new NPC(theHub.setOfLevels[i],
                        new Vector2(128, Level.SUBWAYLEVEL - 48),
                        "Ghost", 150, new GameScript(tempActions), TimeSpan.FromSeconds(0)
                                            );
                    theScript.AddTodo(new Todo(TimeSpan.FromSeconds(0), i, Job.NPC, addInCharacter));

                    ToolTip theToolTip;
                    // GameplayScreen.FAST_FOWARD is concatenated when this constructor runs, so
                    // the text shows whatever that member holds at that moment. NEWS with
                    // PROXIMITY_STARTED ties this hint to the player approaching the ghost, not to
                    // a click.
                    theToolTip = new ToolTip(TimeSpan.FromSeconds(10),"In the event of boring\ntasks or conversations,\nhold " + GameplayScreen.FAST_FOWARD + " to speed up time.",
                        TOOLTIPTYPE.NEWS, TOOLTIPTRIGGER.PROXIMITY_STARTED, theHub.setOfLevels[i], "Ghost", "News/0",
                        TOOLTIP_DIRECTION.DEFAULT);

                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theToolTip));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
                    // The only action in this file that arms the first-reset trigger. It passes
                    // the world id TRIALWORLD and the MESSAGE_FOR_YOUR_FIRST_RESET value, which is
                    // the id every fireOnce-style reaction on levels 0 to 5 listens for. It
                    // follows the tooltip and IDLE and precedes the five-minute WAIT.
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.ADD_A_TRIGGER_TO_FIRE_BY_PLAYER_FIRST_RESET,
                        WorldMapConfiguration.TRIALWORLD,(int)TRAINING_EVENTS.MESSAGE_FOR_YOUR_FIRST_RESET));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(5)));

                    // Event for surprising the player who should know this instructions from earlier.
                    GameScript fireOnce = new GameScript();
                    // Same three-step order as the level 0 reaction: clear the tooltip, clear this
                    // NPC's triggers, then show resetMessage. The reaction is bound to this
                    // level's Level object through the ToolTip argument.
                    fireOnce.AddAction(new ScriptAction(Motion.TOOLTIP_CLEAR));
                    fireOnce.AddAction(new ScriptAction(Motion.CLEAR_ALL_TRIGGERS_FROM_NPC));
                       fireOnce.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, new ToolTip(TimeSpan.FromSeconds(10), 
                        resetMessage,
                            TOOLTIPTYPE.FULL_PAGE, TOOLTIPTRIGGER.IMMEDIATE, theHub.setOfLevels[i], "Ghost", "News/0", 
                            TOOLTIP_DIRECTION.DEFAULT)));

                        addInCharacter.AddReactionToEvent((int)TRAINING_EVENTS.MESSAGE_FOR_YOUR_FIRST_RESET, 
                            fireOnce);
                    theScript.AddTodo(new Todo(addInCharacter.startTime, i, Job.NPC, addInCharacter));
                }

                {
                    tempActions = new List<ScriptAction>();
                    // Ticket clerk. It receives an inline empty list rather than tempActions, and
                    // it keeps the Name set by its constructor. Both bubbles below read
                    // addInCharacter.Name, so any rename has to happen before they are built.
                    addInCharacter = new NPC(theHub.setOfLevels[i],
                       new Vector2(960, Level.SUBWAYLEVEL),
                       "MonsterC", 150, new GameScript(new List<ScriptAction>()), TimeSpan.FromSeconds(0)
                                           );
                    addInCharacter.startTime = TimeSpan.Zero;

                    // An empty-text CUSTOM_TEXT_BUBBLE that opens on click. It is told apart from
                    // the later sales bubble only by its "BackOfLine" key.
                    ToolTip theToolTip = new ToolTip(TimeSpan.FromSeconds(10), "", TOOLTIPTYPE.CUSTOM_TEXT_BUBBLE,
                        TOOLTIPTRIGGER.CLICKED, theHub.setOfLevels[i],addInCharacter.Name, "BackOfLine", 
                        TOOLTIP_DIRECTION.DEFAULT);
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theToolTip));
                    // Changes the clerk's place on stage before any talking starts; the mummy
                    // blocks on level 3 queue the same action.
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.CHANGE_PLACE_ON_STAGE, StageLocation.BEHIND_FRONTSCENERY));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(0)));
                    // Three talk cycles, each TALK_LEFT, a 3 s wait and STOPTALKING, with 5 s
                    // waits between them. Counting only the waits, the clerk talks during 0–3 s,
                    // 8–11 s and 16–19 s after its zero-length wait. The buyers stand at smaller x
                    // than 960, which is the side TALK_LEFT names.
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
   

                    theScript.AddTodo(new Todo(addInCharacter.startTime, i, Job.NPC, addInCharacter));


                    // this script is to deactivate the above toolTip
                    GameScript clearToolTip = new GameScript();
                    // The sales bubble is built into the same theToolTip variable. The clerk's
                    // main script already received the earlier bubble object, and reassigning a
                    // local does not change what was already passed, so the back-of-line bubble
                    // stays in the main script.
                    theToolTip = new ToolTip(TimeSpan.FromSeconds(10), "",
                                      TOOLTIPTYPE.CUSTOM_TEXT_BUBBLE, TOOLTIPTRIGGER.CLICKED, theHub.setOfLevels[i],
                        addInCharacter.Name, "TicketSale", TOOLTIP_DIRECTION.DEFAULT);
                    // Reaction order: clear the back-of-line bubble, show the "TicketSale" bubble,
                    // IDLE, wait 1 s, STOPTALKING, then arm ADD_A_TRIGGER_TO_FIRE_BY_CLICKING with
                    // id 117, then IDLE and wait 10 s. Because 117 is armed only inside this
                    // reaction, clicking the clerk raises it only after TICKETS_CAN_BE_PURCHASED
                    // has fired.
                    clearToolTip.AddAction(new ScriptAction(Motion.TOOLTIP_CLEAR));
                    clearToolTip.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theToolTip));
                    clearToolTip.AddAction(new ScriptAction(Motion.IDLE));
                    clearToolTip.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
                    clearToolTip.AddAction(new ScriptAction(Motion.STOPTALKING));
                    clearToolTip.AddAction(new ScriptAction(Motion.ADD_A_TRIGGER_TO_FIRE_BY_CLICKING, 117));
                    clearToolTip.AddAction(new ScriptAction(Motion.IDLE));
                    clearToolTip.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(10)));
                    // Keyed to the id the third buyer publishes at the end of its purchase, so the
                    // clerk switches only after the whole queue has moved through.
                    addInCharacter.AddReactionToEvent((int)TRAINING_EVENTS.TICKETS_CAN_BE_PURCHASED, clearToolTip);
                }

                {
                    tempActions = new List<ScriptAction>();
                    // First buyer, already standing at x 896. Its script mimes a purchase: talk
                    // right, hold dollars, play the register sound, swap the dollars for a ticket,
                    // then walk to 1024, remove the item, walk on to 1408 and stay there behind a
                    // 90-second WAIT.
                    addInCharacter = new NPC(theHub.setOfLevels[i],
                       new Vector2(896, Level.SUBWAYLEVEL),
                       "MonsterA", 150, new GameScript(new List<ScriptAction>()), TimeSpan.FromSeconds(0)
                                           );
                    addInCharacter.startTime = TimeSpan.Zero;
                    addInCharacter.Name = "Jim";

                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.TALK_RIGHT));
                    // Each SET_OBJECT_HOLDING constructs its own Collectible at Vector2.Zero for
                    // this level. No item object is shared between the buyers or between the
                    // dollars and ticket steps.
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.SET_OBJECT_HOLDING,
                        new Collectible(theHub.setOfLevels[i], Vector2.Zero, TypeOfObject.dollars)));

                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.HOLD_RIGHT));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
                    // LoadThisSound runs immediately at construction, whereas the PLAY_SOUND
                    // action with the same key runs only when the script reaches it. Every level 1
                    // block that queues "action_register" also loads it on the same level first.
                    theHub.setOfLevels[i].LoadThisSound("action_register");
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.PLAY_SOUND,"action_register"));

                    
                    // REMOVE_ITEM comes between the dollars and the ticket, so the buyer holds one
                    // item at a time. The second REMOVE_ITEM at x 1024 clears the ticket before
                    // the final walk.
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.REMOVE_ITEM));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.SET_OBJECT_HOLDING,
                        new Collectible(theHub.setOfLevels[i], Vector2.Zero, TypeOfObject.ticket)));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.HOLD_RIGHT));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.STOPTALKING));
                   addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
                    // Walks to 1024, past the clerk at 960, idles for 1 s and removes the ticket.
                    // MOVETO to 1408 then clears the spot for the next buyer.
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(1024, Level.SUBWAYLEVEL)));
                   addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
                   addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.REMOVE_ITEM));
                      addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(1408, Level.SUBWAYLEVEL)));
                       addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(90)));
                    theScript.AddTodo(new Todo(addInCharacter.startTime, i, Job.NPC, addInCharacter));
                }
                {
                    tempActions = new List<ScriptAction>();
                    // Second buyer, starting at 768. Its 7-second wait before MOVETO 896 is longer
                    // than the five 1-second waits the first buyer spends at 896 before walking
                    // off. That puts the two arrivals at 896 in sequence.
                    addInCharacter = new NPC(theHub.setOfLevels[i],
                       new Vector2(768, Level.SUBWAYLEVEL),
                       "Woman", 150, new GameScript(new List<ScriptAction>()), TimeSpan.FromSeconds(0)
                                           );
                    addInCharacter.startTime = TimeSpan.Zero;
                    addInCharacter.Name = "Gryta Norton";

                    // Click tooltip with a 3-second duration and RIGHT_LOW direction. It is queued
                    // before IDLE, so it is the first action in this buyer's script.
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, 
                        new ToolTip(TimeSpan.FromSeconds(3), "Doesn't eat anything orange. She read an article.", TOOLTIPTYPE.PERSONAL,
                        TOOLTIPTRIGGER.CLICKED,theHub.setOfLevels[i],addInCharacter.Name,"",TOOLTIP_DIRECTION.RIGHT_LOW)));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(7)));
                    // After the 7-second wait it steps into 896 and waits 2 s. It then repeats the
                    // first buyer's purchase step for step, including the register sound loaded
                    // again on this level.
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(896, Level.SUBWAYLEVEL)));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(2)));

                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.TALK_RIGHT));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.SET_OBJECT_HOLDING,
                        new Collectible(theHub.setOfLevels[i], Vector2.Zero, TypeOfObject.dollars)));

                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.HOLD_RIGHT));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
                    theHub.setOfLevels[i].LoadThisSound("action_register");
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.PLAY_SOUND, "action_register"));

                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.REMOVE_ITEM));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.SET_OBJECT_HOLDING,
                        new Collectible(theHub.setOfLevels[i], Vector2.Zero, TypeOfObject.ticket)));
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
                    theScript.AddTodo(new Todo(addInCharacter.startTime, i, Job.NPC, addInCharacter));
                }

                {
                    tempActions = new List<ScriptAction>();
                    // Child of the second buyer. Every x it uses is exactly 35 less than the
                    // adult's: start 733 vs 768, queue 861 vs 896, then 989 vs 1024 and 1373 vs
                    // 1408. It also starts with the same 7-second wait, so the pair keeps the same
                    // spacing throughout.
                    addInCharacter = new NPC(theHub.setOfLevels[i],
                       new Vector2(733, Level.SUBWAYLEVEL),
                       "Child", 150, new GameScript(new List<ScriptAction>()), TimeSpan.FromSeconds(0)
                                           );
                    addInCharacter.startTime = TimeSpan.Zero;
                    addInCharacter.Name = "Guinevere Norton";

                    // Click tooltip in LEFT_UP direction with no key argument, matching how the
                    // adult's bubble is built.
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, 
                        new ToolTip(TimeSpan.FromSeconds(3), "She is 6.",
                        TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.CLICKED,theHub.setOfLevels[i],addInCharacter.Name,"", TOOLTIP_DIRECTION.LEFT_UP)));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(7)));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(861, Level.SUBWAYLEVEL)));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(2)));

                    // Four 1-second waits, following the 2-second wait above, mirror the adult's 2
                    // s wait and four 1-second waits at 896. The child therefore heads for 989 at
                    // the same point the adult heads for 1024.
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(989, Level.SUBWAYLEVEL)));
                   addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
                   addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));

                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.REMOVE_ITEM));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(1373, Level.SUBWAYLEVEL)));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(90)));
                    theScript.AddTodo(new Todo(addInCharacter.startTime, i, Job.NPC, addInCharacter));
                }
                {
                    tempActions = new List<ScriptAction>();
                    // Third buyer, last in line at 704. After 7 s it moves into 768, the spot the
                    // second buyer leaves at the same moment, and holds there another 7 s. That
                    // covers the second buyer's 2 s plus four 1 s waits at 896 before it steps to
                    // 896 itself.
                    addInCharacter = new NPC(theHub.setOfLevels[i],
                       new Vector2(704, Level.SUBWAYLEVEL),
                       "MonsterA", 150, new GameScript(new List<ScriptAction>()), TimeSpan.FromSeconds(0)
                                           );
                    addInCharacter.startTime = TimeSpan.Zero;
                    addInCharacter.Name = "Linus Norton";

                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW,
                        new ToolTip(TimeSpan.FromSeconds(3), "Tries to order in Spanish at Mexican food restaurants.",
                        TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.CLICKED, theHub.setOfLevels[i], addInCharacter.Name, "", TOOLTIP_DIRECTION.LEFT_LOW)));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(7)));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(768, Level.SUBWAYLEVEL)));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(7)));

                    // From here on it runs the same purchase sequence as the other two buyers,
                    // with one addition after it reaches 1024.
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(896, Level.SUBWAYLEVEL)));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(2)));

                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.TALK_RIGHT));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.SET_OBJECT_HOLDING,
                        new Collectible(theHub.setOfLevels[i], Vector2.Zero, TypeOfObject.dollars)));

                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.HOLD_RIGHT));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
                    theHub.setOfLevels[i].LoadThisSound("action_register");
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.PLAY_SOUND, "action_register"));

                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.REMOVE_ITEM));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.SET_OBJECT_HOLDING,
                        new Collectible(theHub.setOfLevels[i], Vector2.Zero, TypeOfObject.ticket)));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.HOLD_RIGHT));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.STOPTALKING));

                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(1024, Level.SUBWAYLEVEL)));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
                    // Published after this last buyer reaches 1024 and waits 1 s, so ticket sales
                    // open only once all three purchases have played out. The clerk's reaction
                    // keyed to TICKETS_CAN_BE_PURCHASED runs from this action.
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.PUBLISH_TRIGGER, (int)TRAINING_EVENTS.TICKETS_CAN_BE_PURCHASED));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.REMOVE_ITEM));

                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(1408, Level.SUBWAYLEVEL)));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(90)));
                    theScript.AddTodo(new Todo(addInCharacter.startTime, i, Job.NPC, addInCharacter));
                }
                {
                    tempActions = new List<ScriptAction>();
                    // Guard at 1088. agro starts false here, and the first script action,
                    // BECOME_AGRO, turns it on once the script runs. The stopAgro reaction below
                    // turns it off again.
                    addInCharacter = new NPC(theHub.setOfLevels[i],
                       new Vector2(1088, Level.SUBWAYLEVEL),
                       "SecurityG", 150, new GameScript(new List<ScriptAction>()), TimeSpan.FromSeconds(0)
                                           );
                    addInCharacter.startTime = TimeSpan.Zero;
                    addInCharacter.agro = false;

                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.BECOME_AGRO));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(90)));

                    // Reaction to 117: IDLE, the register sound, STOP_BEING_AGRO, then a 90-second
                    // wait. In this file 117 is armed only inside the clerk's sales reaction, so
                    // this is the final link of the level's chain.
                    GameScript stopAgro = new GameScript();
                    
                    stopAgro.AddAction(new ScriptAction(Motion.IDLE));
                    // Loaded again even though earlier level 1 blocks loaded the same key, keeping
                    // each block that plays it self-contained.
                    theHub.setOfLevels[i].LoadThisSound("action_register");
                    stopAgro.AddAction(new ScriptAction(Motion.PLAY_SOUND, "action_register"));
                    stopAgro.AddAction(new ScriptAction(Motion.STOP_BEING_AGRO));
                    stopAgro.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(90)));
                    addInCharacter.AddReactionToEvent(117, stopAgro);
                    theScript.AddTodo(new Todo(addInCharacter.startTime, i, Job.NPC, addInCharacter));
                }


#endregion

#region Level 2
                // Level 2 stages a bomb carrier that drops a bomb at x 1024 and escapes through
                // door 1. Ghost tooltips explain the barricade and trash search, and an exit at
                // column 17 opens on event 999001.
                i = 2;
                {
                    // Same checkpoint ghost as on the earlier levels, now tagged with level 2.
                    tempActions  = new List<ScriptAction>();
                    addInCharacter = new NPC(theHub.setOfLevels[i],
                        new Vector2(1152, Level.SUBWAYLEVEL - 48),
                        "Ghost",150,new GameScript(tempActions),TimeSpan.FromSeconds(0)
                                            );
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.SET_A_CHECKPOINT));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT,TimeSpan.FromMinutes(3)));
                    theScript.AddTodo(new Todo(addInCharacter.startTime, i, Job.NPC, addInCharacter));
                }
                {
                    tempActions = new List<ScriptAction>();
                    addInCharacter = new NPC(theHub.setOfLevels[i],
                        new Vector2(576, Level.SUBWAYLEVEL - 48),
                        "Ghost", 150, new GameScript(tempActions), TimeSpan.FromSeconds(0)
                                            );
                    theScript.AddTodo(new Todo(TimeSpan.FromSeconds(0), i, Job.NPC, addInCharacter));

                    ToolTip theToolTip;
                    // The three "Did you know?" ghosts at x 576, 704 and 1024 are built the same
                    // way and differ only in text and in the TOOLTIP_DIRECTION passed: LEFT_UP,
                    // RIGHT_UP and RIGHT_LOW.
                    theToolTip = new ToolTip(TimeSpan.FromSeconds(10), "Early humans built simple structures\nmade out of mud and sticks.",
                        TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.CLICKED, theHub.setOfLevels[i], "Did you know?", "News/0",TOOLTIP_DIRECTION.LEFT_UP);
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theToolTip));

                }
                {
                    tempActions = new List<ScriptAction>();
                    addInCharacter = new NPC(theHub.setOfLevels[i],
                        new Vector2(704, Level.SUBWAYLEVEL - 48),
                        "Ghost", 150, new GameScript(tempActions), TimeSpan.FromSeconds(0)
                                            );
                    theScript.AddTodo(new Todo(TimeSpan.FromSeconds(0), i, Job.NPC, addInCharacter));

                    ToolTip theToolTip;
                    theToolTip = new ToolTip(TimeSpan.FromSeconds(10), "Earthen wares such as this pot\nwere used to store grains and water.",
                        TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.CLICKED, theHub.setOfLevels[i], "Did you know?", "News/0",TOOLTIP_DIRECTION.RIGHT_UP);
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theToolTip));

                }
                {
                    tempActions = new List<ScriptAction>();
                    addInCharacter = new NPC(theHub.setOfLevels[i],
                        new Vector2(1024, Level.SUBWAYLEVEL - 48),
                        "Ghost", 150, new GameScript(tempActions), TimeSpan.FromSeconds(0)
                                            );
                    theScript.AddTodo(new Todo(TimeSpan.FromSeconds(0), i, Job.NPC, addInCharacter));

                    ToolTip theToolTip;
                    theToolTip = new ToolTip(TimeSpan.FromSeconds(10), "Humans were once hunted by\npredators such as bears.",
                        TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.CLICKED, theHub.setOfLevels[i], "Did you know?", "News/0",TOOLTIP_DIRECTION.RIGHT_LOW);
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theToolTip));

                }
                {
                    // News ghost at door 1, 50 units above SUBWAYLEVEL rather than the 48 used by
                    // the other ghosts. It gets a NEWS tooltip on PROXIMITY_STARTED and takes its
                    // Name from characterName as it stands at this point.
                    addInCharacter = new NPC(theHub.setOfLevels[i],
                        new Vector2((int)Level.DOOR_NUMBER_1, Level.SUBWAYLEVEL - 50),
                        "Ghost", 150, new GameScript(new List<ScriptAction>()), TimeSpan.FromSeconds(0));
                    addInCharacter.Name = characterName;
                    ToolTip theToolTip;
                    theToolTip = new ToolTip(TimeSpan.FromSeconds(10), "Terrorists cannot be caught.\nBut, their bombs can.",
                        TOOLTIPTYPE.NEWS, TOOLTIPTRIGGER.PROXIMITY_STARTED, theHub.setOfLevels[i], addInCharacter.Name, "News/0",
                        TOOLTIP_DIRECTION.DEFAULT);
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theToolTip));
                    theScript.AddTodo(new Todo(addInCharacter.startTime, i, Job.NPC, addInCharacter));
                }
                {
                    tempActions  = new List<ScriptAction>();
                    // characterName is set here and read again by the three ghosts built later on
                    // this level. Assigning it before the NPC is built does not affect the
                    // constructor, which is given the "MonsterD" string.
                    characterName = "Black fang #234";
                    // Bomb carrier: starts at x 960 on GROUNDLEVEL holding a new aBomb, walks to
                    // (1024, SUBWAYLEVEL) and drops it to the right. It then runs at speed 200 to
                    // door 1, fades out, and finishes on a nine-minute WAIT.
                    addInCharacter = new NPC(theHub.setOfLevels[i],
                        new Vector2(960, Level.GROUNDLEVEL),
                        "MonsterD", 150, new GameScript(new List<ScriptAction>()), TimeSpan.FromSeconds(0)
                                            );
                    addInCharacter.Name = characterName;
                    addInCharacter.startTime = TimeSpan.Zero;
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.SET_OBJECT_HOLDING,
                        new Collectible(theHub.setOfLevels[i], Vector2.Zero, TypeOfObject.aBomb)));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(1024, Level.SUBWAYLEVEL)));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.DROP_RIGHT));
                    // RUNTO carries a speed argument that MOVETO does not; level 3 uses 200 and
                    // 250 for the guard's runs.
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(Level.DOOR_NUMBER_1, Level.SUBWAYLEVEL),200));
                   addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
                   addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
                   addInCharacter.theScript.AddAction(new ScriptAction(Motion.FADE_OUT));
                   addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(9)));
                   theScript.AddTodo(new Todo(addInCharacter.startTime, i, Job.NPC, addInCharacter));
                }

                {
                    // Barricade ghost at 1088 above the subway floor. It gets a 5-second news
                    // tooltip and this level's first-reset reaction, registered before the tooltip
                    // action is queued on its main script.
                    addInCharacter = new NPC(theHub.setOfLevels[i],
                        new Vector2(1088, Level.SUBWAYLEVEL - 50),
                        "Ghost", 150, new GameScript(new List<ScriptAction>()), TimeSpan.FromSeconds(0));
                    addInCharacter.Name = characterName;

                    ToolTip theToolTip = new ToolTip(TimeSpan.FromSeconds(5), "This fire barricade will\nremain locked until you clear out\nevery bomb in the room.",
                        TOOLTIPTYPE.NEWS, TOOLTIPTRIGGER.PROXIMITY_STARTED, theHub.setOfLevels[i], addInCharacter.Name, "News/0",
                        TOOLTIP_DIRECTION.DEFAULT);

                    GameScript fireOnce = new GameScript();
                        fireOnce.AddAction(new ScriptAction(Motion.TOOLTIP_CLEAR));
                                            fireOnce.AddAction(new ScriptAction(Motion.CLEAR_ALL_TRIGGERS_FROM_NPC));
                       fireOnce.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, new ToolTip(TimeSpan.FromSeconds(10), 
                        resetMessage,
                            TOOLTIPTYPE.FULL_PAGE, TOOLTIPTRIGGER.IMMEDIATE, theHub.setOfLevels[i], "Ghost", "News/0", 
                            TOOLTIP_DIRECTION.DEFAULT)));

                        addInCharacter.AddReactionToEvent((int)TRAINING_EVENTS.MESSAGE_FOR_YOUR_FIRST_RESET, 
                            fireOnce);

                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theToolTip));


                    theScript.AddTodo(new Todo(addInCharacter.startTime, i, Job.NPC, addInCharacter));

                    // Trash hint at 1088 on GROUNDLEVEL. CONTROLLER_TIP with PROXIMITY_STAY
                    // differs from the PROXIMITY_STARTED news tooltips, and
                    // GameplayScreen.ACTION_BUTTON is concatenated into the text at construction.
                    addInCharacter = new NPC(theHub.setOfLevels[i],
                        new Vector2(1088, Level.GROUNDLEVEL),
                        "Ghost", 150, new GameScript(new List<ScriptAction>()), TimeSpan.FromSeconds(0));
                    addInCharacter.Name = characterName;
                    theToolTip = new ToolTip(TimeSpan.FromSeconds(5), "Press " + GameplayScreen.ACTION_BUTTON + " to pick through trash",
                    TOOLTIPTYPE.CONTROLLER_TIP, TOOLTIPTRIGGER.PROXIMITY_STAY, theHub.setOfLevels[i], addInCharacter.Name, "", 
                        TOOLTIP_DIRECTION.DEFAULT);
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theToolTip));
                    theScript.AddTodo(new Todo(addInCharacter.startTime, i, Job.NPC, addInCharacter));

                    GameScript as1 = new GameScript();
                    // Exit ghost at (960, SUBWAYLEVEL - 25). Its script only waits three minutes,
                    // and its reaction to 999001 shows an EXIT_HERE_RIGHT tooltip with the
                    // IMMEDIATE trigger. The same exit ghost plus two opened tiles closes levels
                    // 2, 3, 4 and 5.
                    addInCharacter = new NPC(theHub.setOfLevels[i],
                        new Vector2(960, Level.SUBWAYLEVEL - 25),
                        "Ghost", 150, new GameScript(new List<ScriptAction>()), TimeSpan.FromSeconds(0));
                    addInCharacter.Name = characterName;
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(3)));
                    as1 = new GameScript();

                    theToolTip = new ToolTip(TimeSpan.FromSeconds(5), "Testing",
                    TOOLTIPTYPE.EXIT_HERE_RIGHT, TOOLTIPTRIGGER.IMMEDIATE, theHub.setOfLevels[i], addInCharacter.Name, "ExitTooltip",
                        TOOLTIP_DIRECTION.DEFAULT);
                    as1.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theToolTip));


                    addInCharacter.AddReactionToEvent(999001, as1);
                    theScript.AddTodo(new Todo(addInCharacter.startTime, i, Job.NPC, addInCharacter));
                  

                	theScript.AddEvent(999001, 
	            	         ref theHub.setOfLevels,
	    	            	 i,
		            	 new Todo(
			            	  TimeSpan.Zero,
			            	  i,
			            	  Job.TILE_MODIFICATION,
			            	  ObstacleEventReactions.OPEN,
		            	          new Vector2(18 - 1, Level.SUBWAYLEVEL / 48 - 1)
				               )  );

              	// Second cell of the opening, one row below the first in the arithmetic (row - 2
              	// instead of - 1), at the same column 17 and under the same 999001 id.
              	theScript.AddEvent(999001, 
	            	         ref theHub.setOfLevels,
	    	            	 i,
		            	 new Todo(
			            	  TimeSpan.Zero,
			            	  i,
			            	  Job.TILE_MODIFICATION,
			            	  ObstacleEventReactions.OPEN,
		            	          new Vector2(18 - 1, Level.SUBWAYLEVEL / 48 - 2)
				               )  );
                }
#endregion

#region Level 3
                // Level 3 has four mummy obstacles, a guard at 704 who reacts to clicks on each of
                // them, and a child who clicks two of them on a timer and publishes ids that send
                // the guard after it.
                i = 3;
                {
                    // Same checkpoint ghost as on the earlier levels, now tagged with level 3.
                    tempActions  = new List<ScriptAction>();
                    addInCharacter = new NPC(theHub.setOfLevels[i],
                        new Vector2(1152, Level.SUBWAYLEVEL - 48),
                        "Ghost",150,new GameScript(tempActions),TimeSpan.FromSeconds(0)
                                            );
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.SET_A_CHECKPOINT));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT,TimeSpan.FromMinutes(3)));
                    theScript.AddTodo(new Todo(addInCharacter.startTime, i, Job.NPC, addInCharacter));
                }
                {
                    // News ghost at door 1 with Name set to "News" and a zero start time. It shows
                    // a proximity hint and also carries this level's first-reset reaction.
                    addInCharacter = new NPC(theHub.setOfLevels[i],
                        new Vector2((int)Level.DOOR_NUMBER_1, Level.SUBWAYLEVEL - 50),
                        "Ghost", 150, new GameScript(new List<ScriptAction>()), TimeSpan.FromSeconds(0));
                    addInCharacter.Name = "News";
                    addInCharacter.startTime = TimeSpan.FromSeconds(0);

                    ToolTip theToolTip = new ToolTip(TimeSpan.FromSeconds(10), "Watch people\nRemember their schedule\nSo you can intercept the bombs.",
                        TOOLTIPTYPE.NEWS, TOOLTIPTRIGGER.PROXIMITY_STARTED, theHub.setOfLevels[i], addInCharacter.Name, "News/0",
                        TOOLTIP_DIRECTION.DEFAULT);
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theToolTip));

                    GameScript fireOnce = new GameScript();
                    fireOnce.AddAction(new ScriptAction(Motion.TOOLTIP_CLEAR));
                    fireOnce.AddAction(new ScriptAction(Motion.CLEAR_ALL_TRIGGERS_FROM_NPC));
                    fireOnce.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, new ToolTip(TimeSpan.FromSeconds(10),
                        resetMessage,
                            TOOLTIPTYPE.FULL_PAGE, TOOLTIPTRIGGER.IMMEDIATE, theHub.setOfLevels[i], "Ghost", "News/0",
                            TOOLTIP_DIRECTION.DEFAULT)));

                    addInCharacter.AddReactionToEvent((int)TRAINING_EVENTS.MESSAGE_FOR_YOUR_FIRST_RESET,
                        fireOnce);
                    theScript.AddTodo(new Todo(addInCharacter.startTime, i, Job.NPC, addInCharacter));
                }
                {
                    tempActions = new List<ScriptAction>();
                    characterName = "Ticket 2";
                    // Two standing NPCs at 320 and 355 whose names are set directly with literals.
                    // Each carries a 3-second click tooltip, then IDLE and a ten-minute WAIT.
                    addInCharacter = new NPC(theHub.setOfLevels[i],
                        new Vector2(320, Level.SUBWAYLEVEL),
                        "Woman", 150, new GameScript(tempActions), TimeSpan.FromSeconds(0)
                                            );
                    addInCharacter.Name = "Cecilia Murdoch";
                    addInCharacter.startTime = TimeSpan.Zero;

                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW,
                        new ToolTip(TimeSpan.FromSeconds(3), "History!",
                        TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.CLICKED, theHub.setOfLevels[i], addInCharacter.Name, "", TOOLTIP_DIRECTION.LEFT_UP)));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(10)));
                    theScript.AddTodo(new Todo(addInCharacter.startTime, i, Job.NPC, addInCharacter));
                }
                {
                    tempActions = new List<ScriptAction>();
                    characterName = "Ticket 2";
                    addInCharacter = new NPC(theHub.setOfLevels[i],
                        new Vector2(355, Level.SUBWAYLEVEL),
                        "Child", 150, new GameScript(tempActions), TimeSpan.FromSeconds(0)
                                            );
                    addInCharacter.Name = "Katherine Murdoch";
                    addInCharacter.startTime = TimeSpan.Zero;

                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW,
                        new ToolTip(TimeSpan.FromSeconds(3), "Keeps her hands in her pockets.",
                        TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.CLICKED, theHub.setOfLevels[i], addInCharacter.Name, "", TOOLTIP_DIRECTION.RIGHT_UP)));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(10)));
                    theScript.AddTodo(new Todo(addInCharacter.startTime, i, Job.NPC, addInCharacter));
                }
                {
                    // Four mummies, at x 192, 448, 768 and 1024. Each has its own click id (226,
                    // 2210, 2214, 2218) that the guard reacts to, can be triggered up to 10 times,
                    // and listens for 980 to cancel and 981 to resume interaction. Every mummy
                    // listens to the same two ids, so one publish of 980 or 981 affects all four
                    // at once.
                    addInObstacle = new Obstacle(theHub.setOfLevels[i],
                        new Vector2(192, Level.SUBWAYLEVEL),
                        "Mummy");
                    addInObstacle.setEventClickTrigger(226);
                    addInObstacle.numTimesCanBeTriggered = 10;
                    addInObstacle.addListenerForEvent(980, ObstacleEventReactions.CANCEL_INTERACTION);
                    addInObstacle.addListenerForEvent(981, ObstacleEventReactions.RESUME_INTERACTION);
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.CHANGE_PLACE_ON_STAGE, StageLocation.BEHIND_FRONTSCENERY));
                    theScript.AddTodo(new Todo(TimeSpan.Zero, i, Job.OBSTACLE, addInObstacle));

                    addInObstacle = new Obstacle(theHub.setOfLevels[i],
                        new Vector2(448, Level.SUBWAYLEVEL),
                        "Mummy");
                    addInObstacle.setEventClickTrigger(2210);
                    addInObstacle.numTimesCanBeTriggered = 10;
                    addInObstacle.addListenerForEvent(980, ObstacleEventReactions.CANCEL_INTERACTION);
                    addInObstacle.addListenerForEvent(981, ObstacleEventReactions.RESUME_INTERACTION);
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.CHANGE_PLACE_ON_STAGE, StageLocation.BEHIND_FRONTSCENERY));
                    theScript.AddTodo(new Todo(TimeSpan.Zero, i, Job.OBSTACLE, addInObstacle));

                    addInObstacle = new Obstacle(theHub.setOfLevels[i],
                        new Vector2(768, Level.SUBWAYLEVEL),
                        "Mummy");
                    addInObstacle.setEventClickTrigger(2214);
                    addInObstacle.numTimesCanBeTriggered = 10;
                    addInObstacle.addListenerForEvent(980, ObstacleEventReactions.CANCEL_INTERACTION);
                    addInObstacle.addListenerForEvent(981, ObstacleEventReactions.RESUME_INTERACTION);
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.CHANGE_PLACE_ON_STAGE, StageLocation.BEHIND_FRONTSCENERY));
                    // Only the mummy at 768 is given a held Collectible, an aBomb. The other three
                    // hold nothing.
                    addInObstacle.setObjectHolding(new Collectible(theHub.setOfLevels[i], Vector2.Zero, TypeOfObject.aBomb));
                    theScript.AddTodo(new Todo(TimeSpan.Zero, i, Job.OBSTACLE, addInObstacle));

                    addInObstacle = new Obstacle(theHub.setOfLevels[i],
                        new Vector2(1024, Level.SUBWAYLEVEL),
                        "Mummy");
                    addInObstacle.setEventClickTrigger(2218);
                    addInObstacle.numTimesCanBeTriggered = 10;
                    addInObstacle.addListenerForEvent(980, ObstacleEventReactions.CANCEL_INTERACTION);
                    addInObstacle.addListenerForEvent(981, ObstacleEventReactions.RESUME_INTERACTION);
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.CHANGE_PLACE_ON_STAGE, StageLocation.BEHIND_FRONTSCENERY));
                    theScript.AddTodo(new Todo(TimeSpan.Zero, i, Job.OBSTACLE, addInObstacle));
                }
                {
                    tempActions = new List<ScriptAction>();
                    characterName = "Tony Villenueve";
                    // Guard at 704 with a click tooltip and an IDLE. Six reactions are attached to
                    // this one NPC below. Each reaction ends with a walk back to 704 and a
                    // 10-second wait, so the guard returns to the same post whichever one ran.
                    addInCharacter = new NPC(theHub.setOfLevels[i],
                        new Vector2(704, Level.SUBWAYLEVEL),
                        "SecurityG", 150, new GameScript(tempActions), TimeSpan.FromSeconds(0)
                                            );
                    addInCharacter.Name = characterName;
                    ToolTip theToolTip = new ToolTip(TimeSpan.FromSeconds(10), "Hands off the mummies, son.",
                        TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.CLICKED, theHub.setOfLevels[i], addInCharacter.Name, "",
                        TOOLTIP_DIRECTION.RIGHT_LOW);
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theToolTip));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));

                    // Mummy reaction pattern: publish 980 so all four mummies cancel interaction,
                    // show the NO_TOUCH_MUMMY chat, run at 200 to a point near the clicked mummy
                    // (320 for the one at 192), and wait 3 s. It then stops talking and publishes
                    // 981 before walking back, so the mummies resume while the guard is still
                    // returning.
                    GameScript guardRunsToMummy1 = new GameScript();
                    guardRunsToMummy1.AddAction(new ScriptAction(Motion.PUBLISH_TRIGGER, 980));
                    guardRunsToMummy1.AddAction(new ScriptAction(Motion.SHOW_CUSTOM_CHAT, CUSTOM_CHAT.NO_TOUCH_MUMMY));
                    guardRunsToMummy1.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(320, Level.SUBWAYLEVEL), 200));
                    guardRunsToMummy1.AddAction(new ScriptAction(Motion.IDLE));
                    guardRunsToMummy1.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(3)));
                    guardRunsToMummy1.AddAction(new ScriptAction(Motion.STOPTALKING));
                    guardRunsToMummy1.AddAction(new ScriptAction(Motion.PUBLISH_TRIGGER, 981));
                    guardRunsToMummy1.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(704, Level.SUBWAYLEVEL)));
                    guardRunsToMummy1.AddAction(new ScriptAction(Motion.IDLE));
                    guardRunsToMummy1.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(10)));
                    addInCharacter.AddReactionToEvent(226, guardRunsToMummy1);

                    // For the mummy at 448 (id 2210) the guard runs to 512, 64 to its right, then
                    // follows the same cancel, chat, resume, return order as the first reaction.
                    GameScript guardRunsToMummy2 = new GameScript();
                    guardRunsToMummy2.AddAction(new ScriptAction(Motion.PUBLISH_TRIGGER, 980));
                    guardRunsToMummy2.AddAction(new ScriptAction(Motion.SHOW_CUSTOM_CHAT, CUSTOM_CHAT.NO_TOUCH_MUMMY));
                    guardRunsToMummy2.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(512, Level.SUBWAYLEVEL), 200));
                    guardRunsToMummy2.AddAction(new ScriptAction(Motion.IDLE));
                    guardRunsToMummy2.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(3)));
                    guardRunsToMummy2.AddAction(new ScriptAction(Motion.STOPTALKING));
                    guardRunsToMummy2.AddAction(new ScriptAction(Motion.PUBLISH_TRIGGER, 981));
                    guardRunsToMummy2.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(704, Level.SUBWAYLEVEL)));
                    guardRunsToMummy2.AddAction(new ScriptAction(Motion.IDLE));
                    guardRunsToMummy2.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(10)));
                    addInCharacter.AddReactionToEvent(2210, guardRunsToMummy2);

                    // For the mummy at 768 (id 2214) the run target is 704, the guard's own post,
                    // so from there this run covers no distance before the 3-second wait.
                    GameScript guardRunsToMummy3 = new GameScript();
                    guardRunsToMummy3.AddAction(new ScriptAction(Motion.PUBLISH_TRIGGER, 980));
                    guardRunsToMummy3.AddAction(new ScriptAction(Motion.SHOW_CUSTOM_CHAT, CUSTOM_CHAT.NO_TOUCH_MUMMY));
                    guardRunsToMummy3.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(704, Level.SUBWAYLEVEL), 200));
                    guardRunsToMummy3.AddAction(new ScriptAction(Motion.IDLE));
                    guardRunsToMummy3.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(3)));
                    guardRunsToMummy3.AddAction(new ScriptAction(Motion.STOPTALKING));
                    guardRunsToMummy3.AddAction(new ScriptAction(Motion.PUBLISH_TRIGGER, 981));
                    guardRunsToMummy3.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(704, Level.SUBWAYLEVEL)));
                    guardRunsToMummy3.AddAction(new ScriptAction(Motion.IDLE));
                    guardRunsToMummy3.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(10)));
                    addInCharacter.AddReactionToEvent(2214, guardRunsToMummy3);

                    // For the mummy at 1024 (id 2218), the farthest from the post, the guard runs
                    // to 960 at speed 250 instead of 200.
                    GameScript guardRunsToMummy4 = new GameScript();
                    guardRunsToMummy4.AddAction(new ScriptAction(Motion.PUBLISH_TRIGGER, 980));
                    guardRunsToMummy4.AddAction(new ScriptAction(Motion.SHOW_CUSTOM_CHAT, CUSTOM_CHAT.NO_TOUCH_MUMMY));
                    guardRunsToMummy4.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(960, Level.SUBWAYLEVEL), 250));
                    guardRunsToMummy4.AddAction(new ScriptAction(Motion.IDLE));
                    guardRunsToMummy4.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(3)));
                    guardRunsToMummy4.AddAction(new ScriptAction(Motion.STOPTALKING));
                    guardRunsToMummy4.AddAction(new ScriptAction(Motion.PUBLISH_TRIGGER, 981));
                    guardRunsToMummy4.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(704, Level.SUBWAYLEVEL)));
                    guardRunsToMummy4.AddAction(new ScriptAction(Motion.IDLE));
                    guardRunsToMummy4.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(10)));
                    addInCharacter.AddReactionToEvent(2218, guardRunsToMummy4);

                    // The child-chase reactions differ from the mummy ones. They publish 981 first
                    // instead of 980, wait 5 s instead of 3 s, and wrap the run in
                    // PREVENT_INTERRUPTION and ALLOW_INTERRUPTION. Id 2222 sends the guard to 960,
                    // beside the mummy at 1024.
                    GameScript guardChasesChild1 = new GameScript();
                    guardChasesChild1.AddAction(new ScriptAction(Motion.PUBLISH_TRIGGER, 981));
                    guardChasesChild1.AddAction(new ScriptAction(Motion.SHOW_CUSTOM_CHAT, CUSTOM_CHAT.NO_TOUCH_MUMMY));
                    guardChasesChild1.AddAction(new ScriptAction(Motion.PREVENT_INTERRUPTION));
                    guardChasesChild1.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(960, Level.SUBWAYLEVEL), 250));
                    guardChasesChild1.AddAction(new ScriptAction(Motion.IDLE));
                    guardChasesChild1.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(5)));
                    guardChasesChild1.AddAction(new ScriptAction(Motion.STOPTALKING));
                    guardChasesChild1.AddAction(new ScriptAction(Motion.ALLOW_INTERRUPTION));
                    guardChasesChild1.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(704, Level.SUBWAYLEVEL)));
                    guardChasesChild1.AddAction(new ScriptAction(Motion.IDLE));
                    guardChasesChild1.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(10)));
                    addInCharacter.AddReactionToEvent(2222, guardChasesChild1);
                    theScript.AddTodo(new Todo(addInCharacter.startTime, i, Job.NPC, addInCharacter));

                    // Chase for id 1111, which the child publishes at the mummy at 192. The guard
                    // runs to 256 at speed 250, then returns to 704 the same way as in the first
                    // chase.
                    GameScript guardChasesChild2 = new GameScript();
                    guardChasesChild2.AddAction(new ScriptAction(Motion.PUBLISH_TRIGGER, 981));
                    guardChasesChild2.AddAction(new ScriptAction(Motion.SHOW_CUSTOM_CHAT, CUSTOM_CHAT.NO_TOUCH_MUMMY));
                    guardChasesChild2.AddAction(new ScriptAction(Motion.PREVENT_INTERRUPTION));
                    guardChasesChild2.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(256, Level.SUBWAYLEVEL), 250));
                    guardChasesChild2.AddAction(new ScriptAction(Motion.IDLE));
                    guardChasesChild2.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(5)));
                    guardChasesChild2.AddAction(new ScriptAction(Motion.STOPTALKING));
                    guardChasesChild2.AddAction(new ScriptAction(Motion.ALLOW_INTERRUPTION));
                    guardChasesChild2.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(704, Level.SUBWAYLEVEL)));
                    guardChasesChild2.AddAction(new ScriptAction(Motion.IDLE));
                    guardChasesChild2.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(10)));
                    addInCharacter.AddReactionToEvent(1111, guardChasesChild2);
                    theScript.AddTodo(new Todo(addInCharacter.startTime, i, Job.NPC, addInCharacter));
                }
                {
                    // Child at 384. After 5 s it walks to the mummy at 1024, clicks, and publishes
                    // 2222. It waits 10 s, walks to the mummy at 192, clicks, and publishes 1111.
                    // These are the guard's chase ids, not the mummies' own click ids, so the
                    // child triggers the chase reactions and not the mummy reactions.
                    tempActions = new List<ScriptAction>();
                    addInCharacter = new NPC(theHub.setOfLevels[i],
                        new Vector2(384, Level.SUBWAYLEVEL),
                        "Child", 150, new GameScript(tempActions), TimeSpan.FromSeconds(0)
                                            );
                    // characterName is set here and then copied into the exit ghost built in the
                    // next block.
                    characterName = "Jordan Stephens";
                    addInCharacter.Name = characterName;

                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(5)));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(1024, Level.SUBWAYLEVEL)));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.CLICK_OBJECT));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.PUBLISH_TRIGGER, 2222));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(10)));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(192, Level.SUBWAYLEVEL)));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.CLICK_OBJECT));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.PUBLISH_TRIGGER, 1111));
                    theScript.AddTodo(new Todo(addInCharacter.startTime, i, Job.NPC, addInCharacter));
                }
                {
                    // Exit ghost for level 3, built like the one on level 2. Its reaction to
                    // 999001 shows the exit tooltip, and the same event opens column 17 on the two
                    // rows computed from SUBWAYLEVEL.
                    addInCharacter = new NPC(theHub.setOfLevels[i],
                        new Vector2(960, Level.SUBWAYLEVEL - 25),
                        "Ghost", 150, new GameScript(new List<ScriptAction>()), TimeSpan.FromSeconds(0));
                    addInCharacter.Name = characterName;
                    ToolTip theToolTip = new ToolTip(TimeSpan.FromSeconds(5), "Testing",
                    TOOLTIPTYPE.EXIT_HERE_RIGHT, TOOLTIPTRIGGER.IMMEDIATE, theHub.setOfLevels[i], addInCharacter.Name, "ExitTooltip",
                        TOOLTIP_DIRECTION.DEFAULT);
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(3)));
                    GameScript exitScript = new GameScript();
                    exitScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theToolTip));
                    addInCharacter.AddReactionToEvent(999001, exitScript);
                    theScript.AddTodo(new Todo(addInCharacter.startTime, i, Job.NPC, addInCharacter));
                    theScript.AddEvent(999001,
                             ref theHub.setOfLevels,
                             i,
                         new Todo(
                              TimeSpan.Zero,
                              i,
                              Job.TILE_MODIFICATION,
                              ObstacleEventReactions.OPEN,
                                  new Vector2(18 - 1, Level.SUBWAYLEVEL / 48 - 1)
                               )  );

                    theScript.AddEvent(999001,
                             ref theHub.setOfLevels,
                             i,
                         new Todo(
                              TimeSpan.Zero,
                              i,
                              Job.TILE_MODIFICATION,
                              ObstacleEventReactions.OPEN,
                                  new Vector2(18 - 1, Level.SUBWAYLEVEL / 48 - 2)
                               )  );
                }
#endregion

#region Level 4
                // Level 4 has two touch plates that share event 21402. Stepping on either shuts
                // two-cell barriers at columns 6 and 14 on GROUNDLEVEL and makes the ghost at 1024
                // show its security note. The level also holds fast-forward, restart and exit
                // hints.
                i = 4;
                {
                    // Same checkpoint ghost as on the earlier levels, now tagged with level 4.
                    tempActions  = new List<ScriptAction>();
                    addInCharacter = new NPC(theHub.setOfLevels[i],
                        new Vector2(1152, Level.SUBWAYLEVEL - 48),
                        "Ghost",150,new GameScript(tempActions),TimeSpan.FromSeconds(0)
                                            );
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.SET_A_CHECKPOINT));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT,TimeSpan.FromMinutes(3)));
                    theScript.AddTodo(new Todo(addInCharacter.startTime, i, Job.NPC, addInCharacter));
                }
                {
                    // Plate at x 256 on GROUNDLEVEL. setEventNoClickTrigger raises 21402 without a
                    // click, unlike the mummies' setEventClickTrigger, and the plate at 1024 below
                    // uses the same id.
                    addInObstacle = new Obstacle(theHub.setOfLevels[i],
                        new Vector2(256, Level.GROUNDLEVEL),
                        "eventTouchPlate");

                        addInObstacle.setEventNoClickTrigger(21402);
                        theScript.AddTodo(new Todo(TimeSpan.Zero, i, Job.OBSTACLE, addInObstacle));

				addInReaction = Job.TILE_MODIFICATION;

		    	theScript.AddEvent(21402, 
		            ref theHub.setOfLevels,
		    	  i,
		            new Todo(
			              TimeSpan.Zero,
			              i,
			              addInReaction,
			              ObstacleEventReactions.SHUT,
		                  new Vector2(6 , Level.GROUNDLEVEL / 48 - 1)
				    )  );

		    theScript.AddEvent(21402, 
		            ref theHub.setOfLevels,
		    	  i,
		            new Todo(
			              TimeSpan.Zero,
			              i,
			              addInReaction,
			              ObstacleEventReactions.SHUT,
		                  new Vector2(6 , Level.GROUNDLEVEL / 48 - 2)
				    )  );

                    // Ghost at 128, 48 above GROUNDLEVEL, with a proximity news hint. Its Name
                    // comes from characterName as last set on level 3.
                    addInCharacter = new NPC(theHub.setOfLevels[i],
                        new Vector2(128, Level.GROUNDLEVEL - 48),
                        "Ghost", 150, new GameScript(new List<ScriptAction>()), TimeSpan.FromSeconds(0)
                                            );
                    addInCharacter.Name = characterName;
                    ToolTip theToolTip = new ToolTip(TimeSpan.FromSeconds(10), "ATTENTION: Just let time run out.\nYou can't die.\nIt's a miracle really.",
                        TOOLTIPTYPE.NEWS, TOOLTIPTRIGGER.PROXIMITY_STARTED, theHub.setOfLevels[i], addInCharacter.Name, "News/0",
                        TOOLTIP_DIRECTION.DEFAULT);
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theToolTip));
                    theScript.AddTodo(new Todo(addInCharacter.startTime, i, Job.NPC, addInCharacter));

                    // Second plate at x 1024; its pair of AddEvent calls below shuts column 14.
                    addInObstacle = new Obstacle(theHub.setOfLevels[i],
                        new Vector2(1024, Level.GROUNDLEVEL),
                        "eventTouchPlate");
                        addInObstacle.setEventNoClickTrigger(21402);
                        theScript.AddTodo(new Todo(TimeSpan.Zero, i, Job.OBSTACLE, addInObstacle));

				addInReaction = Job.TILE_MODIFICATION;

		    	// SHUT column 14 at the same two rows as column 6, so both barriers are two cells
		    	// high and close on the same event.
		    	theScript.AddEvent(21402, 
		            ref theHub.setOfLevels,
		    	  i,
		            new Todo(
			              TimeSpan.Zero,
			              i,
			              addInReaction,
			              ObstacleEventReactions.SHUT,
		                  new Vector2(14 , Level.GROUNDLEVEL / 48 - 1)
				    )  );

		    theScript.AddEvent(21402, 
		            ref theHub.setOfLevels,
		    	  i,
		            new Todo(
			              TimeSpan.Zero,
			              i,
			              addInReaction,
			              ObstacleEventReactions.SHUT,
		                  new Vector2(14 , Level.GROUNDLEVEL / 48 - 2)
				    ) );

                    // Ghost at 1024 above GROUNDLEVEL, above the second plate. Its main script
                    // holds only IDLE, and its tooltip sits only in the hightTemp reaction. The
                    // note therefore shows after 21402 fires, not on approach.
                    addInCharacter = new NPC(theHub.setOfLevels[i],
                        new Vector2(1024, Level.GROUNDLEVEL - 48),
                        "Ghost", 150, new GameScript(new List<ScriptAction>()), TimeSpan.FromSeconds(0)
                                            );
                    addInCharacter.Name = characterName;
                    theToolTip = new ToolTip(TimeSpan.FromSeconds(10), "ATTENTION: Don't Panic.\nSecurity systems\n" +
                        "are unable to stop a man who is\nun-stuck from time.",
                        TOOLTIPTYPE.NEWS, TOOLTIPTRIGGER.PROXIMITY_STARTED, theHub.setOfLevels[i], addInCharacter.Name, "News/0",
                        TOOLTIP_DIRECTION.DEFAULT);

                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
                    GameScript hightTemp = new GameScript();
                       hightTemp.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theToolTip));
                       hightTemp.AddAction(new ScriptAction(Motion.IDLE));
                    addInCharacter.AddReactionToEvent
                        (21402, hightTemp);

                    theScript.AddTodo(new Todo(addInCharacter.startTime, i, Job.NPC, addInCharacter));

                    // Fast-forward hint at 1088 on GROUNDLEVEL. PROXIMITY_STAY with
                    // GameplayScreen.FAST_FOWARD is concatenated at construction, like the level 1
                    // hint.
                    addInCharacter = new NPC(theHub.setOfLevels[i],
                       new Vector2(1088, Level.GROUNDLEVEL),
                        "Ghost", 150, new GameScript(new List<ScriptAction>()), TimeSpan.FromSeconds(0)
                                            );
                    addInCharacter.Name = characterName;
                    theToolTip = new ToolTip(TimeSpan.FromSeconds(5), "Press " + GameplayScreen.FAST_FOWARD + " to fast forward.",
                    TOOLTIPTYPE.CONTROLLER_TIP, TOOLTIPTRIGGER.PROXIMITY_STAY, theHub.setOfLevels[i], addInCharacter.Name, "", 
                        TOOLTIP_DIRECTION.DEFAULT);
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theToolTip));
                    theScript.AddTodo(new Todo(addInCharacter.startTime, i, Job.NPC, addInCharacter));

                    // Ghost at 192 above the subway floor with a proximity news hint and the
                    // level's first-reset reaction. Its IDLE is queued among the fireOnce1 lines,
                    // but it goes to the ghost's main script after the tooltip, not into the
                    // reaction.
                    addInCharacter = new NPC(theHub.setOfLevels[i],
                       new Vector2(192, Level.SUBWAYLEVEL - 48),
                       "Ghost", 150, new GameScript(new List<ScriptAction>()), TimeSpan.FromSeconds(0));
                    addInCharacter.Name = characterName;
                    theToolTip = new ToolTip(TimeSpan.FromSeconds(10), "Attention: Allowing time to expire\ncan be used to your advantage.",
                        TOOLTIPTYPE.NEWS, TOOLTIPTRIGGER.PROXIMITY_STARTED, theHub.setOfLevels[i], addInCharacter.Name, "News/0", TOOLTIP_DIRECTION.DEFAULT);
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theToolTip));

                    GameScript fireOnce1 = new GameScript();
                        addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
                        fireOnce1.AddAction(new ScriptAction(Motion.TOOLTIP_CLEAR));
                        fireOnce1.AddAction(new ScriptAction(Motion.CLEAR_ALL_TRIGGERS_FROM_NPC));
                       fireOnce1.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, new ToolTip(TimeSpan.FromSeconds(10), 
                        resetMessage,
                            TOOLTIPTYPE.FULL_PAGE, TOOLTIPTRIGGER.IMMEDIATE, theHub.setOfLevels[i], "Ghost", "News/0", 
                            TOOLTIP_DIRECTION.DEFAULT)));

                        addInCharacter.AddReactionToEvent((int)TRAINING_EVENTS.MESSAGE_FOR_YOUR_FIRST_RESET, 
                            fireOnce1);


                    theScript.AddTodo(new Todo(addInCharacter.startTime, i, Job.NPC, addInCharacter));

                    // Restart hint at 256 on GROUNDLEVEL, the same x as the first touch plate.
                    addInCharacter = new NPC(theHub.setOfLevels[i],
                        new Vector2(256, Level.GROUNDLEVEL),
                        "Ghost", 150, new GameScript(new List<ScriptAction>()), TimeSpan.FromSeconds(0)
                                            );
                    addInCharacter.Name = characterName;
                    theToolTip = new ToolTip(TimeSpan.FromSeconds(5), "Select Restart Day from the menu to start over.",
                    TOOLTIPTYPE.CONTROLLER_TIP, TOOLTIPTRIGGER.PROXIMITY_STAY, theHub.setOfLevels[i], addInCharacter.Name, "", 
                        TOOLTIP_DIRECTION.DEFAULT);
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theToolTip));
                    theScript.AddTodo(new Todo(addInCharacter.startTime, i, Job.NPC, addInCharacter));


                    // Exit ghost for level 4, matching levels 2 and 3. The AddEvent pair below
                    // opens column 17 on the two SUBWAYLEVEL rows when 999001 fires.
                    addInCharacter = new NPC(theHub.setOfLevels[i],
                        new Vector2(960, Level.SUBWAYLEVEL - 25),
                        "Ghost", 150, new GameScript(new List<ScriptAction>()), TimeSpan.FromSeconds(0));
                    addInCharacter.Name = characterName;
                    theToolTip = new ToolTip(TimeSpan.FromSeconds(5), "Testing",
                    TOOLTIPTYPE.EXIT_HERE_RIGHT, TOOLTIPTRIGGER.IMMEDIATE, theHub.setOfLevels[i], addInCharacter.Name, "ExitTooltip",
                        TOOLTIP_DIRECTION.DEFAULT);
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(3)));
                    GameScript as3 = new GameScript();
                    as3.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theToolTip));
                    addInCharacter.AddReactionToEvent(999001, as3);
                    theScript.AddTodo(new Todo(addInCharacter.startTime, i, Job.NPC, addInCharacter));
                    theScript.AddEvent(999001, 
	            	         ref theHub.setOfLevels,
	    	            	 i,
		            	 new Todo(
			            	  TimeSpan.Zero,
			            	  i,
			            	  Job.TILE_MODIFICATION,
			            	  ObstacleEventReactions.OPEN,
		            	          new Vector2(18 - 1, Level.SUBWAYLEVEL / 48 - 1)
				               )  );

              	theScript.AddEvent(999001, 
	            	         ref theHub.setOfLevels,
	    	            	 i,
		            	 new Todo(
			            	  TimeSpan.Zero,
			            	  i,
			            	  Job.TILE_MODIFICATION,
			            	  ObstacleEventReactions.OPEN,
		            	          new Vector2(18 - 1, Level.SUBWAYLEVEL / 48 - 2)
				               )  );
                }

#endregion

#region Level 5
                // Level 5 has a keypad at x 896 on GROUNDLEVEL that raises 812 and opens column
                // 12. The clue to its code sits in the tooltips of the NPCs on this level.
                i = 5;
                {
                    // Same checkpoint ghost as on the earlier levels, now tagged with level 5.
                    tempActions  = new List<ScriptAction>();
                    addInCharacter = new NPC(theHub.setOfLevels[i],
                        new Vector2(1152, Level.SUBWAYLEVEL - 48),
                        "Ghost",150,new GameScript(tempActions),TimeSpan.FromSeconds(0)
                                            );
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.SET_A_CHECKPOINT));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT,TimeSpan.FromMinutes(3)));
                    theScript.AddTodo(new Todo(addInCharacter.startTime, i, Job.NPC, addInCharacter));
                }
                {
                    addInObstacle = new Obstacle(theHub.setOfLevels[i],
                        new Vector2(896,
                        Level.GROUNDLEVEL),
                        "Keypad");
                        // keypadPassword is 1967, the same number as the tooltip marked
                        // isImportant on the NPC at 960 below. The news ghost's hint says
                        // important information carries red icons, and the guard's tooltip
                        // mentions personal info used for codes. Changing the password or that
                        // tooltip alone breaks the link between them. The keypad also starts
                        // non-aggressive and raises 812 on click.
                        addInObstacle.keypadPassword = 1967;
                        addInObstacle.agro = false;
                        addInObstacle.setEventClickTrigger(812);
                        theScript.AddTodo(new Todo(TimeSpan.Zero, i, Job.OBSTACLE, addInObstacle));
                }
                {
                    // News ghost at door 1 with Name "News". The first-reset reaction is
                    // registered before its "red icons" tooltip is queued.
                    tempActions = new List<ScriptAction>();
                    addInCharacter = new NPC(theHub.setOfLevels[i],
                        new Vector2((int)Level.DOOR_NUMBER_1, Level.SUBWAYLEVEL - 50),
                        "Ghost", 150, new GameScript(new List<ScriptAction>()), TimeSpan.FromSeconds(0));
                    addInCharacter.Name = "News";
                    addInCharacter.startTime = TimeSpan.FromSeconds(0);

                    ToolTip theToolTip = new ToolTip(TimeSpan.FromSeconds(10), "Important information\nis identified with\nred icons.",
                        TOOLTIPTYPE.NEWS, TOOLTIPTRIGGER.PROXIMITY_STARTED, theHub.setOfLevels[i], addInCharacter.Name, "News/0",
                        TOOLTIP_DIRECTION.DEFAULT);

                    GameScript fireOnce2 = new GameScript();
                        fireOnce2.AddAction(new ScriptAction(Motion.TOOLTIP_CLEAR));
                        fireOnce2.AddAction(new ScriptAction(Motion.CLEAR_ALL_TRIGGERS_FROM_NPC));
                        fireOnce2.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, new ToolTip(TimeSpan.FromSeconds(10), 
                        resetMessage,
                            TOOLTIPTYPE.FULL_PAGE, TOOLTIPTRIGGER.IMMEDIATE, theHub.setOfLevels[i], "Ghost", "News/0", 
                            TOOLTIP_DIRECTION.DEFAULT)));

                        addInCharacter.AddReactionToEvent((int)TRAINING_EVENTS.MESSAGE_FOR_YOUR_FIRST_RESET, 
                            fireOnce2);

                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theToolTip));
                    theScript.AddTodo(new Todo(addInCharacter.startTime, i, Job.NPC, addInCharacter));
                }

                {
                    tempActions  = new List<ScriptAction>();
                    // characterName is set before construction, and this block passes it both to
                    // Name and directly as the speaker argument of all three tooltips.
                    characterName = "Linda Tumblesworth";
                    addInCharacter = new NPC(theHub.setOfLevels[i],
                        new Vector2(960, Level.SUBWAYLEVEL),
                        "Woman", 150, new GameScript(new List<ScriptAction>()), TimeSpan.FromSeconds(0)
                                            );
                    addInCharacter.Name = characterName;
                    addInCharacter.startTime = TimeSpan.Zero;
                    ToolTip theToolTip = new ToolTip(TimeSpan.FromSeconds(5), "Born: 1967",
                        TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.CLICKED, theHub.setOfLevels[i], characterName, "",
                        TOOLTIP_DIRECTION.LEFT_LOW);
                    // isImportant is set on the first of this NPC's three click tooltips only, the
                    // one whose number matches keypadPassword.
                    theToolTip.isImportant = true;
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theToolTip));
                    theToolTip = new ToolTip(TimeSpan.FromSeconds(5), "Job: Director of the Koefoed Natural History Museum.",
                        TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.CLICKED, theHub.setOfLevels[i], characterName, "",
                        TOOLTIP_DIRECTION.LEFT_LOW);
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theToolTip));
                    theToolTip = new ToolTip(TimeSpan.FromSeconds(5), "Favorite country: Zimbabwe",
                        TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.CLICKED, theHub.setOfLevels[i], characterName, "",
                        TOOLTIP_DIRECTION.LEFT_LOW);
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theToolTip));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(3)));
                    // Walks from 960 to 512 and then talks left. The guard at 384 talks right
                    // after its own 6-second wait, so the two end up facing each other.
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(512, Level.SUBWAYLEVEL)));
                     addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.TALK_LEFT));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(8)));
                    theScript.AddTodo(new Todo(addInCharacter.startTime, i, Job.NPC, addInCharacter));
                }

                {
                    tempActions  = new List<ScriptAction>();
                    // Guard at 384 with two click tooltips. It idles 6 s, talks right toward the
                    // NPC coming to 512, and holds a 30-second wait.
                    characterName = "Dan Stubbs";
                    addInCharacter = new NPC(theHub.setOfLevels[i],
                        new Vector2(384, Level.SUBWAYLEVEL),
                        "SecurityG", 150, new GameScript(new List<ScriptAction>()), TimeSpan.FromSeconds(0)
                                            );
                    addInCharacter.Name = characterName;
                    addInCharacter.startTime = TimeSpan.Zero;

                    ToolTip theToolTip = new ToolTip(TimeSpan.FromSeconds(5), "Tired of telling the museum staff to stop using\npersonal info for their security codes.",
                        TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.CLICKED, theHub.setOfLevels[i], characterName, "",
                        TOOLTIP_DIRECTION.RIGHT_UP);
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theToolTip));
                    theToolTip = new ToolTip(TimeSpan.FromSeconds(5), "Job: Head of museum security.",
                        TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.CLICKED, theHub.setOfLevels[i], characterName, "",
                        TOOLTIP_DIRECTION.RIGHT_UP);
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theToolTip));

                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(6)));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.TALK_RIGHT));
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(30)));
                    theScript.AddTodo(new Todo(addInCharacter.startTime, i, Job.NPC, addInCharacter));
                }

                {
                   theScript.AddTodo(new Todo(addInCharacter.startTime, i, Job.NPC, addInCharacter));

                   // Keypad event 812 OPENs column 12 at rows GROUNDLEVEL / 48 - 1 and GROUNDLEVEL
                   // / 48 - 2, the same two-cell pattern the level 4 plates SHUT.
                   theScript.AddEvent(812, 
	        	         ref theHub.setOfLevels,
	            		 i,
		            	 new Todo(
			              	  TimeSpan.Zero,
			              	  i,
			              	  Job.TILE_MODIFICATION,
			              	  ObstacleEventReactions.OPEN,
		                   	  new Vector2(12,  Level.GROUNDLEVEL / 48 - 1)
				          )  );

              	   theScript.AddEvent(812, 
	            	         ref theHub.setOfLevels,
	    	            	 i,
		            	 new Todo(
			            	  TimeSpan.Zero,
			            	  i,
			            	  Job.TILE_MODIFICATION,
			            	  ObstacleEventReactions.OPEN,
				          new Vector2(12,  Level.GROUNDLEVEL / 48 - 2)
				               )  );

                    // Exit ghost for level 5, matching the earlier levels. Its reaction shows the
                    // exit tooltip, and the AddEvent pair below opens column 17 on 999001.
                    GameScript as2 = new GameScript();
                    addInCharacter = new NPC(theHub.setOfLevels[i],
                        new Vector2(960, Level.SUBWAYLEVEL - 25),
                        "Ghost", 150, new GameScript(new List<ScriptAction>()), TimeSpan.FromSeconds(0));
                    addInCharacter.Name = characterName;
                    ToolTip  theToolTip = new ToolTip(TimeSpan.FromSeconds(5), "Testing",
                    TOOLTIPTYPE.EXIT_HERE_RIGHT, TOOLTIPTRIGGER.IMMEDIATE, theHub.setOfLevels[i], addInCharacter.Name, "ExitTooltip",
                        TOOLTIP_DIRECTION.DEFAULT);
                    addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(3)));
                    as2.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, theToolTip));
                    addInCharacter.AddReactionToEvent(999001, as2);
                    theScript.AddTodo(new Todo(addInCharacter.startTime, i, Job.NPC, addInCharacter));

				// addInReaction is set before the two exit AddEvent calls that pass it as their
				// Job.
				addInReaction = Job.TILE_MODIFICATION;

                    theScript.AddEvent(999001, 
	            	         ref theHub.setOfLevels,
	    	            	 i,
		            	 new Todo(
			            	  TimeSpan.Zero,
			            	  i,
			            	  addInReaction,
			            	  ObstacleEventReactions.OPEN,
		            	          new Vector2(18 - 1, Level.SUBWAYLEVEL / 48 - 1)
				               )  );

              	theScript.AddEvent(999001, 
	            	         ref theHub.setOfLevels,
	    	            	 i,
		            	 new Todo(
			            	  TimeSpan.Zero,
			            	  i,
			            	  addInReaction,
			            	  ObstacleEventReactions.OPEN,
		            	          new Vector2(18 - 1, Level.SUBWAYLEVEL / 48 - 2)
				               )  );
                }
#endregion
#region Level 6
                // Level 6 holds only a door link at door 3, with no checkpoint ghost. Its
                // destination properties name the TRIALWORLD_END world, level index 0, and
                // position (320, SUBWAYLEVEL).
                i = 6;
                {
                    // DOOR_NUMBER_3 is cast to int for the x coordinate, as the door ghosts do
                    // with DOOR_NUMBER_1.
                    addInObstacle = new Obstacle(theHub.setOfLevels[i],
                        new Vector2((int) Level.DOOR_NUMBER_3, Level.SUBWAYLEVEL),
                        "doorlink");
                    addInObstacle.DoorLinkDestination
                        = WorldMapConfiguration.TRIALWORLD_END;
                    addInObstacle.DoorLevelDestination = 0;
                    addInObstacle.DoorPositionDestination = new Vector2(320, Level.SUBWAYLEVEL);
                    // Registered like the other obstacles, with TimeSpan.Zero and the level index
                    // 6.
                    theScript.AddTodo(new Todo(TimeSpan.Zero, i, Job.OBSTACLE, addInObstacle));
                }
              
#endregion
            }

        }
    }
