using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using MimeNex;


namespace PlatformerGSM
{
    /// <summary>
    /// Carries the finished schedule in theScript. The other public fields are left pointing at
    /// whatever the constructor last assigned to them.
    /// </summary>
    class MapSetDEMOWORLDScript
    {
        public Schedule theScript;
        public List<Todo> setOfTodos = new List<Todo>();

        public NPC theNPC;
        public Collectible addInObject;
        /// <summary>
        /// Reassigned for every vehicle built. After construction it holds the last vehicle
        /// created, which is the level-1 train.
        /// </summary>
        public Vehicle addInVehicle;
        public Obstacle addInObstacle;
        /// <summary>
        /// Set before many characters, but only some copy it into Name. Others get a literal Name
        /// or none, so this field does not reliably match the character just built.
        /// </summary>
        public string characterName;
        /// <summary>
        /// The working reference for the character being scripted. Several start positions read its
        /// spoilerWidth before it is reassigned, which picks up the previous character's value.
        /// </summary>
        public NPC addInCharacter;
        public Job addInReaction;
        public NPC relayCharacter;


        /// <summary>
        /// Scales the hand-off delay in every scene: each level's Runner1 waits 10 * targetSpeed
        /// seconds, which is 10 * 3 = 30 s, before switching levels. Changing this value shifts all
        /// those hand-offs at once.
        /// </summary>
        public int targetSpeed = 3; // Define this EARLY ON so that we can consistently describe time passing.

        public List<string> toolTipText;
        public List<string> newsText;

        /// <summary>
        /// Replaced with a fresh list before most actors and passed to that actor's GameScript
        /// constructor. Actions are then appended through theScript.AddAction on the actor, not
        /// through this variable.
        /// </summary>
        public List<ScriptAction> tempActions = new List<ScriptAction>();

        /// <summary>
        /// The map is passed by ref but never reassigned here; it is only read for levels,
        /// pixelLevelWidth, STAIR_EXIT and STAIR_ENTRANCE. Every index from 0 to 6 into setOfLevels
        /// must already be valid when this runs.
        /// </summary>
        public MapSetDEMOWORLDScript(ref CityMap theDemo)
        {            
            // Created first so that each actor can be queued as soon as its actions are complete.
            theScript = new Schedule(theDemo.getNumLevels());

            int mapToStartOn;
            int headstart;
            ToolTip tip;
            // Stop point for the lead vehicle in each stopping group. The second and third
            // vehicles stop 310 and 620 pixels to its left: 768 - 310 = 458 and 768 - 620 = 148.
            float stopPosition = 768f;

            // SCENE 1:
            mapToStartOn = 0;
            headstart = 5;

            mapToStartOn = 0;


            tempActions = new List<ScriptAction>();
            characterName = "Runner1";
            // The start x of -64 is left of the level's x = 0. The start time of zero means this
            // runner's delay comes entirely from the WAIT that follows.
            addInCharacter = new NPC(theDemo.setOfLevels[mapToStartOn], new Vector2(-64f, (float)Level.SUBWAYLEVEL), "MonsterB", 200f, new GameScript(tempActions), TimeSpan.FromSeconds(0));
            addInCharacter.Name = characterName;
            // This runner waits 10 s and the identical one below waits 20 s, so two runs cross the
            // level ten seconds apart.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(10)));
            // The run target is the level's pixelLevelWidth plus this character's spoilerWidth, so
            // the destination lies beyond the level width by that character's own measure. 300f is
            // passed as RUNTO's extra argument.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(theDemo.setOfLevels[mapToStartOn].pixelLevelWidth + addInCharacter.spoilerWidth, Level.SUBWAYLEVEL), 300f));
            theScript.AddTodo(new Todo(addInCharacter.startTime, mapToStartOn, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            characterName = "Runner1";
            addInCharacter = new NPC(theDemo.setOfLevels[mapToStartOn], new Vector2(-64f, (float)Level.SUBWAYLEVEL), "MonsterB", 200f, new GameScript(tempActions), TimeSpan.FromSeconds(0));
            addInCharacter.Name = characterName;
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(20)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(theDemo.setOfLevels[mapToStartOn].pixelLevelWidth + addInCharacter.spoilerWidth, Level.SUBWAYLEVEL), 300f));
            theScript.AddTodo(new Todo(addInCharacter.startTime, mapToStartOn, Job.NPC, addInCharacter));

            // First stopping group, three vehicles. They start after waits of 5, 7 and 8 s and
            // stop at 768, 458 and 148. They dwell 5, 5.5 and 5.75 s, then run off the right edge.
            // Each later starter stops further left and dwells a little longer.
            tempActions = new List<ScriptAction>();
            addInVehicle = new Vehicle(theDemo.setOfLevels[mapToStartOn], new Vector2(-155f, (float)Level.SUBWAYLEVEL), "AVan", false, 200f, new GameScript(tempActions), TimeSpan.FromSeconds(0));
            // Every vehicle in this level, car or van, gets the Name "A van", so Name cannot be
            // used to tell these vehicles apart.
            addInVehicle.Name = "A van";
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(5)));
            // Stops at stopPosition itself (768), so this vehicle is the lead of the group.
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(stopPosition, (float)Level.SUBWAYLEVEL), 400f));
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(5)));
            // The exit target uses the vehicle's spoilerWidth in the same way the runners use
            // theirs, putting the target beyond the level's pixel width.
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(theDemo.setOfLevels[mapToStartOn].pixelLevelWidth + addInVehicle.spoilerWidth, (float)Level.SUBWAYLEVEL), 400f));
            // A three-minute WAIT is the last action, appended after the exit run.
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(3)));
            theScript.AddTodo(new Todo(addInVehicle.startTime, mapToStartOn, Job.NPC, addInVehicle));

            tempActions = new List<ScriptAction>();
            addInVehicle = new Vehicle(theDemo.setOfLevels[mapToStartOn], new Vector2(-155f, (float)Level.SUBWAYLEVEL), "ACar", false, 200f, new GameScript(tempActions), TimeSpan.FromSeconds(0));
            addInVehicle.Name = "A van";
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(7)));
            // Stops at stopPosition - 310 = 458, behind the lead vehicle's stop point.
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(stopPosition - 310f, (float)Level.SUBWAYLEVEL), 400f));
            // Dwells 5.5 s, half a second longer than the lead vehicle's 5 s.
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(5.5)));
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(theDemo.setOfLevels[mapToStartOn].pixelLevelWidth + addInVehicle.spoilerWidth, (float)Level.SUBWAYLEVEL), 400f));
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(3)));
            theScript.AddTodo(new Todo(addInVehicle.startTime, mapToStartOn, Job.NPC, addInVehicle));

            tempActions = new List<ScriptAction>();
            addInVehicle = new Vehicle(theDemo.setOfLevels[mapToStartOn], new Vector2(-155f, (float)Level.SUBWAYLEVEL), "ACar", false, 200f, new GameScript(tempActions), TimeSpan.FromSeconds(0));
            addInVehicle.Name = "A van";
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(8)));
            // Stops at stopPosition - 620 = 148, the rearmost stop in the group.
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(stopPosition - 620f, (float)Level.SUBWAYLEVEL), 400f));
            // Dwells 5.75 s, the longest of the three in this group.
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(5.75)));
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(theDemo.setOfLevels[mapToStartOn].pixelLevelWidth + addInVehicle.spoilerWidth, (float)Level.SUBWAYLEVEL), 400f));
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(3)));
            theScript.AddTodo(new Todo(addInVehicle.startTime, mapToStartOn, Job.NPC, addInVehicle));

            // cars that drive straight through
            double[] firstCarWaits = { 18, 17, 18.5, 19, 20, 22, 23 };
            // One through-car per entry in firstCarWaits, so seven cars. Each waits its own number
            // of seconds and runs straight off the right edge without stopping. The array does not
            // need to be sorted: 17 follows 18, and each car's own wait decides when it moves.
            foreach (double carWait in firstCarWaits)
            {
                tempActions = new List<ScriptAction>();
                addInVehicle = new Vehicle(theDemo.setOfLevels[mapToStartOn], new Vector2(-155f, (float)Level.SUBWAYLEVEL), "ACar", false, 200f, new GameScript(tempActions), TimeSpan.FromSeconds(0));
                addInVehicle.Name = "A van";
                // carWait is a double of seconds, so fractional entries such as 18.5 give
                // half-second offsets.
                addInVehicle.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(carWait)));
                addInVehicle.theScript.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(theDemo.setOfLevels[mapToStartOn].pixelLevelWidth + addInVehicle.spoilerWidth, (float)Level.SUBWAYLEVEL), 400f));
                addInVehicle.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(3)));
                theScript.AddTodo(new Todo(addInVehicle.startTime, mapToStartOn, Job.NPC, addInVehicle));
            }

            tempActions = new List<ScriptAction>();
            // Starts at x -350 instead of -155 and waits 24 s, so it has further to travel before
            // reaching x = 0 than a car starting at -155.
            addInVehicle = new Vehicle(theDemo.setOfLevels[mapToStartOn], new Vector2(-350f, (float)Level.SUBWAYLEVEL), "ACar", false, 200f, new GameScript(tempActions), TimeSpan.FromSeconds(0));
            addInVehicle.Name = "A van";
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(24)));
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(theDemo.setOfLevels[mapToStartOn].pixelLevelWidth + addInVehicle.spoilerWidth, (float)Level.SUBWAYLEVEL), 400f));
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(3)));
            theScript.AddTodo(new Todo(addInVehicle.startTime, mapToStartOn, Job.NPC, addInVehicle));

            tempActions = new List<ScriptAction>();
            // Second stopping group. It repeats the first group's stop points and dwell times with
            // start waits of 25, 27 and 28 s instead of 5, 7 and 8. Its lead vehicle uses the
            // "VehicleGarbage" texture and starts at x -224.5.
            addInVehicle = new Vehicle(theDemo.setOfLevels[mapToStartOn], new Vector2(-224.5f, (float)Level.SUBWAYLEVEL), "VehicleGarbage", false, 200f, new GameScript(tempActions), TimeSpan.FromSeconds(0));
            addInVehicle.Name = "A van";
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(25)));
            // Lead of the second group, stopping at stopPosition (768) like the first group's
            // lead.
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(stopPosition, (float)Level.SUBWAYLEVEL), 400f));
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(5)));
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(theDemo.setOfLevels[mapToStartOn].pixelLevelWidth + addInVehicle.spoilerWidth, (float)Level.SUBWAYLEVEL), 400f));
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(3)));
            theScript.AddTodo(new Todo(addInVehicle.startTime, mapToStartOn, Job.NPC, addInVehicle));

            tempActions = new List<ScriptAction>();
            addInVehicle = new Vehicle(theDemo.setOfLevels[mapToStartOn], new Vector2(-155f, (float)Level.SUBWAYLEVEL), "ACar", false, 200f, new GameScript(tempActions), TimeSpan.FromSeconds(0));
            addInVehicle.Name = "A van";
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(27)));
            // Stops at 458 after a 27 s wait, mirroring the 7 s vehicle of the first group.
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(stopPosition - 310f, (float)Level.SUBWAYLEVEL), 400f));
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(5.5)));
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(theDemo.setOfLevels[mapToStartOn].pixelLevelWidth + addInVehicle.spoilerWidth, (float)Level.SUBWAYLEVEL), 400f));
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(3)));
            theScript.AddTodo(new Todo(addInVehicle.startTime, mapToStartOn, Job.NPC, addInVehicle));

            tempActions = new List<ScriptAction>();
            addInVehicle = new Vehicle(theDemo.setOfLevels[mapToStartOn], new Vector2(-155f, (float)Level.SUBWAYLEVEL), "ACar", false, 200f, new GameScript(tempActions), TimeSpan.FromSeconds(0));
            addInVehicle.Name = "A van";
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(28)));
            // Stops at 148 after a 28 s wait, mirroring the 8 s vehicle of the first group.
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(stopPosition - 620f, (float)Level.SUBWAYLEVEL), 400f));
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(5.75)));
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(theDemo.setOfLevels[mapToStartOn].pixelLevelWidth + addInVehicle.spoilerWidth, (float)Level.SUBWAYLEVEL), 400f));
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(3)));
            theScript.AddTodo(new Todo(addInVehicle.startTime, mapToStartOn, Job.NPC, addInVehicle));

            // Eight later through-cars from 36 to 46.5 s. Adding or removing entries here changes
            // traffic density without touching the loop body.
            double[] laterCarWaits = { 36, 37, 38, 39, 41, 42, 44, 46.5 };
            foreach (double carWait in laterCarWaits)
            {
                tempActions = new List<ScriptAction>();
                addInVehicle = new Vehicle(theDemo.setOfLevels[mapToStartOn], new Vector2(-155f, (float)Level.SUBWAYLEVEL), "ACar", false, 200f, new GameScript(tempActions), TimeSpan.FromSeconds(0));
                addInVehicle.Name = "A van";
                addInVehicle.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(carWait)));
                addInVehicle.theScript.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(theDemo.setOfLevels[mapToStartOn].pixelLevelWidth + addInVehicle.spoilerWidth, (float)Level.SUBWAYLEVEL), 400f));
                addInVehicle.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(3)));
                theScript.AddTodo(new Todo(addInVehicle.startTime, mapToStartOn, Job.NPC, addInVehicle));
            }

            tempActions = new List<ScriptAction>();
            characterName = "Runner1";
            // Hand-off actor for level 0. It starts at x 1344 with a zero start time, and its
            // first action starts the song named "SongOddJoy".
            addInCharacter = new NPC(theDemo.setOfLevels[mapToStartOn], new Vector2(1344f, (float)Level.SUBWAYLEVEL), "Woman", 150f, new GameScript(tempActions), TimeSpan.FromSeconds(0));
            addInCharacter.Name = characterName;
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.PLAY_SONG, "SongOddJoy"));
            // 10 * targetSpeed = 30 s. The level switch below runs only after this wait, in the
            // order the actions were added.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(10 * targetSpeed)));

            // The target index is computed as mapToStartOn + 1, here 0 + 1 = 1, so copying this
            // block into another scene keeps it pointing at the following level.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.SWITCH_LEVEL_TO_RIGHT, mapToStartOn + 1));
            // A ten-minute WAIT is appended after the switch and is this actor's last action.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(10)));

            theScript.AddTodo(new Todo(addInCharacter.startTime, mapToStartOn, Job.NPC, addInCharacter));
            


            // SCENE 2:
            mapToStartOn = 1;


            characterName = "Frank Higginbotham";
            addInCharacter = new NPC(theDemo.setOfLevels[mapToStartOn], new Vector2((float)Level.DOOR_NUMBER_2, (float)Level.GROUNDLEVEL), "MonsterA", 150f, new GameScript(tempActions), TimeSpan.FromSeconds(0));
            addInCharacter.Name = "tooltip test";
            // The tooltip's owner argument is addInCharacter.Name, so Name must be assigned before
            // the ToolTip is built. This tip shows for 1 s on a PROXIMITY_STARTED trigger.
            tip = new ToolTip(TimeSpan.FromSeconds(1), "1", TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.PROXIMITY_STARTED, theDemo.setOfLevels[mapToStartOn], addInCharacter.Name, "", TOOLTIP_DIRECTION.DEFAULT);
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, tip));
            tip = new ToolTip(TimeSpan.FromSeconds(5), "2", TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.PROXIMITY_STARTED, theDemo.setOfLevels[mapToStartOn], addInCharacter.Name, "", TOOLTIP_DIRECTION.DEFAULT);
            tip = new ToolTip(TimeSpan.FromSeconds(5), "3", TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.PROXIMITY_STARTED, theDemo.setOfLevels[mapToStartOn], addInCharacter.Name, "", TOOLTIP_DIRECTION.DEFAULT);
            // DOOR_NUMBER_1 + 1 puts the target one pixel to the right of that door's x.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(Level.DOOR_NUMBER_1 + 1, (float)Level.GROUNDLEVEL)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(5)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.REAPPEAR));

            tempActions = new List<ScriptAction>();
            // Level 1 train. It starts left of the level at x -516.5 and waits 1 s before moving.
            addInVehicle = new Vehicle(theDemo.setOfLevels[mapToStartOn], new Vector2(-516.5f, (float)Level.SUBWAYLEVEL), "Subway", false, 200f, new GameScript(tempActions), TimeSpan.FromSeconds(0));
            addInVehicle.Name = "Train 101";
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
            // Runs to x 650 on SUBWAYLEVEL, with 400f as the RUNTO argument.
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(650f, (float)Level.SUBWAYLEVEL), 400f));
            // Publishes trigger 3000105. It is placed after the run to x 650 and before the 6 s
            // dwell, so any listener is signalled at that point in the sequence.
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.PUBLISH_TRIGGER, 3000105));
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(6)));
            // Leaves by MOVETO rather than RUNTO and passes no extra speed argument, toward a
            // point beyond the level width by the train's spoilerWidth.
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(theDemo.setOfLevels[mapToStartOn].pixelLevelWidth + addInVehicle.spoilerWidth, (float)Level.GROUNDLEVEL)));
            addInVehicle.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(3)));
            theScript.AddTodo(new Todo(addInVehicle.startTime, mapToStartOn, Job.NPC, addInVehicle));

            characterName = "Steven McMillian";
            tempActions = new List<ScriptAction>();
            // Starts 6 s into the level at x 880 on the subway floor, then walks to this level's
            // STAIR_EXIT and climbs.
            addInCharacter = new NPC(theDemo.setOfLevels[mapToStartOn], new Vector2(880f, (float)Level.SUBWAYLEVEL), "SecurityG", 150f, new GameScript(tempActions), TimeSpan.FromSeconds(6));
            addInCharacter.Name = characterName;
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(theDemo.setOfLevels[mapToStartOn].STAIR_EXIT, (float)Level.SUBWAYLEVEL)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.CLIMBSTAIRS));
            // Paces between DOOR_NUMBER_4 - 192 and DOOR_NUMBER_4 - 128 with 20 s idles, then ends
            // with a five-minute idle at the first of those two points.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(Level.DOOR_NUMBER_4 - 192, (float)Level.GROUNDLEVEL)));
            // Added after the climb and the walk, so the tip belongs to the character's
            // ground-level position. The \n splits the text over two lines, and it shows for 10 s
            // on proximity.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, new ToolTip(TimeSpan.FromSeconds(10), "Says \"good day\" an\naverage of 348 times per day.", TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.PROXIMITY_STARTED, theDemo.setOfLevels[mapToStartOn], addInCharacter.Name, "", TOOLTIP_DIRECTION.DEFAULT)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(20)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(Level.DOOR_NUMBER_4 - 128, (float)Level.GROUNDLEVEL)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(20)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(Level.DOOR_NUMBER_4 - 192, (float)Level.GROUNDLEVEL)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(5)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, mapToStartOn, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            // Starts 8 s in at x 0 and walks to 960. It idles 2 min + 59 s = 179 s, then steps
            // back to 880 and fades out.
            addInCharacter = new NPC(theDemo.setOfLevels[mapToStartOn], new Vector2(0, (float)Level.SUBWAYLEVEL), "Woman", 120f, new GameScript(tempActions), TimeSpan.FromSeconds(8));
            addInCharacter.Name = "3";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(960f, (float)Level.SUBWAYLEVEL)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            // Adding two TimeSpans gives a single 179-second wait.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(2) + TimeSpan.FromSeconds(59)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(880f, (float)Level.SUBWAYLEVEL)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FADE_OUT));
            theScript.AddTodo(new Todo(addInCharacter.startTime, mapToStartOn, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            // Starts 7 s in at x 880 and has one action: a MOVETO past the right edge.
            addInCharacter = new NPC(theDemo.setOfLevels[mapToStartOn], new Vector2(880f, (float)Level.SUBWAYLEVEL), "MonsterA", 120f, new GameScript(tempActions), TimeSpan.FromSeconds(7));
            addInCharacter.Name = "4";
            // Reassigning tempActions here does not change the list this character's GameScript
            // was built with above. Its action is still appended through theScript.
            tempActions = new List<ScriptAction>();
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(theDemo.setOfLevels[mapToStartOn].pixelLevelWidth + addInCharacter.spoilerWidth, Level.SUBWAYLEVEL)));

            // The level is given as the literal 1 instead of mapToStartOn; both equal 1 in this
            // scene.
            theScript.AddTodo(new Todo(addInCharacter.startTime, 1, Job.NPC, addInCharacter));
                      
            tempActions = new List<ScriptAction>();
            // Starts 8 s in at x 880, climbs the stairs and walks to x 256 on the ground level.
            addInCharacter = new NPC(theDemo.setOfLevels[mapToStartOn], new Vector2(880f, (float)Level.SUBWAYLEVEL), "MonsterA", 120f, new GameScript(tempActions), TimeSpan.FromSeconds(8));
            addInCharacter.Name = "6";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(theDemo.setOfLevels[mapToStartOn].STAIR_EXIT, Level.SUBWAYLEVEL)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.CLIMBSTAIRS));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(256f, (float)Level.GROUNDLEVEL)));
            // TALK_LEFT and STOPTALKING bracket the IDLE and the 7 s WAIT, so the talk lasts as
            // long as that wait.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TALK_LEFT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(7)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.STOPTALKING));
            // After talking, this character walks to DOOR_NUMBER_4 and fades out, then idles for
            // five minutes.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(Level.DOOR_NUMBER_4, (float)Level.GROUNDLEVEL)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FADE_OUT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(5)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, mapToStartOn, Job.NPC, addInCharacter));


            tempActions = new List<ScriptAction>();
            // Starts 8 s in, climbs from STAIR_EXIT and walks to x 1408, then idles 15 s as its
            // last action.
            addInCharacter = new NPC(theDemo.setOfLevels[mapToStartOn], new Vector2(880f, (float)Level.SUBWAYLEVEL), "MonsterA", 150f, new GameScript(tempActions), TimeSpan.FromSeconds(8));
            addInCharacter.Name = "7";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(theDemo.setOfLevels[mapToStartOn].STAIR_EXIT, (float)Level.SUBWAYLEVEL)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.CLIMBSTAIRS));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(1408f, (float)Level.GROUNDLEVEL)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(15)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, mapToStartOn, Job.NPC, addInCharacter));


            tempActions = new List<ScriptAction>();
            // The start x is the negative spoilerWidth of the previously built character (the "7"
            // actor), because the constructor arguments are evaluated before addInCharacter is
            // reassigned. It starts 25 s in.
            addInCharacter = new NPC(theDemo.setOfLevels[mapToStartOn], new Vector2(-addInCharacter.spoilerWidth, (float)Level.SUBWAYLEVEL), "MonsterA", 100f, new GameScript(tempActions), TimeSpan.FromSeconds(25));
            addInCharacter.Name = "10";
            // Stops at 320 for 10 s and at 576 for 55 s, then walks beyond the right edge.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(320f, (float)Level.SUBWAYLEVEL)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(10)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(576f, (float)Level.SUBWAYLEVEL)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(55)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(theDemo.setOfLevels[mapToStartOn].pixelLevelWidth + addInCharacter.spoilerWidth, (float)Level.SUBWAYLEVEL)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, mapToStartOn, Job.NPC, addInCharacter));


            tempActions = new List<ScriptAction>();
            // Again reads spoilerWidth from the previous character, now the "10" actor, to start
            // just left of the level, but on GROUNDLEVEL with a 6 s start.
            addInCharacter = new NPC(theDemo.setOfLevels[mapToStartOn], new Vector2(-addInCharacter.spoilerWidth, (float)Level.GROUNDLEVEL), "MonsterA", 100f, new GameScript(tempActions), TimeSpan.FromSeconds(6));
            addInCharacter.Name = "11";
            // Walks to this level's STAIR_ENTRANCE and descends, ending on the subway floor at x
            // 768.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(theDemo.setOfLevels[mapToStartOn].STAIR_ENTRANCE, (float)Level.GROUNDLEVEL)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.DESCENDSTAIRS));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(768f, (float)Level.SUBWAYLEVEL)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            // The second + is unary plus on a TimeSpan, which leaves it unchanged, so the wait is
            // 2 min + 47 s = 167 s.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(2) + +TimeSpan.FromSeconds(47)));
            // After the long wait this character goes to x 880, the same point where the "3" actor
            // fades out.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(880f, (float)Level.SUBWAYLEVEL)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FADE_OUT));
            theScript.AddTodo(new Todo(addInCharacter.startTime, mapToStartOn, Job.NPC, addInCharacter));
            
            tempActions = new List<ScriptAction>();
            // The start x is pixelLevelWidth plus the "11" actor's spoilerWidth, beyond the right
            // edge on GROUNDLEVEL. The start time is zero.
            addInCharacter = new NPC(theDemo.setOfLevels[mapToStartOn], new Vector2(theDemo.setOfLevels[mapToStartOn].pixelLevelWidth + addInCharacter.spoilerWidth, (float)Level.GROUNDLEVEL), "MonsterA", 100f, new GameScript(tempActions), TimeSpan.FromSeconds(0));
            addInCharacter.Name = "12";
            // Fades out at once, then idles 2 min + 62 s = 182 s before reappearing.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FADE_OUT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(2) + +TimeSpan.FromSeconds(62)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.REAPPEAR));
            // Runs to STAIR_ENTRANCE with 200f as the RUNTO argument and descends. It then walks
            // to 752 and on to 880 before fading out.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(theDemo.setOfLevels[mapToStartOn].STAIR_ENTRANCE, (float)Level.GROUNDLEVEL), 200f));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.DESCENDSTAIRS));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(752f, (float)Level.SUBWAYLEVEL)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(880f, (float)Level.SUBWAYLEVEL)));
 
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FADE_OUT));
            theScript.AddTodo(new Todo(addInCharacter.startTime, mapToStartOn, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            characterName = "Runner1";
            // Level 1 hand-off actor. It starts at x -128, left of the level, idles and freezes
            // with 0 and CurrentSpoilerAction.idling, then waits 30 s.
            addInCharacter = new NPC(theDemo.setOfLevels[mapToStartOn], new Vector2(-128, (float)Level.SUBWAYLEVEL), "Woman", 150f, new GameScript(tempActions), TimeSpan.FromSeconds(0));
            addInCharacter.Name = characterName;
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FREEZE, 0, CurrentSpoilerAction.idling));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(10 * targetSpeed)));

            // mapToStartOn + 1 = 2, the index of the next scene's level.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.SWITCH_LEVEL_TO_RIGHT, mapToStartOn + 1));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(10)));

            theScript.AddTodo(new Todo(addInCharacter.startTime, mapToStartOn, Job.NPC, addInCharacter));


            // SCENE 3:
            mapToStartOn = 2;


            tempActions = new List<ScriptAction>();
            characterName = "Frank Higginbotham";
            // Starts at DOOR_NUMBER_1 on the ground level with a zero start time.
            addInCharacter = new NPC(theDemo.setOfLevels[mapToStartOn], new Vector2((float)Level.DOOR_NUMBER_1, (float)Level.GROUNDLEVEL), "MonsterA", 150f, new GameScript(tempActions), TimeSpan.FromSeconds(0));
            // The pushed LawnMower Collectible is attached before any action is appended. It is
            // built on the same level at Vector2.Zero.
            addInCharacter.setObjectPushing(new Collectible(theDemo.setOfLevels[mapToStartOn], Vector2.Zero, TypeOfObject.LawnMower));
            // Walks between DOOR_NUMBER_4 and DOOR_NUMBER_1 - 144 three times each way, idling 2 s
            // at every turn. The last MOVETO, back to DOOR_NUMBER_1 - 144, is its final action.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(Level.DOOR_NUMBER_4, (float)Level.GROUNDLEVEL)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(2)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(Level.DOOR_NUMBER_1 - 144, (float)Level.GROUNDLEVEL)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(2)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(Level.DOOR_NUMBER_4, (float)Level.GROUNDLEVEL)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(2)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(Level.DOOR_NUMBER_1 - 144, (float)Level.GROUNDLEVEL)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(2)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(Level.DOOR_NUMBER_4, (float)Level.GROUNDLEVEL)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(2)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(Level.DOOR_NUMBER_1 - 144, (float)Level.GROUNDLEVEL)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, mapToStartOn, Job.NPC, addInCharacter));
      
            tempActions = new List<ScriptAction>();
            characterName = "Runner1";
            // Level 2 hand-off actor, starting at x -200, with the same idle, freeze, 30 s wait
            // and switch as on level 1.
            addInCharacter = new NPC(theDemo.setOfLevels[mapToStartOn], new Vector2(-200, (float)Level.SUBWAYLEVEL), "Woman", 150f, new GameScript(tempActions), TimeSpan.FromSeconds(0));
            addInCharacter.Name = characterName;
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FREEZE, 0, CurrentSpoilerAction.idling));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(10 * targetSpeed)));

            // mapToStartOn + 1 = 3.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.SWITCH_LEVEL_TO_RIGHT, mapToStartOn + 1));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(10)));

            theScript.AddTodo(new Todo(addInCharacter.startTime, mapToStartOn, Job.NPC, addInCharacter));

            // SCENE 4:
            mapToStartOn = 3;

            tempActions = new List<ScriptAction>();
            // Starts at DOOR_NUMBER_4 and walks to x 256. It talks left for 5 s, pauses 1 s and
            // talks right for 8 s.
            addInCharacter = new NPC(theDemo.setOfLevels[mapToStartOn], new Vector2((float)Level.DOOR_NUMBER_4, (float)Level.GROUNDLEVEL), "Woman", 120f, new GameScript(tempActions), TimeSpan.FromSeconds(0));
            addInCharacter.Name = "Samantha Higginbotham";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(256f, (float)Level.GROUNDLEVEL)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
            // Each TALK_ is followed by a WAIT and then STOPTALKING, so the WAIT sets how long
            // that talk lasts.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TALK_LEFT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(5)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.STOPTALKING));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TALK_RIGHT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(8)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.STOPTALKING));
            // Goes to DOOR_NUMBER_3, fades out and stays hidden for 30 s. It then reappears and
            // walks to 576 for a second left and right exchange of 7 s each.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(Level.DOOR_NUMBER_3, (float)Level.GROUNDLEVEL)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FADE_OUT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(30)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.REAPPEAR));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(576f, (float)Level.GROUNDLEVEL)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TALK_LEFT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(7)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.STOPTALKING));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TALK_RIGHT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(7)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.STOPTALKING));
            // Ends the same way as the first visit: back to DOOR_NUMBER_3, fade out, then a 30 s
            // idle as the final action.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(Level.DOOR_NUMBER_3, (float)Level.GROUNDLEVEL)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FADE_OUT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(30)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, mapToStartOn, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            // First of four seated characters, at x 205, 307, 525 and 627. Each is moved behind
            // the front scenery and sat, then talks once after its own delay.
            addInCharacter = new NPC(theDemo.setOfLevels[mapToStartOn], new Vector2(205f, (float)Level.GROUNDLEVEL), "Woman", 120f, new GameScript(tempActions), TimeSpan.FromSeconds(0));
            addInCharacter.Name = "Mary Twizner";
            // CHANGE_PLACE_ON_STAGE is the first action for each seated character, ahead of FLIP
            // and SIT.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.CHANGE_PLACE_ON_STAGE, StageLocation.BEHIND_FRONTSCENERY));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FLIP));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.SIT));
            // Talks left from 35 s to 45 s. The character at 307 talks right from 28 s to 33 s, so
            // its turn comes first.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(35)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TALK_LEFT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(10)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.STOPTALKING));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(50)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, mapToStartOn, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            addInCharacter = new NPC(theDemo.setOfLevels[mapToStartOn], new Vector2(307f, (float)Level.GROUNDLEVEL), "MonsterA", 120f, new GameScript(tempActions), TimeSpan.FromSeconds(0));
            addInCharacter.Name = "Jon Bixby";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.CHANGE_PLACE_ON_STAGE, StageLocation.BEHIND_FRONTSCENERY));
            // No FLIP here, unlike the characters at 205 and 525.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.SIT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(28)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TALK_RIGHT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(5)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.STOPTALKING));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(40)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, mapToStartOn, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            addInCharacter = new NPC(theDemo.setOfLevels[mapToStartOn], new Vector2(525f, (float)Level.GROUNDLEVEL), "MonsterA", 120f, new GameScript(tempActions), TimeSpan.FromSeconds(0));
            addInCharacter.Name = "Brandon Tiwilliger";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.CHANGE_PLACE_ON_STAGE, StageLocation.BEHIND_FRONTSCENERY));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FLIP));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.SIT));
            // Talks left from 90 to 95 s. It then waits 9 s, idles 1 s, turns to TALK_RIGHT and
            // walks off.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(90)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TALK_LEFT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(5)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.STOPTALKING));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(9)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TALK_RIGHT));
            // The exit x uses idleAnimation.FrameWidth instead of spoilerWidth. The walk comes
            // right after TALK_RIGHT with no STOPTALKING in between.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(theDemo.setOfLevels[mapToStartOn].pixelLevelWidth + addInCharacter.idleAnimation.FrameWidth, (float)Level.GROUNDLEVEL)));
            // Appended after the exit walk. It is the only use of MARK_ON_TO_NEXT_SCREEN in this
            // constructor.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MARK_ON_TO_NEXT_SCREEN));
            theScript.AddTodo(new Todo(addInCharacter.startTime, mapToStartOn, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            addInCharacter = new NPC(theDemo.setOfLevels[mapToStartOn], new Vector2(627f, (float)Level.GROUNDLEVEL), "Woman", 120f, new GameScript(tempActions), TimeSpan.FromSeconds(0));
            addInCharacter.Name = "Joan Baxter";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.CHANGE_PLACE_ON_STAGE, StageLocation.BEHIND_FRONTSCENERY));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.SIT));
            // Talks right from 80 to 85 s. It then waits 20 s, idles 1 s, talks left and walks off
            // past the right edge like the character at 525.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(80)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TALK_RIGHT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(5)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.STOPTALKING));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(20)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TALK_LEFT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(theDemo.setOfLevels[mapToStartOn].pixelLevelWidth + addInCharacter.idleAnimation.FrameWidth, (float)Level.GROUNDLEVEL)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, mapToStartOn, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            // Two walkers start at x 1408 and leave toward x -128, left of the level. Their waits
            // of 8 s and 8.5 s put them half a second apart.
            addInCharacter = new NPC(theDemo.setOfLevels[mapToStartOn], new Vector2(1408f, (float)Level.GROUNDLEVEL), "Woman", 120f, new GameScript(tempActions), TimeSpan.FromSeconds(0));
            addInCharacter.Name = "Right Walker";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(8)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(-128f, (float)Level.GROUNDLEVEL)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, mapToStartOn, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            addInCharacter = new NPC(theDemo.setOfLevels[mapToStartOn], new Vector2(1408f, (float)Level.GROUNDLEVEL), "MonsterA", 120f, new GameScript(tempActions), TimeSpan.FromSeconds(0));
            addInCharacter.Name = "Right Walker2";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(8.5)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(-128f, (float)Level.GROUNDLEVEL)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, mapToStartOn, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            characterName = "Runner1";
            // Level 3 hand-off actor, identical to the previous ones apart from its level.
            addInCharacter = new NPC(theDemo.setOfLevels[mapToStartOn], new Vector2(-200, (float)Level.SUBWAYLEVEL), "Woman", 150f, new GameScript(tempActions), TimeSpan.FromSeconds(0));
            addInCharacter.Name = characterName;
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FREEZE, 0, CurrentSpoilerAction.idling));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(10 * targetSpeed)));

            // mapToStartOn + 1 = 4.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.SWITCH_LEVEL_TO_RIGHT, mapToStartOn + 1));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(10)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, mapToStartOn, Job.NPC, addInCharacter));


            // SCENE 5:
            mapToStartOn = 4;
            
            tempActions = new List<ScriptAction>();
            // Uses the NPC constructor overload without the speed argument. A tooltip action comes
            // before SIT.
            addInCharacter = new NPC(theDemo.setOfLevels[mapToStartOn], new Vector2(536f, (float)Level.SUBWAYLEVEL), "MonsterA", new GameScript(tempActions), TimeSpan.FromSeconds(0));
            addInCharacter.Name = "David White";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, new ToolTip(TimeSpan.FromSeconds(10), "Thoroughly enjoying his upper middle class lifestyle.", TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.PROXIMITY_STARTED, theDemo.setOfLevels[mapToStartOn], addInCharacter.Name, "", TOOLTIP_DIRECTION.DEFAULT)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.SIT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(5)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, mapToStartOn, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            // A second character with the same Name and tooltip text at x 472. It adds FLIP before
            // SIT, so it differs from the one at 536 only in position and that flip.
            addInCharacter = new NPC(theDemo.setOfLevels[mapToStartOn], new Vector2(472f, (float)Level.SUBWAYLEVEL), "MonsterA", new GameScript(tempActions), TimeSpan.FromSeconds(0));
            addInCharacter.Name = "David White";
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, new ToolTip(TimeSpan.FromSeconds(10), "Thoroughly enjoying his upper middle class lifestyle.", TOOLTIPTYPE.PERSONAL, TOOLTIPTRIGGER.PROXIMITY_STARTED, theDemo.setOfLevels[mapToStartOn], addInCharacter.Name, "", TOOLTIP_DIRECTION.DEFAULT)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FLIP));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.SIT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(5)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, mapToStartOn, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            // Starts after 2 min + 55 s = 175 s. Its x is pixelLevelWidth plus the spoilerWidth of
            // the character built just before it, the one at 472. This NPC is given no Name.
            addInCharacter = new NPC(theDemo.setOfLevels[mapToStartOn], new Vector2(theDemo.setOfLevels[mapToStartOn].pixelLevelWidth + addInCharacter.spoilerWidth, (float)Level.SUBWAYLEVEL), "MonsterD", new GameScript(tempActions), TimeSpan.FromMinutes(2) + TimeSpan.FromSeconds(55));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(320f, (float)Level.SUBWAYLEVEL)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(2)));
            // DROP_LEFT happens after a 2 s idle at x 320. The character then runs off the right
            // edge with 240f and fades out.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.DROP_LEFT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(theDemo.setOfLevels[mapToStartOn].pixelLevelWidth + addInCharacter.spoilerWidth, (float)Level.SUBWAYLEVEL), 240f));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FADE_OUT));
            theScript.AddTodo(new Todo(addInCharacter.startTime, mapToStartOn, Job.NPC, addInCharacter));
            addInCharacter.setObjectHolding(new Collectible(theDemo.setOfLevels[mapToStartOn], Vector2.Zero, TypeOfObject.aBomb));

            tempActions = new List<ScriptAction>();
            characterName = "Frank Higginbotham";
            // Starts at DOOR_NUMBER_4 but on SUBWAYLEVEL, pushing a stroller attached before its
            // actions.
            addInCharacter = new NPC(theDemo.setOfLevels[mapToStartOn], new Vector2((float)Level.DOOR_NUMBER_4, (float)Level.SUBWAYLEVEL), "MonsterA", 150f, new GameScript(tempActions), TimeSpan.FromSeconds(0));
            addInCharacter.setObjectPushing(new Collectible(theDemo.setOfLevels[mapToStartOn], Vector2.Zero, TypeOfObject.stroller));
            // Walks to 320, where the bomb carrier above also stops, then idles and talks left for
            // 30 s.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(320f, (float)Level.SUBWAYLEVEL)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TALK_LEFT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(30)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, mapToStartOn, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            characterName = "Frank Higginbotham";
            // Starts at x 192, idles 10 s, then talks right for 30 s. characterName is set above,
            // but this character's Name is not assigned.
            addInCharacter = new NPC(theDemo.setOfLevels[mapToStartOn], new Vector2(192f, (float)Level.SUBWAYLEVEL), "Woman", 150f, new GameScript(tempActions), TimeSpan.FromSeconds(0));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(10)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TALK_RIGHT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(30)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, mapToStartOn, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            characterName = "Frank Higginbotham";
            // Two children start at x -128 and wait 15.5 s and 16 s. Each runs to x 1472 with 200f
            // and then waits 30 s.
            addInCharacter = new NPC(theDemo.setOfLevels[mapToStartOn], new Vector2(-128, (float)Level.SUBWAYLEVEL), "Child", 200f, new GameScript(tempActions), TimeSpan.FromSeconds(0));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(15.5)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(1472f, (float)Level.SUBWAYLEVEL), 200f));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(30)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, mapToStartOn, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            characterName = "Frank Higginbotham";
            addInCharacter = new NPC(theDemo.setOfLevels[mapToStartOn], new Vector2(-128, (float)Level.SUBWAYLEVEL), "Child", 200f, new GameScript(tempActions), TimeSpan.FromSeconds(0));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(16)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.RUNTO, new Vector2(1472f, (float)Level.SUBWAYLEVEL), 200f));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(30)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, mapToStartOn, Job.NPC, addInCharacter));

            tempActions = new List<ScriptAction>();
            characterName = "Runner1";
            // Level 4 hand-off actor.
            addInCharacter = new NPC(theDemo.setOfLevels[mapToStartOn], new Vector2(-200, (float)Level.SUBWAYLEVEL), "Woman", 150f, new GameScript(tempActions), TimeSpan.FromSeconds(0));
            addInCharacter.Name = characterName;
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FREEZE, 0, CurrentSpoilerAction.idling));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(10 * targetSpeed)));
            // mapToStartOn + 1 = 5.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.SWITCH_LEVEL_TO_RIGHT, mapToStartOn + 1));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(10)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, mapToStartOn, Job.NPC, addInCharacter));




            // SCENE 6:
            mapToStartOn = 5;

            tempActions = new List<ScriptAction>();
            // Uses the overload without a speed argument and starts at TimeSpan.Zero.
            addInCharacter = new NPC(theDemo.setOfLevels[mapToStartOn], new Vector2(-128, (float)Level.SUBWAYLEVEL), "Woman", new GameScript(tempActions), TimeSpan.Zero); 
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(5)));
            // Walks to 832 and idles 1 s, then flips and talks left for 4 s before walking on to x
            // 1408.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(832f, (float)Level.SUBWAYLEVEL)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(1)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FLIP));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TALK_LEFT));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(4)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.STOPTALKING));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(1408f, (float)Level.SUBWAYLEVEL)));
            
            theScript.AddTodo(new Todo(addInCharacter.startTime, mapToStartOn, Job.NPC, addInCharacter));


            // Eight children, i from 0 to 7, form a line. Child i waits 6 + 0.5 * i seconds,
            // giving 6, 6.5, … 9.5, and stops at (12 - i) * 64, giving 768, 704, … 320. Each later
            // child stops one 64-pixel step further left. All of them pause 5 s and then walk to x
            // 1408.
            for (int i = 0; i < 8; i++)
            {

                tempActions = new List<ScriptAction>();
                characterName = "Frank Higginbotham";
                addInCharacter = new NPC(theDemo.setOfLevels[mapToStartOn], new Vector2(-128, (float)Level.SUBWAYLEVEL), "Child", new GameScript(tempActions), TimeSpan.Zero);
                // i * .5 makes this a double, so the half-second steps survive into FromSeconds.
                addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(6 + (i * .5))));
                // (12 - i) * 64 is integer arithmetic: for i = 7 it gives 5 * 64 = 320 before
                // conversion to float in the Vector2.
                addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2((12 - i) * 64, (float)Level.SUBWAYLEVEL)));
                addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
                addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(5)));
                addInCharacter.theScript.AddAction(new ScriptAction(Motion.MOVETO, new Vector2(1408f, (float)Level.SUBWAYLEVEL)));
                theScript.AddTodo(new Todo(addInCharacter.startTime, mapToStartOn, Job.NPC, addInCharacter));
            }


            tempActions = new List<ScriptAction>();
            characterName = "Runner1";
            // Level 5 hand-off actor. Its switch goes to mapToStartOn + 1 = 6, the last level used
            // in this constructor.
            addInCharacter = new NPC(theDemo.setOfLevels[mapToStartOn], new Vector2(-200, (float)Level.SUBWAYLEVEL), "Woman", 150f, new GameScript(tempActions), TimeSpan.FromSeconds(0));
            addInCharacter.Name = characterName;
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.IDLE));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.FREEZE, 0, CurrentSpoilerAction.idling));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(10 * targetSpeed)));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.SWITCH_LEVEL_TO_RIGHT, mapToStartOn + 1));
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromMinutes(10)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, mapToStartOn, Job.NPC, addInCharacter));       
            
            


            // SCENE 7:
            mapToStartOn = 6;


            tempActions = new List<ScriptAction>();
            characterName = "GhostStart";

            // Placed at half the level's pixelLevelWidth on the subway floor with a zero start
            // time. No actor on this level switches levels, so the chain of hand-offs ends here.
            addInCharacter = new NPC(theDemo.setOfLevels[mapToStartOn], new Vector2(theDemo.setOfLevels[mapToStartOn].pixelLevelWidth / 2, (float)Level.SUBWAYLEVEL), "Ghost", 200f, new GameScript(tempActions), TimeSpan.FromSeconds(0));
            addInCharacter.Name = characterName;
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.WAIT, TimeSpan.FromSeconds(5)));
            // After a 5 s wait it shows a PLAIN_TEXT tooltip for 4 s on an IMMEDIATE trigger. Its
            // owner string is "History Museum", not the character's Name.
            addInCharacter.theScript.AddAction(new ScriptAction(Motion.TOOLTIP_SHOW, new ToolTip(TimeSpan.FromSeconds(4), "Press A to start", TOOLTIPTYPE.PLAIN_TEXT, TOOLTIPTRIGGER.IMMEDIATE, theDemo.setOfLevels[mapToStartOn], "History Museum", "", TOOLTIP_DIRECTION.DEFAULT)));
            theScript.AddTodo(new Todo(addInCharacter.startTime, mapToStartOn, Job.NPC, addInCharacter));
        }
    }
}
