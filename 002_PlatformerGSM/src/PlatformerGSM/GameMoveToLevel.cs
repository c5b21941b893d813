using System;
using System.Linq;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace PlatformerGSM
{
    public static class GameMoveToLevel
    {
        //sets up all the todo's for every level that the spoiler will be supposed to cross
        public static MimeNex.Spoiler MoveToLevel(ref MimeNex.Schedule theScript ,ref MimeNex.CityMap theCity, int finishingLevel, Vector2 finishingPosition, float speed, MimeNex.Spoiler SpoilerToMove)
        {
            // Until the end of the first pass this is the caller's SpoilerToMove itself, so
            // setting direction on the next line also changes the caller's spoiler, and
            // areWeCrossing below reads that new heading from it.
            MimeNex.Spoiler theSpoilerHoldingState = SpoilerToMove;
            // Stays null, and is returned as null, when stillEnRoute is false before the first
            // pass.
            MimeNex.Spoiler returnObject = null;
            theSpoilerHoldingState.direction = calculateHeading(SpoilerToMove.level.levelNumber, finishingLevel,  finishingPosition, SpoilerToMove.Position, theCity.getNumLevels());
            MimeNex.GameScript theNextScript;
            MimeNex.ScriptAction previousAction, nextObjectAction, nextRiderAction;

            // True when heading and level order disagree, Left toward a higher index or Right
            // toward a lower one, so the route has to wrap around the ends of the level list.
            bool crossingTheScren = areWeCrossing(SpoilerToMove.direction, SpoilerToMove.level.levelNumber, finishingLevel);

            int previosLevelStart = SpoilerToMove.spoilerWidth;

            Vector2 customStart;
            Vector2 customEnd;

            bool crossoverFinished = false;
            // When the spoiler is already on the finishing level, the first copy is built on that
            // same level; otherwise it is built on the next level in the heading's direction.
            int currentPosition = 0;
            //set the curent position equal to the next level and set the current position of the ending level if its the last level
            if (theSpoilerHoldingState.Level.levelNumber == (int)finishingLevel)
                currentPosition = theSpoilerHoldingState.Level.levelNumber;
            else
                currentPosition = moveLevel(theSpoilerHoldingState.Level.levelNumber, theSpoilerHoldingState.direction, theCity.getNumLevels());

            // The loop ends when stillEnRoute turns false or when a copy landing on the finishing
            // level sets crossoverFinished.
            while (stillEnRoute(currentPosition, (int)finishingLevel, theSpoilerHoldingState.direction, crossingTheScren ,theCity.getNumLevels()) && !crossoverFinished)
            {
                //the left screen crossover points will begin off the screen and end off the screen
                if (theSpoilerHoldingState.direction == MimeNex.FaceDirection.Left)
                {
                    // Heading Left, the copy spawns at customEnd, half a sprite width past the
                    // right edge of the held spoiler's level, and crosses to customStart, half a
                    // width past the left edge, so it enters and leaves fully off screen; for
                    // example, width 40 and level width 1280 give 1300 and -20.
                    customStart = new Vector2(-(theSpoilerHoldingState.spoilerWidth/2 ), theSpoilerHoldingState.Position.Y);
                    customEnd = new Vector2(theSpoilerHoldingState.level.pixelLevelWidth + theSpoilerHoldingState.spoilerWidth / 2, theSpoilerHoldingState.Position.Y);
                }
                else
                {
                    // Any other heading mirrors this, spawning just past the left edge and
                    // crossing to just past the right edge.
                    customStart = new Vector2((theSpoilerHoldingState.level.pixelLevelWidth + theSpoilerHoldingState.spoilerWidth/2), theSpoilerHoldingState.Position.Y);
                    customEnd = new Vector2(-(theSpoilerHoldingState.spoilerWidth / 2), theSpoilerHoldingState.Position.Y);
                }
                //make a new npc to place at correct imiditate loctation
                if (theSpoilerHoldingState.spoilerType == MimeNex.SpoilerType.NPC)
                {
                    // Each copy starts with an empty script and zero start time; only this NPC
                    // branch carries the talking flags over, and checkPreviousStates may then
                    // overwrite them from the held script.
                    returnObject = new MimeNex.NPC(theCity.setOfLevels[currentPosition],
                        new Vector2(customEnd.X, customEnd.Y),
                        theSpoilerHoldingState.publicSpriteName,
                        new MimeNex.GameScript(), TimeSpan.FromSeconds(0));
                    returnObject.talkingLeft = theSpoilerHoldingState.talkingLeft;
                    returnObject.talkingRight = theSpoilerHoldingState.talkingRight;
                }
                else if (theSpoilerHoldingState.spoilerType == MimeNex.SpoilerType.VEHICLE)
                    returnObject = new MimeNex.Vehicle(theCity.setOfLevels[currentPosition],
                        new Vector2(customEnd.X, customEnd.Y) + new Vector2(0, 0), theSpoilerHoldingState.publicSpriteName, false, theSpoilerHoldingState.walkSpeed,
                        new MimeNex.GameScript(), TimeSpan.FromSeconds(0));
                else
                    returnObject = new MimeNex.NPC(theCity.setOfLevels[currentPosition],
                        new Vector2(customEnd.X, customEnd.Y),
                        theSpoilerHoldingState.publicSpriteName,
                        new MimeNex.GameScript(), TimeSpan.FromSeconds(0));

                
                //check the spolier to see if any of the states are needed to be changed from previous screen to next ones.
                checkPreviousStates(ref theSpoilerHoldingState, ref returnObject);
                //from the middle to the end or from the middle to the beginning.

                theNextScript = new MimeNex.GameScript();

                //setup character attributes such as name and screen location and direction, start time of the next comming screen charatcer.
                returnObject.Name = theSpoilerHoldingState.Name;
                returnObject.level = theCity.setOfLevels[currentPosition];
                returnObject.startTime = TimeSpan.FromSeconds(0);
                returnObject.direction = theSpoilerHoldingState.direction;


                // Held objects and riders are copied only when present; otherwise the copy keeps
                // whatever lists its constructor gave it.
                if (theSpoilerHoldingState.objectHolding.Count > 0)
                {
                    returnObject.setObjectHolding(GameCollectibleCopier.CloneList(theSpoilerHoldingState.objectHolding));
                }
                if (theSpoilerHoldingState.riders.Count > 0)
                {
                    returnObject.riders = GameNPCCopier.CloneList(theSpoilerHoldingState.riders);
                }

                //what was the last action that the spoiler did?
                previousAction = theSpoilerHoldingState.theScript.peekLastMotion();

                //set the action performed so that when you covert back the last action run will be available in the spoiler
                if (previousAction.WhatToDo == Motion.MOVETO || previousAction.WhatToDo == Motion.AUTO_SCREENCROSS_MOVETO)
                {
                    // The AUTO_SCREENCROSS variants count because every intermediate copy built
                    // below ends its script with one, so the clone read on the next pass still
                    // walks or runs. Any other last motion leaves actionPerforming as constructed,
                    // and if that is neither walking nor running, no actions are added below.
                    returnObject.actionPerforming = MimeNex.CurrentSpoilerAction.walking;
                }
                else if (previousAction.WhatToDo == Motion.RUNTO || previousAction.WhatToDo == Motion.AUTO_SCREENCROSS_RUNTO)
                {
                     returnObject.actionPerforming = MimeNex.CurrentSpoilerAction.running;
                     // The last run's speed goes onto both spoilers, because the crossing
                     // AUTO_SCREENCROSS_RUNTO, the final RUNTO and calculateStart's timing of
                     // crossing runs all read currentSpeed.
                     theSpoilerHoldingState.currentSpeed = previousAction.HowFast;
                     returnObject.currentSpeed = theSpoilerHoldingState.currentSpeed;
                }

                //indicate an end to the animation by setting the final publically available sprite name
                if (returnObject.level.levelNumber == (int)finishingLevel)
                {

                    // On the finishing level the copy stays hidden for the time calculateStart
                    // gives, reappears at the edge and walks or runs to finishingPosition; this
                    // copy is returned rather than queued.
                    if (returnObject.actionPerforming == MimeNex.CurrentSpoilerAction.running)
                    {
                        theNextScript.AddAction(new MimeNex.ScriptAction(Motion.DISAPPEAR));
                        // calculateStart also overwrites the held spoiler's direction as it
                        // replays the script; returnObject took its direction earlier and is
                        // unaffected, but on the first pass the caller's SpoilerToMove is the one
                        // changed.
                        theNextScript.AddAction(new MimeNex.ScriptAction(Motion.WAIT,
                                        calculateStart(
                                                        theSpoilerHoldingState.theScript.theActionsToTake,
                                                        theSpoilerHoldingState)));
                        theNextScript.AddAction(new MimeNex.ScriptAction(Motion.REAPPEAR));
                        theNextScript.AddAction(new MimeNex.ScriptAction(Motion.RUNTO, finishingPosition, returnObject.currentSpeed));
                    }
                    else if (returnObject.actionPerforming == MimeNex.CurrentSpoilerAction.walking)
                    {
                        theNextScript.AddAction(new MimeNex.ScriptAction(Motion.DISAPPEAR));
                        theNextScript.AddAction(new MimeNex.ScriptAction(Motion.WAIT,
                                        calculateStart(
                                                        theSpoilerHoldingState.theScript.theActionsToTake,
                                                        theSpoilerHoldingState)));
                        theNextScript.AddAction(new MimeNex.ScriptAction(Motion.REAPPEAR));
                        theNextScript.AddAction(new MimeNex.ScriptAction(Motion.MOVETO, finishingPosition));
                    }
                    //assign the generated script to the new spoiler
                    returnObject.theScript = theNextScript;

                    // Stops the loop even if stillEnRoute would still be true.
                    crossoverFinished = true;
                }
                else
                {
                    // On an intermediate level the copy hides, waits, reappears and crosses to
                    // customStart at the far edge with an AUTO_SCREENCROSS motion.
                    if (returnObject.actionPerforming == MimeNex.CurrentSpoilerAction.running)
                    {
                        theNextScript.AddAction(new MimeNex.ScriptAction(Motion.DISAPPEAR));
                        theNextScript.AddAction(new MimeNex.ScriptAction(Motion.WAIT,
                                        calculateStart(
                                                        theSpoilerHoldingState.theScript.theActionsToTake,
                                                        theSpoilerHoldingState)));
                        theNextScript.AddAction(new MimeNex.ScriptAction(Motion.REAPPEAR));
                        theNextScript.AddAction(new MimeNex.ScriptAction(Motion.AUTO_SCREENCROSS_RUNTO, customStart, theSpoilerHoldingState.currentSpeed));
                    }
                    else if (returnObject.actionPerforming == MimeNex.CurrentSpoilerAction.walking)
                    {
                        theNextScript.AddAction(new MimeNex.ScriptAction(Motion.DISAPPEAR));
                        theNextScript.AddAction(new MimeNex.ScriptAction(Motion.WAIT,
                                        calculateStart(
                                                        theSpoilerHoldingState.theScript.theActionsToTake,
                                                        theSpoilerHoldingState)));
                        theNextScript.AddAction(new MimeNex.ScriptAction(Motion.REAPPEAR));
                        theNextScript.AddAction(new MimeNex.ScriptAction(Motion.AUTO_SCREENCROSS_MOVETO, customStart));
                    }
                    //assign script for the future character
                    returnObject.theScript = theNextScript;
                    // Tentative object steps in the held script adjust what the copy carries: a
                    // spawn adds that object, and a remove drops the copy's last object.
                    nextObjectAction = theSpoilerHoldingState.theScript.peekLastTentativeObject();

                    if (nextObjectAction != null && nextObjectAction.whatToDo == Motion.TENTATIVE_SPAWN_OBJECT)
                    {
                        returnObject.objectHolding.Add(nextObjectAction.ObjectHolding);
                    }
                    else if (nextObjectAction != null && nextObjectAction.whatToDo == Motion.TENTATIVE_REMOVE_OBJECT)
                    {
                        // The held spoiler's count is checked because, when it is non-empty, its
                        // objects were copied onto returnObject above.
                        if (theSpoilerHoldingState.objectHolding.Count() > 0)
                            returnObject.objectHolding.RemoveAt(returnObject.objectHolding.Count() - 1);
                    }

                    //handle spawnings rider actions in the tentative scripts
                    nextRiderAction = theSpoilerHoldingState.theScript.peekLastTentativeRider();

                    // A tentative rider spawn replaces all riders with that one NPC, and the cast
                    // throws InvalidCastException if Who is not an NPC; a tentative remove clears
                    // riders only when the held spoiler had some.
                    if (nextRiderAction != null && nextRiderAction.whatToDo == Motion.TENTATIVE_SPAWN_SPOILER)
                    {
                        returnObject.riders.Clear();
                        returnObject.riders.Add((MimeNex.NPC)nextRiderAction.Who);
                    }
                    else if (nextRiderAction != null && nextRiderAction.whatToDo == Motion.TENTATIVE_REMOVE_SPOILER)
                    {
                        if (theSpoilerHoldingState.riders.Count() > 0)
                        {
                            returnObject.riders.Clear();
                        }
                    }



                    // Only intermediate copies are queued, each at time zero under Job.NPC
                    // whatever its spoilerType, into the caller's schedule.
                    theScript.AddTodo(new MimeNex.Todo(returnObject.startTime, returnObject.level.levelNumber, Job.NPC, returnObject));
                }


                // The clone becomes the previous-screen state for the next pass, so its script,
                // speed, direction and carried items drive the following copy, and SpoilerToMove
                // is no longer written.
                theSpoilerHoldingState = GameNPCCopier.Clone((MimeNex.NPC)returnObject);

                //move the current position variable to correctly reflect to beginning of  the next screen.
                currentPosition = moveLevel(currentPosition, returnObject.direction, theCity.getNumLevels());
            }
            // Returns the finishing-level copy, or the last queued copy if stillEnRoute ended the
            // loop first.
            return returnObject;
        }
        //places the spoiler into korret position downstairs if the spoiler left when the place was downstairs
        public static void checkPreviousStates(ref MimeNex.Spoiler previousScreenSpoiler, ref MimeNex.Spoiler newSpoiler)
        {
            // Every matching action in the previous script is applied in order, so the last talk
            // action wins. Descending places the spoiler at SUBWAYLEVEL, climbing at GROUNDLEVEL.
            foreach (MimeNex.ScriptAction action in previousScreenSpoiler.theScript.theActionsToTake)
            {
                switch (action.WhatToDo)
                {
                    // position is assigned directly, so the level constant replaces the Y that
                    // customEnd gave the new spoiler.
                    case Motion.DESCENDSTAIRS: newSpoiler.position.Y = MimeNex.Level.SUBWAYLEVEL;
                        break;

                    case Motion.CLIMBSTAIRS: newSpoiler.position.Y = MimeNex.Level.GROUNDLEVEL;
                        break;
                    case Motion.TALK_LEFT: newSpoiler.talkingLeft = true;
                        break;
                    case Motion.TALK_RIGHT: newSpoiler.talkingRight = true;
                        break;
                    // Clears both flags, so only a talk action after the last STOPTALKING leaves
                    // the copy talking.
                    case Motion.STOPTALKING: newSpoiler.talkingLeft = false; newSpoiler.talkingRight = false;
                        break;
                }
            }
        }

        // Who is heading the line of spoilers and if they are different which is trying to get to a level fastest
        public static MimeNex.FaceDirection calculateHeading(int start, int finish, Vector2 endingPixel, Vector2 startPixel, int totalNumberLevels)
        {
            int countNumber;
            // countNumber counts steps from start to finish going upward through the indices with
            // wrap-around. With 5 levels, start 4 and finish 1 give 5 - 4 + 1 = 2, not above
            // floor(5 / 2) = 2, so Right; start 1 and finish 4 give 3, which is above 2, so Left.
            if (start > finish) countNumber = totalNumberLevels - start + finish;
            else if (start < finish) countNumber = finish - start;
            else
            {
                //check the curernt position and direction and figure out if the npc is heading the new direction,
                //won't work totally correcly because the npcs would have to walk the whole distance back.
                int sign = Math.Sign(endingPixel.X-startPixel.X);
                // On the same level a zero pixel gap falls back to Left.
                if (sign == 0)
                    return MimeNex.FaceDirection.Left;
                // The sign, -1 or 1, is cast straight to FaceDirection, the same numeric
                // convention moveLevel uses when it adds a heading to a level index.
                return (MimeNex.FaceDirection)(sign);
            }
            if (countNumber > (int)Math.Floor(totalNumberLevels / 2.0))
            {
                return MimeNex.FaceDirection.Left;
            }
            return MimeNex.FaceDirection.Right;
        }

        //finds if the npc will make into their designgated level and will waiting around long enough.
        public static TimeSpan calculateStart(List<MimeNex.ScriptAction> actionHistory, MimeNex.Spoiler NPCtoMove)
        {
            int tempScreenDistance;
            // Replays the script from the spoiler's starting X; totalDistance accumulates seconds,
            // and currentPositioning tracks X after each action.
            int currentPositioning = (int)NPCtoMove.startingPosition.X;
            float totalDistance = 0.0f;
            foreach (MimeNex.ScriptAction action in actionHistory)
            {
                if (action.whatToDo == Motion.MOVETO || action.whatToDo == Motion.RUNTO)
                {
                    // Each direct move resets direction from the sign of the target minus the
                    // spoiler's stored position; the branches below use it to add or drop half a
                    // sprite width when a move starts or ends off screen.
                    NPCtoMove.direction = (MimeNex.FaceDirection)Math.Sign(action.WhereToDoIt.X - NPCtoMove.position.X);



                    //grabbing the direction of the spoiler as well as secondarily calculating his trip length
                    if (NPCtoMove.direction == MimeNex.FaceDirection.Right && NPCtoMove.Position.X <= 0.0f && action.WhereToDoIt.X >= NPCtoMove.Level.pixelLevelWidth)
                        tempScreenDistance = Math.Abs((int)((int)action.WhereToDoIt.X) - NPCtoMove.spoilerWidth / 2 - (currentPositioning + NPCtoMove.spoilerWidth / 2));
                    else if (NPCtoMove.direction == MimeNex.FaceDirection.Right && NPCtoMove.Position.X > 0.0f && action.WhereToDoIt.X >= NPCtoMove.Level.pixelLevelWidth)
                    {
                        // For example, heading Right from on screen to past the right edge with
                        // width 40, from 100 to 1300, gives |1300 - 20 - 100| = 1180 pixels.
                        tempScreenDistance = Math.Abs((int)((int)action.WhereToDoIt.X) - NPCtoMove.spoilerWidth / 2 - currentPositioning);
                    }
                    else if (NPCtoMove.direction == MimeNex.FaceDirection.Right && NPCtoMove.Position.X > 0.0f && action.WhereToDoIt.X <= NPCtoMove.Level.pixelLevelWidth)
                    {
                        tempScreenDistance = Math.Abs((int)((int)action.WhereToDoIt.X) - currentPositioning);
                    }
                    else if (NPCtoMove.direction == MimeNex.FaceDirection.Right && NPCtoMove.Position.X <= 0.0f && action.WhereToDoIt.X < NPCtoMove.Level.pixelLevelWidth)
                    {
                        tempScreenDistance = Math.Abs((int)((int)action.WhereToDoIt.X) - (currentPositioning - NPCtoMove.spoilerWidth / 2));
                    }
                    else if (NPCtoMove.direction == MimeNex.FaceDirection.Right && NPCtoMove.Position.X <= 0.0f && action.WhereToDoIt.X < NPCtoMove.Level.pixelLevelWidth)
                    {
                        tempScreenDistance = Math.Abs((int)((int)action.WhereToDoIt.X) - NPCtoMove.spoilerWidth / 2 - currentPositioning);
                    }
                    else if (NPCtoMove.direction == MimeNex.FaceDirection.Right)
                    {
                        tempScreenDistance = Math.Abs((int)((int)action.WhereToDoIt.X) - currentPositioning);
                    }
                        //grabbing the direction of the spoiler as well as secondarily calculating his trip length
                    else if (NPCtoMove.direction == MimeNex.FaceDirection.Left && NPCtoMove.Position.X >= NPCtoMove.Level.pixelLevelWidth && action.WhereToDoIt.X <= 0.0f)
                    {
                        tempScreenDistance = Math.Abs((int)((int)action.WhereToDoIt.X) - NPCtoMove.spoilerWidth / 2 - (currentPositioning + NPCtoMove.spoilerWidth / 2));
                    }
                    else if (NPCtoMove.direction == MimeNex.FaceDirection.Left && NPCtoMove.Position.X <= NPCtoMove.Level.pixelLevelWidth && action.WhereToDoIt.X <= 0.0f)
                    {
                        // For example, heading Left to the left edge with width 40 and target -20,
                        // from 500, gives |-20 + 20 - 500| = 500.
                        tempScreenDistance = Math.Abs((int)((int)action.WhereToDoIt.X) + NPCtoMove.spoilerWidth / 2 - currentPositioning);
                    }
                    else if (NPCtoMove.direction == MimeNex.FaceDirection.Left && NPCtoMove.Position.X <= NPCtoMove.Level.pixelLevelWidth && action.WhereToDoIt.X >= 0.0f)
                    {
                        tempScreenDistance = Math.Abs((int)((int)action.WhereToDoIt.X) - currentPositioning);
                    }
                    else if (NPCtoMove.direction == MimeNex.FaceDirection.Left && NPCtoMove.Position.X >= NPCtoMove.Level.pixelLevelWidth && action.WhereToDoIt.X >= 0.0f)
                    {
                        tempScreenDistance = Math.Abs((int)((int)action.WhereToDoIt.X) - (currentPositioning - NPCtoMove.spoilerWidth / 2));
                    }
                    else
                        tempScreenDistance = Math.Abs((int)((int)action.WhereToDoIt.X) - currentPositioning);


                    //calculate the slanted distance traveled by the npc during the major action
                    if (action.whatToDo == Motion.RUNTO)
                    {
                        // Runs are timed at the action's own speed and MOVETO at walkSpeed; the
                        // screen-cross moves below keep the last direction instead of recomputing
                        // it, and they time a crossing run at currentSpeed.
                        totalDistance += tripLenghtCalculator(tempScreenDistance, action.HowFast);
                    }
                    else 
                        totalDistance += tripLenghtCalculator(tempScreenDistance, NPCtoMove.walkSpeed);
                    //set the new starting pixel for the actions
                    
                    currentPositioning = (int)action.WhereToDoIt.X;
                }
                else if (action.whatToDo == Motion.AUTO_SCREENCROSS_MOVETO || action.whatToDo == Motion.AUTO_SCREENCROSS_RUNTO)
                {
                    //calculate the boundry crossovers and their effects as above
                    if (NPCtoMove.direction == MimeNex.FaceDirection.Right)
                        tempScreenDistance = Math.Abs((int)((int)action.WhereToDoIt.X) - NPCtoMove.spoilerWidth / 2 - (currentPositioning + NPCtoMove.spoilerWidth/2));
                    else
                        tempScreenDistance = Math.Abs((int)((int)action.WhereToDoIt.X) + NPCtoMove.spoilerWidth / 2 - (currentPositioning - NPCtoMove.spoilerWidth/2));

                    //calculate the slanted distance traveled by the npc 
                    if (action.whatToDo == Motion.AUTO_SCREENCROSS_MOVETO)
                        totalDistance += tripLenghtCalculator(tempScreenDistance, NPCtoMove.walkSpeed);
                    else if (action.whatToDo == Motion.AUTO_SCREENCROSS_RUNTO)
                        totalDistance += tripLenghtCalculator(tempScreenDistance, NPCtoMove.currentSpeed);


                    //set the new starting pixel for the actions
                    currentPositioning = (int)action.WhereToDoIt.X;
                }
                else if (action.whatToDo == Motion.WAIT)
                {
                    // A wait adds its length in seconds.
                    totalDistance += (float) action.HowLong.TotalSeconds;
                }
                else if (action.whatToDo == Motion.DROP_LEFT || action.whatToDo == Motion.DROP_RIGHT)
                {
                    // A drop adds SpoilerDropTime directly as seconds.
                    totalDistance += NPCtoMove.SpoilerDropTime;
                }
                else if (action.whatToDo == Motion.CLIMBSTAIRS)
                {
                    // Each stair trip counts as 490 pixels times 1.3 at speed 75, about 8.49
                    // seconds, then moves currentPositioning to the level's stair entrance when
                    // climbing or its stair exit when descending.
                    totalDistance += tripStairLenghtCalculator(490, 75f);
                    currentPositioning = NPCtoMove.level.STAIR_ENTRANCE;
                }
                else if (action.whatToDo == Motion.DESCENDSTAIRS)
                {
                    totalDistance += tripStairLenghtCalculator(490, 75f);
                    currentPositioning = NPCtoMove.level.STAIR_EXIT;
                }
            }
            // The spoiler's startTime is added, so a script totalling 12.5 seconds for a spoiler
            // starting at 3 seconds gives a 15.5 second WAIT; a zero speed with a non-zero
            // distance makes the sum infinite, which TimeSpan.FromSeconds rejects with an
            // OverflowException.
            return TimeSpan.FromSeconds(totalDistance) + NPCtoMove.startTime;
        }

        public static int moveLevel(int i, MimeNex.FaceDirection heading, int numLevels)
        {
            // Adds the heading's integer value and wraps: an index at or past numLevels becomes 0,
            // and a negative one becomes numLevels - 1, so with 5 levels 5 becomes 0 and -1
            // becomes 4.
            i += (int)heading;
            if (!(i < numLevels))
                return 0;
            else if (i < 0)
                return numLevels - 1;
            return i;
        }
        //check the boundries for the npc to see if they will be on the right screen at the end
        public static bool stillEnRoute(int currentLevel, int finihingLevel, MimeNex.FaceDirection heading, bool crossover, int numLevels)
        {
            // Heading Left, this is true while the index is below both the finish and numLevels /
            // 2, or at or above the finish and not negative. Heading Right, it is true while the
            // index is above both, or at or below the finish and not negative. For example, Right
            // with 5 levels, current 4 and finish 1 gives 4 > 1 and 4 - 2 > 0, so true.
            if (heading == MimeNex.FaceDirection.Left)
                return !((currentLevel >= (int)finihingLevel) || (currentLevel >= Math.Abs(numLevels / 2)))
                       || (currentLevel >= (int)finihingLevel && currentLevel >= 0);
            else
                return !((currentLevel <= (int)finihingLevel) || ((currentLevel - Math.Abs(numLevels / 2)) <= 0)) || (currentLevel <= (int)finihingLevel && currentLevel >= 0);
        }

        //check to see the position of current level vs. finishing level.
        public static bool areWeCrossing(MimeNex.FaceDirection heading, int currentLevel, int finishingLevel)
        {
            if (heading == MimeNex.FaceDirection.Left && finishingLevel > currentLevel)
                return true;
            else if (heading == MimeNex.FaceDirection.Right&& currentLevel > finishingLevel)
                return true;
            else
                return false;
        }

        //support function to calculate the time to move a distance and time to walk it
        public static float tripLenghtCalculator(int pixelLengthOfTrip, float walkSpeed)
        {
            // The WORLD_INTERVAL_TIME factors cancel, leaving pixels divided by speed: 1180 pixels
            // at speed 4 gives 295, which calculateStart adds as seconds.
            return (float)((pixelLengthOfTrip / (((float)walkSpeed) * MimeNex.MapList.WORLD_INTERVAL_TIME)) * MimeNex.MapList.WORLD_INTERVAL_TIME);
        }
        //calculate stairs

        public static float tripStairLenghtCalculator(int pixelLengthOfTrip, float stairSpeed)
        {
            return (float)((pixelLengthOfTrip * 1.3) / (((float)stairSpeed) * MimeNex.MapList.WORLD_INTERVAL_TIME) * MimeNex.MapList.WORLD_INTERVAL_TIME);
        }
    }
}
