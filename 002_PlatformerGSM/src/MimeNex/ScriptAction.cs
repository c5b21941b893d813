/*
 * Holds one step of a game script as a plain data record. A Motion says what kind of step it is,
 * and each constructor fills only the fields that kind of step needs, leaving the rest at their
 * defaults. Traffic.Update reads the step through its properties, switches on WhatToDo and uses
 * the matching fields: LevelToGoTo and WhenToBeThere for TRAIN_GOTOLEVEL, HowLong for WAIT or
 * TRAIN_GATED_UNLOAD, and ObjectHolding for payload steps. Progress is tracked by two flags:
 * IsItStarted is set by the consumer once it has begun the step, and Complete sets the done flag.
 */
using System;
using Microsoft.Xna.Framework;

namespace MimeNex
{
    /// <summary>
    /// Several fields are public alongside their properties. A property without a setter, such as
    /// WhatToDo or IsItDone, is read-only only for code that goes through the property; the field
    /// itself can still be assigned.
    /// </summary>
    public class ScriptAction
    {
        private PlatformerGSM.WorldMapConfiguration mapConfiguration;
        private int levelToGoTo;
        private GameScript scriptToRun;
        /// <summary>
        /// Set only by the waiting constructor, together with countToWaitFor and signalToSend; with
        /// no setter, it can only be given at construction.
        /// </summary>
        private WAITING_FOR_THIS comparisonWaitingFor;
        private int countToWaitFor;
        public ToolTip toolTipToShow;
        /// <summary>
        /// Holds the debug chat text, or the sound to play when the step is built by the sound
        /// constructor.
        /// </summary>
        public string debugText;
        /// <summary>
        /// Deadline in game time; Traffic.CalculateSpeed subtracts the current game time from it to
        /// get the seconds left. The debug-text constructor also stores its TimeSpan here.
        /// </summary>
        private TimeSpan whenToBeThere;

        private CUSTOM_CHAT chatToShow;
        private PlatformerGSM.StageLocation placeOnStage;
        /// <summary>
        /// Also holds the lead-in sound name when built by the sound constructor, so what it means
        /// depends on WhatToDo.
        /// </summary>
        private string objectIdToWaitFor;
        private Vector2 where;
        public PlatformerGSM.Motion whatToDo;
        protected Collectible objectHolding;
        /// <summary>
        /// Duration of the step; Traffic copies its TotalSeconds into a per-vehicle countdown when
        /// a WAIT or TRAIN_GATED_UNLOAD step starts.
        /// </summary>
        public TimeSpan howLong;
        public int whenToStart;
        private CurrentSpoilerAction currentSpoilerAction;
        private int frameToFreeze;
        /// <summary>
        /// Trigger number shared by several constructors: waiting, map configuration, object id,
        /// script run and the single-int form.
        /// </summary>
        public int signalToSend;
        public bool isItDone = false;
        /// <summary>
        /// Starts false; Traffic sets it through IsItStarted after the first frame it handles the
        /// step, which moves the step from Update's start branch to its continue branch on later
        /// frames.
        /// </summary>
        private bool isItStarted = false;
        public Enemy theEnemy;
        public NPC theNPC;
        private int howFarToGo;
        /// <summary>
        /// Either a positive speed or -999.0f, which the float constructors store in place of any
        /// zero or negative value.
        /// </summary>
        public float howFast;
        public Spoiler who;
        public Todo thingThatMustBeDone;
        private TimeSpan whenActionHappens;
        public bool IsItDone
        {
            get { return isItDone; }
        }
        public bool IsItStarted
        {
            get { return isItStarted; }
            set { isItStarted = value; }
        }
        public PlatformerGSM.WorldMapConfiguration MapConfiguration
        {
            get
            {
                return mapConfiguration;
            }
            set { mapConfiguration = value; }
        }
        public int LevelToGoTo
        {
            get { return levelToGoTo; }
            set { levelToGoTo = value; }
        }
        public GameScript ScriptToRun
        {
            get { return scriptToRun; }
            set { scriptToRun = value; }
        }
        public WAITING_FOR_THIS ComparisonWaitingFor
        {
            get
            {
                return comparisonWaitingFor;
            }
        }
        public int CountToWaitFor
        {
            get { return countToWaitFor; }
            set { countToWaitFor = value; }
        }
        public ToolTip ToolTipToShow
        {
            get { return toolTipToShow; }
            set { toolTipToShow = value; }
        }
        public string DebugText
        {
            get { return debugText; }
            set { debugText = value; }
        }
        public TimeSpan WhenToBeThere
        {
            get { return whenToBeThere; }
        }
        public CUSTOM_CHAT ChatToShow
        {
            get { return chatToShow; }
        }
        public PlatformerGSM.StageLocation PlaceOnStage
        {
            get { return placeOnStage; }
        }
        public string ObjectIdToWaitFor
        {
            get { return objectIdToWaitFor; }
        }
        public Vector2 WhereToDoIt
        {
            get { return where; }
        }
        public PlatformerGSM.Motion WhatToDo
        {
            get
            {
                return whatToDo;
            }
        }
        public Collectible ObjectHolding
        {
            get
            {
                return objectHolding;
            }
        }
        public TimeSpan HowLong
        {
            get
            {
                return howLong;
            }
        }
        public int WhenToStart
        {
            get
            {
                return whenToStart;
            }
        }
        public CurrentSpoilerAction CurrentSpoilerAction
        {
            get
            {
                return currentSpoilerAction;
            }
        }
        public int FrameToFreeze
        {
            get { return frameToFreeze; }
        }
        public int SignalToSend
        {
            get { return signalToSend; }
        }
        public Enemy TheEnemy
        {
            get { return theEnemy; }
        }
        public NPC TheNPC
        {
            get { return theNPC; }
        }
        public int HowFarToGo
        {
            get { return howFarToGo; }
        }
        public float HowFast
        {
            get { return howFast; }
            set { howFast = value; }
        }
        public Spoiler Who
        {
            get { return who; }
            set { who = value; }
        }
        public Todo ThingThatMustBeDone
        {
            get { return thingThatMustBeDone; }
            set { thingThatMustBeDone = value; }
        }

        //constructors

        public ScriptAction(PlatformerGSM.Motion theActionToTake)
        {
            // Most constructors chain here with this(theActionToTake); those that do and then
            // assign whatToDo again write the same value a second time.
            whatToDo = theActionToTake;
        }
        public ScriptAction(PlatformerGSM.Motion theActionToTake, Vector2 whereToDoIt) : this(theActionToTake)
        {
            whatToDo = theActionToTake;
            where = whereToDoIt;
        }
        public ScriptAction(PlatformerGSM.Motion theActionToTake, Todo thing) : this(theActionToTake)
        {
            whatToDo = theActionToTake;
            thingThatMustBeDone = thing;
        }
        public ScriptAction(PlatformerGSM.Motion theActionToTake, PlatformerGSM.WorldMapConfiguration mapConfig, int sendThisSignal) : this(theActionToTake)
        {
            whatToDo = theActionToTake;
            mapConfiguration = mapConfig;
            signalToSend = sendThisSignal;
        }
        // use for waiting
        public ScriptAction(PlatformerGSM.Motion theActionToTake, WAITING_FOR_THIS countComparison, int count, int sendThisSignal) : this(theActionToTake)
        {
            // Does not repeat the whatToDo assignment, because the chained constructor has already
            // set it.
            comparisonWaitingFor = countComparison;
            countToWaitFor = count;
            signalToSend = sendThisSignal;
        }

        // Debug Text constructors
        public ScriptAction(PlatformerGSM.Motion theActionToTake, string debugChat) : this(theActionToTake)
        {
            whatToDo = theActionToTake;
            debugText = debugChat;
        }

        public ScriptAction(PlatformerGSM.Motion theActionToTake, string debugChat, TimeSpan howLongIsProgress) : this(theActionToTake)
        {
            whatToDo = theActionToTake;
            debugText = debugChat;
            // The TimeSpan lands in whenToBeThere, the same field the train-level constructor uses
            // as its deadline.
            whenToBeThere = howLongIsProgress;
        }

        public ScriptAction(PlatformerGSM.Motion theActionToTake, CUSTOM_CHAT whatToCustomChat) : this(theActionToTake)
        {
            chatToShow = whatToCustomChat;
        }

        public ScriptAction(PlatformerGSM.Motion theActionToTake, TimeSpan howLongToDoIt) : this(theActionToTake)
        {
            whatToDo = theActionToTake;
            howLong = howLongToDoIt;
        }

        public ScriptAction(PlatformerGSM.Motion theActionToTake, string objectId, int triggerNumberToSend) : this(theActionToTake)
        {
            whatToDo = theActionToTake;
            objectIdToWaitFor = objectId;
            signalToSend = triggerNumberToSend;
        }

        public ScriptAction(PlatformerGSM.Motion theActionToTake, int triggerNumberToSend)
        {
            // Does not chain, but sets whatToDo itself, so the result matches. An int argument
            // binds to this overload rather than to the float speed constructor, so a speed must
            // be passed as a float, such as 2f.
            whatToDo = theActionToTake;
            signalToSend = triggerNumberToSend;
        }

        public ScriptAction(PlatformerGSM.Motion theActionToTake, CurrentSpoilerAction newAction)
        {
            whatToDo = theActionToTake;
            currentSpoilerAction = newAction;
        }

        public ScriptAction(PlatformerGSM.Motion theActionToTake, int frameNumber, CurrentSpoilerAction action)
        {
            whatToDo = theActionToTake;
            frameToFreeze = frameNumber;
            currentSpoilerAction = action;
        }

        //assign the level and time that the train must be at that level
        public ScriptAction(PlatformerGSM.Motion theActionToTake, int levelWhereHappens, TimeSpan whenToCompleteAction)
        {
            // Used for TRAIN_GOTOLEVEL: Traffic.Update moves the vehicle toward levelToGoTo and
            // paces it so that it arrives by whenToBeThere.
            whatToDo = theActionToTake;
            levelToGoTo = levelWhereHappens;
            whenToBeThere = whenToCompleteAction;
        }

        //assign the level and distance the obstacle moves
        public ScriptAction(PlatformerGSM.Motion theActionToTake, int levelWhereHappens, int distanceToMove) : this( theActionToTake)
        {
            whatToDo = theActionToTake;
            // levelToGoTo is shared with the train constructor above; here it is paired with
            // howFarToGo instead of a deadline.
            levelToGoTo = levelWhereHappens;
            howFarToGo = distanceToMove;
        }

        //assign the machine object to be added into a train
        public ScriptAction(PlatformerGSM.Motion theActionToTake, Collectible objectToAdd) : this(theActionToTake)
        {
            whatToDo = theActionToTake;
            // Traffic reads this as ObjectHolding for TRAIN_DROP_PAYLOAD_LEFT,
            // TRAIN_DROP_PAYLOAD_RIGHT and TRAIN_CONDITIONAL_ADD. For the drop steps it must not
            // be null, since Update sets flags on it directly.
            objectHolding = objectToAdd;
        }

        public ScriptAction(PlatformerGSM.Motion theActionToTake, Vector2 whereToDoIt, float howFastToDoIt) : this(theActionToTake)
        {
            whatToDo = theActionToTake;
            where = whereToDoIt;
            // Zero or negative speeds are replaced. For example, 0 and -3 both become -999.0f,
            // while 2.5 is kept as 2.5.
            if( howFastToDoIt <= 0)
                howFast = -999.0f;
            else
                howFast = howFastToDoIt;
        }
        public ScriptAction(PlatformerGSM.Motion theActionToTake, float howFastToDoIt) : this(theActionToTake)
        {
            whatToDo = theActionToTake;
            if( howFastToDoIt <= 0)
                howFast = -999.0f;
            else
                howFast = howFastToDoIt;

        }

        public ScriptAction(PlatformerGSM.Motion theActionToTake, PlatformerGSM.StageLocation z_location) : this(theActionToTake)
        {
                whatToDo = theActionToTake;
                placeOnStage = z_location;
        }


        public ScriptAction(PlatformerGSM.Motion theActionToTake, Spoiler whoToDo) : this(theActionToTake)
        {
            // Does not reassign whatToDo; the chained constructor has set it.
            who = whoToDo;
        }

        //Constructor to bring up a tool tip
        public ScriptAction(PlatformerGSM.Motion theActionToTake, ToolTip toolTipToShow) : this(theActionToTake)
        {
            whatToDo = theActionToTake;
            // The parameter has the field's name, so the assignment goes through the ToolTipToShow
            // property, whose setter writes the field. Writing toolTipToShow = toolTipToShow here
            // would only assign the parameter to itself.
            ToolTipToShow = toolTipToShow;
        }

        //Constructor to run game script
        public ScriptAction(PlatformerGSM.Motion theActionToTake, int trigger, GameScript scriptToDo) : this(theActionToTake)
        {
            whatToDo = theActionToTake;
            scriptToRun = scriptToDo;
            signalToSend = trigger;
        }

        // Constructor to play sound
        public ScriptAction(PlatformerGSM.Motion theActionToTake, string soundToPlay, string soundToLeadWith) : this(theActionToTake)
        {
            // Sound names are kept in fields named for other uses: the sound to play goes in
            // debugText and the lead-in sound in objectIdToWaitFor. Code that reads a sound step
            // must look there.
            whatToDo = theActionToTake;
            debugText = soundToPlay;
            objectIdToWaitFor = soundToLeadWith;
        }

        /// <summary>
        /// Only sets the done flag. The started flag and all data fields are left unchanged, and no
        /// member of this class clears the flag again.
        /// </summary>
        public void Complete()
        {
            isItDone = true;
        }
    }
}
