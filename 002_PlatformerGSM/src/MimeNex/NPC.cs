/*
 * Drives a script-controlled character: on every frame Update asks its GameScript for the current
 * ScriptAction and runs it in two passes. The first frame of a step, while IsItStarted is false,
 * runs setup (start an animation, set a target, start a timer, publish an event). Later frames
 * either keep the step going (walking, stair movement, countdowns, fading) or call CompleteStep.
 * The fields waitTime, pauseTime, moveToDestination and actionPerforming carry state from the
 * setup pass to the later frames. The item helpers turn the bounding rectangles into 64 by 48
 * pixel tile indices and hand collectibles to the Level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using PlatformerGSM;

namespace MimeNex
{
    /// <summary>
    /// An Enemy subclass whose behaviour comes from a GameScript rather than from input. The three
    /// constructors differ only in speed and in the frame-shape flag they pass to the base class.
    /// </summary>
    public class NPC : Enemy
    {
        /// <summary>
        /// World position stored when a MOVETO or RUNTO step starts; the started pass reads it
        /// every frame until goToADestination reports arrival.
        /// </summary>
        public Vector2 moveToDestination;

        /// <summary>
        /// Default walking speed in pixels per second, since movement multiplies it by elapsed
        /// seconds; with 64-pixel tiles that is two tiles a second.
        /// </summary>
        public const float NPCMoveSpeed = 128.0f;

		/// <summary>
		/// All constructors set spoilerType to NPC. goToADestination only skips its wall check for
		/// VEHICLE, so NPCs built here always stop at impassable tiles.
		/// </summary>
		public NPC(Level level, Vector2 position, String spriteSet, GameScript myScript, TimeSpan startTime)
			: base(level, position, spriteSet, startTime)
		{
			walkSpeed = NPCMoveSpeed;
            // currentSpeed starts equal to walkSpeed. MOVETO resets it to walkSpeed and RUNTO
            // replaces it with the action's own speed.
            currentSpeed = walkSpeed;
			theScript = myScript;
			spoilerType = SpoilerType.NPC;
			sprite.PausableAnimation = true;
		}


		/// <summary>
		/// Same as the first constructor, but the caller chooses the walking speed instead of
		/// NPCMoveSpeed.
		/// </summary>
		public NPC(Level level, Vector2 position, String spriteSet, float speed, GameScript myScript, TimeSpan startTime)
			: base(level, position, spriteSet, startTime)
		{
			walkSpeed = speed;
            currentSpeed = walkSpeed;
			theScript = myScript;
			spoilerType = SpoilerType.NPC;
			sprite.PausableAnimation = true;
		}


        /// <summary>
        /// Also forwards AnimationFrameisSquare to the base constructor; everything else matches
        /// the speed-taking constructor.
        /// </summary>
        public NPC(Level level, Vector2 position, String spriteSet, Boolean AnimationFrameisSquare, float speed, GameScript myScript, TimeSpan startTime)
            : base(level, position, spriteSet, AnimationFrameisSquare, startTime)
		{
			walkSpeed = speed;
            currentSpeed = walkSpeed;
			theScript = myScript;
			spoilerType = SpoilerType.NPC;
			sprite.PausableAnimation = true;
		}

		/**
		 * @name Update
		 * 
		 * @brief used to determine what action to carry out along with timing of the action.
		 * 
		 * */
		public override void Update(float elapsed)
		{
			// The script is asked for its action on every frame. A step whose IsItStarted is false
			// goes through the setup switch below, and any later frame for it goes through the
			// second switch. Any state a step needs across frames must therefore live in fields,
			// not locals.
			ScriptAction currentAction = theScript.getNextAction();
            // Animation frames and held objects advance on every frame, even when the script has
            // no action, so idle NPCs still animate.
            sprite.updateFrame(elapsed);
            updateObjectHolding(elapsed);
			
			if (currentAction == null)
			{
                // With no action, waitTime is parked at a large value and nothing else changes, so
                // the NPC keeps its last animation and position.
                waitTime = 100000f;
			} else {
				if (!currentAction.IsItStarted)
				{
					// Setup pass. Many instant steps finish here by calling CompleteStep at once;
					// their entries in the second switch only call CompleteStep again.
					switch (currentAction.WhatToDo)
					{
					case Motion.DEBUG:
						// Only prints here. DEBUG completes in the started pass, one frame later.
						System.Console.WriteLine("Just for Debug");
						break;
                    case Motion.DEBUG_PRINT:
					{
						System.Console.WriteLine(currentAction.DebugText);
						theScript.CompleteStep();
						break;
					}
                    case Motion.IDLE:
					{
                        // IDLE sets both the state and the idle animation and completes at once.
                        actionPerforming = CurrentSpoilerAction.idling;
						sprite.PlayAnimation(idleAnimation);
                        theScript.CompleteStep();							
						break;
					}
                    case Motion.PLAY_CUSTOM_ANIMATION:
					{
                        // The custom animation is loaded first, because the dancing state makes
                        // playAnimationBasedOnActionPerforming play customAnimation.
                        loadCustomAnimation(currentAction.CurrentSpoilerAction);
                        actionPerforming = CurrentSpoilerAction.dancing;
                        playAnimationBasedOnActionPerforming(actionPerforming);
						theScript.CompleteStep();
						break;
					}
                    case Motion.FLIP:
                    {
                        // Multiplying the numeric direction by -1 and taking the sign swaps -1 and
                        // 1, so Left and Right trade places; a direction of 0 stays 0.
                        direction = (FaceDirection) Math.Sign(((int)direction) * -1);
                        theScript.CompleteStep();
                        break;

                    }
                    case Motion.PREVENT_INTERRUPTION:
                        // The script's flag stays off until an ALLOW_INTERRUPTION step sets it
                        // back.
                        theScript.canBeInterrupted = false;
                        theScript.CompleteStep();								
                        break;
                    case Motion.ALLOW_INTERRUPTION:
                        theScript.canBeInterrupted=true;
                        theScript.CompleteStep();
                        break;
					//freeze on one of the frames.
                    case Motion.FREEZE:
					{
                        // The animation is chosen before freezeOnFrame, so the frame to freeze on
                        // belongs to the animation just started.
                        actionPerforming = currentAction.CurrentSpoilerAction;
                        playAnimationBasedOnActionPerforming(actionPerforming);
	                    freezeOnFrame(currentAction.FrameToFreeze);
						theScript.CompleteStep();
						break;
					}
					//release freeze and go back to that animation.
                    case Motion.THAW:
					{
						// THAW releases the frozen frame; the NPC then resumes the animation it
						// was frozen in.
						thaw();
						theScript.CompleteStep();
						break;
					}
                    case Motion.MODIFY_THE_LEVEL:
					{
                        // The level interprets ThingThatMustBeDone; the NPC only forwards it.
                        level.modifyLevelByNPC(currentAction.ThingThatMustBeDone);
						theScript.CompleteStep();	
						break;
					}
					// these trigger scene switches.
                    case Motion.SWITCH_LEVEL_TO_RIGHT:
					{
                        level.addToTodoQueue(new Todo(TimeSpan.Zero, currentAction.signalToSend, Job.LEVEL_SWITCH, ObstacleEventReactions.SWITCH_LEVEL_RIGHT));
						theScript.CompleteStep();	
						break;
					}
                    case Motion.SWITCH_LEVEL_TO_LEFT:
					{
                        level.addToTodoQueue(new Todo(TimeSpan.Zero, currentAction.signalToSend, Job.LEVEL_SWITCH, ObstacleEventReactions.SWITCH_LEVEL_LEFT));
						theScript.CompleteStep();	
						break;
					}
                    case Motion.PLAY_SOUND:
					{
						// The payload order is sound name from DebugText, then the level number as
						// a string; subscribers to playSound read it by position.
						List<String> song = new List<String> ();
                        song.Add(currentAction.DebugText);
						song.Add(level.levelNumber.ToString());
                        EventRouter.Publish(LevelEvent.playSound, this, song);
						theScript.CompleteStep();	
						break;
					}
                    case Motion.PLAY_SOUND_LOOP:
                    {
                        // Same two-entry payload as PLAY_SOUND, published as playSoundLoop.
                        List<String> song = new List<String>();
                        song.Add(currentAction.DebugText);
                        song.Add(level.levelNumber.ToString());
                        EventRouter.Publish(LevelEvent.playSoundLoop, this, song);
                        theScript.CompleteStep();
                        break;
                    }
                    case Motion.STOP_SOUND_LOOP:
                    {
                        // Three entries: sound name, ObjectIdToWaitFor, then level number. Unlike
                        // the play events, the level number is the third entry here.
                        List<String> song = new List<String>();
                        song.Add(currentAction.DebugText);
                        song.Add(currentAction.ObjectIdToWaitFor);
                        song.Add(level.levelNumber.ToString());
                        EventRouter.Publish(LevelEvent.stopSound, this, song);
                        theScript.CompleteStep();
                        break;
                    }
                    case Motion.PLAY_SONG:
					{
                        // The song name is published as the bare DebugText string, not wrapped in
                        // a list.
                        EventRouter.Publish(LevelEvent.play_song, this, currentAction.DebugText);
						theScript.CompleteStep();	
						break;
					}
                    case Motion.STOP_SONG:
					{
						// stop_song carries a null payload.
						EventRouter.Publish(LevelEvent.stop_song, this, null);
						theScript.CompleteStep();	
						break;
					}
                    case Motion.WAIT:
					{
                        // Only the timer is set here. The started pass counts it down, so a
                        // HowLong of 2 seconds at 0.016 seconds a frame lasts about 125 frames.
                        waitTime = (float)currentAction.HowLong.TotalSeconds;
						break;
					}
                    case Motion.CLICK_OBJECT:
                    {
                        sprite.PlayAnimation(idleAnimation);
                        // Acts on the tile the NPC stands on. The one-second waitTime is set, but
                        // the started pass completes the step on the next frame without reading
                        // it.
                        waitTime = (float)TimeSpan.FromSeconds(1).TotalSeconds;
                        this.Level.NPCClickOnObstacle(TileXPosition, TileYPosition);
                        break;
                    }
                    case Motion.PULL_COLLECTIBLE_FROM_OBSTACLE:
                    {
                        sprite.PlayAnimation(idleAnimation);
                        waitTime = (float)TimeSpan.FromSeconds(1).TotalSeconds;
                        // Whatever NPCForceRemoveOnObstacle returns from the NPC's own tile goes
                        // straight into setObjectHolding.
                        setObjectHolding(this.Level.NPCForceRemoveOnObstacle(TileXPosition, TileYPosition));
                        break;
                    }
                    case Motion.LAUNCH_OBJECT:
                    {
                        // Launching, growing, ungrowing and toggling all target the obstacle on
                        // the NPC's current tile.
                        this.Level.NPCInduceLaunchFromObstacle(TileXPosition, TileYPosition);
                        theScript.CompleteStep();
                        break;
                    }
                    case Motion.GROW_OBJECT:
                    {
                        this.Level.NPCStartGrowing(TileXPosition, TileYPosition);
						theScript.CompleteStep();
						break;
					}
                    case Motion.UNGROW_OBJECT:
                    {
                        // A positive HowFast is forwarded; zero or a negative value becomes 0f.
                        if (currentAction.HowFast > 0f)
                        {                            
                            this.Level.NPCUnGrowing(TileXPosition, TileYPosition, currentAction.HowFast);
                        }
                        else
                        {
                            this.Level.NPCUnGrowing(TileXPosition, TileYPosition, 0f);
                        }
						theScript.CompleteStep();	
						break;
					}
                    case Motion.TOGGLE_OBJECT:
                    {
                        this.Level.NPCToggleObstacle(TileXPosition, TileYPosition);
						theScript.CompleteStep();	
						break;
					}
                    case Motion.MARK_ON_TO_NEXT_SCREEN:
                    {
                        //not running at present
						theScript.CompleteStep();
						break;
					}
                    case Motion.MOVETO:
                    case Motion.AUTO_SCREENCROSS_MOVETO:
                    {
                        // walkSpeed is restored here, since an earlier RUNTO may have left
                        // currentSpeed at a run speed.
                        currentSpeed = walkSpeed;
                        // Carrying or pushing anything selects walkHold; otherwise the plain walk
                        // is used.
                        if (objectHolding.Count > 0)
                        {
                            actionPerforming = CurrentSpoilerAction.walking_holding;
                            sprite.PlayAnimation(walkHold);
                        }
                        else if (objectPushing.Count > 0)
                        {
                            actionPerforming = CurrentSpoilerAction.walking_holding;
                            sprite.PlayAnimation(walkHold);
                        }
                        else
                        {
                            actionPerforming = CurrentSpoilerAction.walking;
                            sprite.PlayAnimation(walkAnimation);
                        }
						moveToDestination = currentAction.WhereToDoIt;

						// Math.Sign gives -1 for a target to the left and 1 to the right. If the X
						// values are equal it gives 0, and goToADestination's arrival test
						// (difference times 0 is at most 0) completes the step on the first
						// started frame.
						direction = (FaceDirection) Math.Sign(moveToDestination.X - position.X);
						break;
					}
                    case Motion.WARPTO:
					{
                        // WARPTO teleports without any movement or collision test.
                        position = currentAction.WhereToDoIt;
						theScript.CompleteStep();	
						break;
					}
                    case Motion.AUTO_SCREENCROSS_RUNTO:
                    case Motion.RUNTO:
					{
                        moveToDestination = currentAction.WhereToDoIt;
						direction = (FaceDirection) Math.Sign(moveToDestination.X - position.X);
						actionPerforming = CurrentSpoilerAction.running;
						sprite.PlayAnimation(runAnimation);
                        // currentSpeed takes howFast here, while the started pass moves by
                        // HowFast.
                        currentSpeed = currentAction.howFast;
						break;
					}
                    case Motion.SIT:
					{
						actionPerforming = CurrentSpoilerAction.sitting;
						sprite.PlayAnimation(sitAnimation);
						theScript.CompleteStep();
						break;
					}
					//like magic, they disappear
                    case Motion.DISAPPEAR:
					{
						// The NPC is hidden here; the step completes in the started pass one frame
						// later.
						characterVisible = false;
						break;
					}
                    //like their remains faded out from the sun
                    case Motion.FADE_OUT:
                    {
                        // Takes the first 0.05 opacity step here. The started pass continues
                        // fading, one 0.05 step per frame regardless of elapsed time.
                        sprite.Opacity -= .05f;
                        setOpacity(sprite.Opacity);
                        break;
                    }
					// they reappear
                    case Motion.REAPPEAR:	
					{	
						characterVisible = true;
						break;
					}
                    case Motion.CHANGE_PLACE_ON_STAGE:
					{	
                        // Sets the stage location from the action directly.
                        placeOnStage = currentAction.PlaceOnStage;
						theScript.CompleteStep();
						break;
					}
                    case Motion.DESCENDSTAIRS:
					{
                        // Only marks the NPC as on the stairs and walking; all stair movement
                        // happens in the started pass.
                        placeOnStage = StageLocation.ONSTAIRS;
						actionPerforming = CurrentSpoilerAction.walking;
						sprite.PlayAnimation(walkAnimation);
						break;
					}
                    case Motion.TALK_LEFT:
					{
						// The talk flags are exclusive: setting one side clears the other.
						talkingLeft = true;
						talkingRight = false;
						theScript.CompleteStep();
						break;
					}
                    case Motion.TALK_RIGHT:
					{
						talkingRight = true;
						talkingLeft = false;
						theScript.CompleteStep();
						break;
					}
                    case Motion.SHOW_CUSTOM_CHAT:
					{
						// The chat is loaded before its id is stored. STOPTALKING later resets
						// customChat to CUSTOM_CHAT.NULL.
						loadCustomChat(currentAction.ChatToShow);
                        customChat = currentAction.ChatToShow;
						theScript.CompleteStep();
						break;
					}
					//clears their "normal" triggers.
                    case Motion.CLEAR_ALL_TRIGGERS_FROM_NPC:
					{
						// Removes every reaction the NPC holds; CLEAR_A_TRIGGER_FROM_NPC removes
						// only the one for signalToSend.
						ClearAllRactions();
						theScript.CompleteStep();
						break;
					}
                    case Motion.CLEAR_A_TRIGGER_FROM_NPC:
                    {
                        ClearReaction(currentAction.signalToSend);
                        theScript.CompleteStep();
                        break;
                    }
                    case Motion.ADD_A_REACTION_TO_A_TRIGGER_FIRING:
                    {
                        // Links signalToSend to ScriptToRun, so a later firing of that signal
                        // starts that script.
                        AddReactionToEvent(currentAction.signalToSend, currentAction.ScriptToRun);
                        theScript.CompleteStep();
                        break;
                    }
                    case Motion.ADD_A_TRIGGER_TO_FIRE_BY_CLICKING:
                    {
                        setEventClickTrigger(currentAction.SignalToSend);
                        theScript.CompleteStep();
                        break;
                    }
                    case Motion.ADD_A_TRIGGER_TO_FIRE_BY_RUNNING_IN_TO:
                    {
                        setEventNoClickTrigger(currentAction.SignalToSend);
                        theScript.CompleteStep();
                        break;
                    }
                    case Motion.ADD_A_TRIGGER_TO_FIRE_BY_CLICKING_GIVING_PLAYER_STUFF:
                    {
                        setEventClickAndGiveTrigger(currentAction.SignalToSend);
                        theScript.CompleteStep();
                        break;
                    }
                    case Motion.ADD_A_TRIGGER_TO_FIRE_BY_PROXIMITY:
                    {
                        // Registers through setEventClickTrigger, the same call as
                        // ADD_A_TRIGGER_TO_FIRE_BY_CLICKING.
                        setEventClickTrigger(currentAction.SignalToSend);
                        theScript.CompleteStep();
                        break;
                    }
                    case Motion.ADD_A_TRIGGER_TO_FIRE_BY_ANY_OBJECT:
                    {
                        setEventAnyObjectTrigger(currentAction.SignalToSend);
                        theScript.CompleteStep();
                        break;
                    }
                    case Motion.ADD_A_TRIGGER_TO_FIRE_BY_A_SPECIFIC_OBJECT:
                    {
                        // Only the object whose id is ObjectIdToWaitFor fires this trigger; the
                        // any-object variant takes no id.
                        setEventSpecificObjectTrigger(currentAction.ObjectIdToWaitFor, currentAction.SignalToSend);
                        theScript.CompleteStep();
                        break;
                    }
                    case Motion.ADD_A_TRIGGER_TO_FIRE_BY_PLAYER_ALL_BOMBS_COLLECTED:
                    {
                        // These bomb and reset triggers all pass the action's MapConfiguration
                        // along with the signal.
                        setEventAllBombsInAWorldTrigger(currentAction.MapConfiguration, currentAction.SignalToSend);
                        theScript.CompleteStep();
                        break;
                    }
                    case Motion.ADD_A_TRIGGER_TO_FIRE_BY_PLAYER_MISSING_BOMBS:
                    {
                        setEventMissingBombsInAWorldTrigger(currentAction.MapConfiguration, currentAction.SignalToSend);
                        theScript.CompleteStep();
                        break;
                    }
                    case Motion.ADD_A_TRIGGER_TO_FIRE_WHEN_BOMB_COUNT_IS_GREATER_THAN:
                    {
                        setEventBombsMoreThanInAWorldTrigger(currentAction.MapConfiguration, currentAction.SignalToSend);
                        theScript.CompleteStep();
                        break;
                    }
                    case Motion.ADD_A_TRIGGER_TO_FIRE_BY_PLAYER_FIRST_RESET:
                    {
                        setEventFirstReset(currentAction.MapConfiguration, currentAction.SignalToSend);
                        theScript.CompleteStep();
                        break;
                    }
                    case Motion.ADD_A_TRIGGER_TO_FIRE_WHEN_COUNT_MATCHES:
                    {
                        // The count condition is built from CountToWaitFor and
                        // ComparisonWaitingFor. The counter is changed by the INCREMENT, DECREMENT
                        // and CLEAR steps below.
                        setCountLogic(currentAction.CountToWaitFor, currentAction.ComparisonWaitingFor, currentAction.SignalToSend);
                        theScript.CompleteStep();
                        break;
                    }
                    case Motion.PUBLISH_TRIGGER:
                    {
                        // Fires the signal level-wide as eventFiring, with this NPC as sender.
                        EventRouter.Publish(LevelEvent.eventFiring, this, currentAction.SignalToSend);
                        theScript.CompleteStep();
                        break;
                    }
                    case Motion.SET_A_CHECKPOINT:
                    {
                        // The checkpoint payload is a list of ints: the world map configuration
                        // cast to int, then the level number.
                        List<int> checkPointData = new List<int>();
                        checkPointData.Add((int)level.levelWorldMapConfig);
                        checkPointData.Add(level.levelNumber);
                        EventRouter.Publish(LevelEvent.set_checkpoint, this, checkPointData);
                        theScript.CompleteStep();
                        break;
                    }
                    case Motion.INCREMENT_COUNTER:
                    {
                        incrementCounter();
                        theScript.CompleteStep();
                        break;
                    }
                    case Motion.DECREMENT_COUNTER:
                    {
                        decrementCoutner();
                        theScript.CompleteStep();
                        break;
                    }
                    case Motion.CLEAR_COUNTER:
                    {
                        clearCounter();
                        theScript.CompleteStep();
                        break;
                    }
                    case Motion.TOOLTIP_SHOW:
                    {
                        spoilersTooltips.add(currentAction.ToolTipToShow);
                        theScript.CompleteStep();
                        break;
                    }
                    case Motion.TOOLTIP_PROGRESS_FROM_COUNTER:
                    {
                        // The counters are scaled by 100 for the bar: oldCounter 2 and counter 3
                        // give start 200 and target 300. The tooltip lasts 5 seconds.
                        spoilersTooltips.add(new ToolTip(TimeSpan.FromSeconds(5), currentAction.DebugText, 
                            TOOLTIPTYPE.PROGRESS_BAR_MID_TARGET, TOOLTIPTRIGGER.IMMEDIATE,
                            this.level, "History Museum", 300, 1, oldCounter*(100), counter*(100), 
                            TOOLTIP_DIRECTION.DEFAULT));
                        theScript.CompleteStep();
                        break;
                    }
                    case Motion.TOOLTIP_PROGRESS_FROM_TIMER:
                    {
                        // WhenToBeThere serves as both the tooltip's lifetime and, as seconds, the
                        // timer length; the world interval time is passed next to it.
                        spoilersTooltips.add(new ToolTip(currentAction.WhenToBeThere, currentAction.DebugText, 
                            TOOLTIPTYPE.PROGRESS_BAR_TIMER, TOOLTIPTRIGGER.IMMEDIATE,
                            this.level, "History Museum", (float)currentAction.WhenToBeThere.TotalSeconds, (float)MapList.WORLD_INTERVAL_TIME,
                            TOOLTIP_DIRECTION.DEFAULT));
                        theScript.CompleteStep();
                        break;
                    }
                    case Motion.TOOLTIP_CLEAR:
                    {
                        // TOOLTIP_CLEAR empties the tooltip list, while TOOLTIP_HIDE below only
                        // hides it.
                        spoilersTooltips.clear();
                        theScript.CompleteStep();
                        break;
                    }
                    case Motion.TOOLTIP_HIDE:
                    {
                        spoilersTooltips.hide();
                        theScript.CompleteStep();
                        break;
                    }
                    case Motion.STOPTALKING:
					{
						// Resets the custom chat and both talk flags together so no speech side is
						// left active.
						customChat = CUSTOM_CHAT.NULL;
						talkingRight = false;
						talkingLeft = false;
						theScript.CompleteStep();
						break;
					}
                    case Motion.CLIMBSTAIRS:
					{
                        // Mirrors DESCENDSTAIRS: marks the NPC as on the stairs; the climb itself
                        // runs in the started pass.
                        placeOnStage = StageLocation.ONSTAIRS;
						actionPerforming = CurrentSpoilerAction.walking;
						sprite.PlayAnimation(walkAnimation);
						break;
					}
                    case Motion.SET_OBJECT_HOLDING:
					{
						// The object is held and shown in one step.
						setObjectHolding(currentAction.ObjectHolding);
						displayingObject = true;
						theScript.CompleteStep();
						break;
					}
                    case Motion.SET_OBJECT_PUSHING:
					{
						// Pushing uses the action's ObjectHolding. A non-empty pushing list makes
						// MOVETO play walkHold.
						setObjectPushing(currentAction.ObjectHolding);
						theScript.CompleteStep();
						break;
					}
                    case Motion.HOLD_LEFT:
					{
                        // HOLD_LEFT does not complete here, unlike HOLD_RIGHT; it completes in the
                        // started pass.
                        actionPerforming = CurrentSpoilerAction.holding;
                        direction = FaceDirection.Left;
                        sprite.PlayAnimation(holdAnimation);
						displayingObject = true;
						break;
					}
                    case Motion.HOLD_RIGHT:
					{
                        actionPerforming = CurrentSpoilerAction.holding;
                        direction = FaceDirection.Right;
						displayingObject = true; 
                        sprite.PlayAnimation(holdAnimation);
						theScript.CompleteStep();
						break;
					}
                    case Motion.HIDE_OBJECT:
					{
						displayingObject = false;
						theScript.CompleteStep();
						break;
					}
                    case Motion.DISPLAY_OBJECT:
					{
						displayingObject = true;
						theScript.CompleteStep();
						break;
					}
                    case Motion.TENTATIVE_SPAWN_OBJECT:
					{
						// Tentative objects go to a separate list from objectHolding and are shown
						// at once.
						tentativeObjectHolding.Add(currentAction.ObjectHolding);
						displayingTentativeObject = true;
						theScript.CompleteStep();
						break;
					}
                    case Motion.TENTATIVE_SHOW_OBJECT:
					{
						displayingTentativeObject = true;
						theScript.CompleteStep();
						break;
					}
                    case Motion.PICKUP_RIGHT:
					{
                        actionPerforming = CurrentSpoilerAction.holding;
                        direction = FaceDirection.Right;
                        sprite.PlayAnimation(holdAnimation);
						// The one-second pauseTime is what the started pass counts down before
						// completing the pickup.
						pauseTime = (System.Single)1.0;
						// The direction is set just above, so PickupItem looks at the tile beside
						// the NPC on the side it now faces.
						Collectible objectToRemove = PickupItem(this.Position, this.direction);
						if (objectToRemove != null)
						{
							// A found item is taken out of its payload, marked pick-upable and
							// then held. When nothing is found, the pause still runs and nothing
							// is held.
							objectToRemove.inPayload = false;
							objectToRemove.CanBePickedUp = true;
							setObjectHolding(objectToRemove);
						}
						break;
					}
                    case Motion.PICKUP_LEFT:
					{
                        actionPerforming = CurrentSpoilerAction.holding;
                        direction = FaceDirection.Left;
                        sprite.PlayAnimation(holdAnimation);
						pauseTime = (System.Single)1.0;
						Collectible objectToRemove = PickupItem(this.Position, this.direction);
						if (objectToRemove != null)
						{
							objectToRemove.inPayload = false;
							objectToRemove.CanBePickedUp = true;
							setObjectHolding(objectToRemove);
						}
						break;
					}
                    case Motion.PICKUP_FROM:
					{
						actionPerforming = CurrentSpoilerAction.holding;
						// The action's world coordinates are converted to tile indices before the
						// level lookup.
						Collectible objectToRemove = PickupItemFrom(toTileXPosition(currentAction.WhereToDoIt.X), toTileYPosition(currentAction.WhereToDoIt.Y));
						if (objectToRemove != null)
						{
							objectToRemove.inPayload = false;
							objectToRemove.CanBePickedUp = true;
							setObjectHolding(objectToRemove);
						}
						break;
					}
                    case Motion.REMOVE_ITEM:
					{
						if (objectHolding.Count > 0)
						{
							// REMOVE_ITEM drops the oldest held item (index 0) and
							// REMOVE_LAST_ITEM the newest. Both do nothing on an empty list.
							objectHolding.RemoveAt(0);
						}
						theScript.CompleteStep();
						break;
					}
                    case Motion.REMOVE_LAST_ITEM:
					{
						if (objectHolding.Count > 0)
						{
							objectHolding.RemoveAt(objectHolding.Count - 1);
						}
						theScript.CompleteStep();
						break;
					}
                    case Motion.DROP_LEFT:
					{
                        actionPerforming = CurrentSpoilerAction.holding;
                        direction = FaceDirection.Left;
                        sprite.PlayAnimation(holdAnimation);
						// Only the pause starts here; the item is dropped when the started pass
						// has counted SpoilerDropTime down to zero.
						pauseTime = SpoilerDropTime;
						break;
					}
                    case Motion.DROP_RIGHT:
					{
                        actionPerforming = CurrentSpoilerAction.holding;
                        direction = FaceDirection.Right;
                        sprite.PlayAnimation(holdAnimation);
						pauseTime = SpoilerDropTime;
						break;
					}
                    case Motion.DROP_AT:
					{
						// DROP_AT drops the first held item on the target tile at once; the
						// started pass only completes the step.
						DropAt(toTileXPosition(currentAction.WhereToDoIt.X), toTileYPosition(currentAction.WhereToDoIt.Y));
						break;
					}
                    case Motion.BECOME_AGRO:
					{
						// Agro is set in both passes, so it holds whichever pass runs.
						agro = true;
						theScript.CompleteStep();
						break;
					}
                    case Motion.STOP_BEING_AGRO:
					{
						agro = false;
						theScript.CompleteStep();
						break;
					}
					}//end switch
					// Marked as started after the switch, even for steps already completed above.
					// If getNextAction returns this action again, it goes to the second switch.
					currentAction.IsItStarted = true;
				}
				else
				{
					// Started pass: continue the step or complete it.
					switch (currentAction.WhatToDo)
					{
					case Motion.DEBUG:
						System.Console.WriteLine("JUST for DEBUG");
						// DEBUG completes only here, one frame after its setup print.
						theScript.CompleteStep();
						break;
                    case Motion.DEBUG_PRINT:
					{
						theScript.CompleteStep();
						break;
					}
                    case Motion.IDLE:
					{
						theScript.CompleteStep();
						break;
					}
                    case Motion.PLAY_CUSTOM_ANIMATION:
					{
						theScript.CompleteStep();
						break;
					}
                    case Motion.FREEZE:
					{
						theScript.CompleteStep();
						break;
					}
                    case Motion.THAW:
					{
						theScript.CompleteStep();
						break;
					}
                    case Motion.MODIFY_THE_LEVEL:
					{
						theScript.CompleteStep();
						break;
					}
                    case Motion.SWITCH_LEVEL_TO_RIGHT:
					{
						theScript.CompleteStep();
						break;
					}
                    case Motion.PLAY_SOUND:
					{
						theScript.CompleteStep();
						break;
					}
                    case Motion.PLAY_SOUND_LOOP:
                    {
                        theScript.CompleteStep();
                        break;
                    }
                    case Motion.STOP_SOUND_LOOP:
                    {
                        theScript.CompleteStep();
                        break;
                    }
                    case Motion.PLAY_SONG:
					{
						theScript.CompleteStep();
						break;
					}
                    case Motion.STOP_SONG:
					{
						theScript.CompleteStep();
						break;
					}
                    case Motion.WAIT:
					{
						// Completes on the frame after waitTime reaches 0; Math.Max keeps it from
						// going negative. For example, 0.05 seconds at 0.016 per frame runs 0.034,
						// 0.018, 0.002, 0, then completes.
						if (waitTime <= 0)
						{
							theScript.CompleteStep();
						}
						else
							waitTime = Math.Max(0f, waitTime - (Single)elapsed);
						break;
					}
                    case Motion.PREVENT_INTERRUPTION:
                    {
                        theScript.CompleteStep();
                        break;
                    }
                    case Motion.ALLOW_INTERRUPTION:
                    {
                        theScript.CompleteStep();
                        break;
                    }
                    case Motion.MARK_ON_TO_NEXT_SCREEN:
					{
						theScript.CompleteStep();
						break;
					}
                    case Motion.CLICK_OBJECT:
                    {
                        theScript.CompleteStep();
                        break;
                    }
                    case Motion.PULL_COLLECTIBLE_FROM_OBSTACLE:
                    {
                        theScript.CompleteStep();
                        break;
                    }
                    case Motion.GROW_OBJECT:
					{
						theScript.CompleteStep();
						break;
					}
                    case Motion.UNGROW_OBJECT:
					{
						theScript.CompleteStep();
						break;
					}
                    case Motion.TOGGLE_OBJECT:
					{
						theScript.CompleteStep();
						break;
					}
                    case Motion.LAUNCH_OBJECT:
                    {
                        theScript.CompleteStep();
                        break;
                    }
                    case Motion.CLEAR_ALL_TRIGGERS_FROM_NPC:
					{
						theScript.CompleteStep();
						break;
					}
                    case Motion.CLEAR_A_TRIGGER_FROM_NPC:
                    {
                        theScript.CompleteStep();
                        break;
                    }
                    case Motion.ADD_A_TRIGGER_TO_FIRE_BY_CLICKING_GIVING_PLAYER_STUFF:
                    {
                        theScript.CompleteStep();
                        break;
                    }
                    case Motion.ADD_A_TRIGGER_TO_FIRE_BY_RUNNING_IN_TO:
                    {
                        theScript.CompleteStep();
                        break;
                    }
                    case Motion.MOVETO:
                    case Motion.AUTO_SCREENCROSS_MOVETO:
					{
                        // The animation is picked again every frame, so picking something up or
                        // dropping it mid-walk switches between walk and walkHold.
                        currentSpeed = walkSpeed;
                        if (objectHolding.Count > 0)
                        {
                            actionPerforming = CurrentSpoilerAction.walking_holding;
                            sprite.PlayAnimation(walkHold);
                        }
                        else if(objectPushing.Count >0)
                        {
                            actionPerforming = CurrentSpoilerAction.walking_holding;
                            sprite.PlayAnimation(walkHold);
                        }
                        else
                        {
                            actionPerforming = CurrentSpoilerAction.walking;
                            sprite.PlayAnimation(walkAnimation);
                        }
						
						// Movement uses walkSpeed. goToADestination completes the step itself on
						// arrival and returns the start position, which is then assigned back
						// unchanged.
						Vector2 placeToGo = goToADestination(this.position, moveToDestination, walkSpeed, elapsed);
                        // An X of -999 is goToADestination's signal for a blocked path. The NPC
                        // idles without moving, and the step stays open, so the next frame tries
                        // again.
                        if (placeToGo.X == -999f)
                        {
							actionPerforming = CurrentSpoilerAction.idling;
							sprite.PlayAnimation(idleAnimation);
							waitTime = .5f;
						}
						else
							this.position = placeToGo;
						break;
					}
                    case Motion.WARPTO:	
					{
						theScript.CompleteStep();
						break;
					}
                    case Motion.SIT:
					{
						actionPerforming = CurrentSpoilerAction.sitting;
						sprite.PlayAnimation(sitAnimation);
						theScript.CompleteStep();
						break;
					}
                    case Motion.AUTO_SCREENCROSS_RUNTO:
                    case Motion.RUNTO:
					{
                        actionPerforming = CurrentSpoilerAction.running;
                        sprite.PlayAnimation(runAnimation);
						// RUNTO moves by HowFast. When blocked, it keeps the run animation and
						// stays in place until the way clears.
						Vector2 placeToGo = goToADestination(this.position, moveToDestination, currentAction.HowFast, elapsed);
						currentSpeed = currentAction.howFast;
						if (placeToGo.X == -999f)
							waitTime = .5f;
						else
							this.position = placeToGo;
						break;
					}
                    case Motion.DISAPPEAR: 
					{
						// DISAPPEAR completes here; the hiding was done in setup.
						characterVisible = false;
						theScript.CompleteStep();
						break;
					}
                    case Motion.FADE_OUT:
                    {
                        // The step ends once opacity falls below 0.01. From 1.0, with setup taking
                        // the first 0.05, that takes about 20 frames before the hiding frame.
                        if (sprite.Opacity < .01)
                        {
                            characterVisible = false;
                            theScript.CompleteStep();
                        }
                        else
                        {
                            sprite.Opacity -= .05f;
                            setOpacity(sprite.Opacity);
                        }
                        break;
                    }
                    case Motion.REAPPEAR:
                    {
                        // Opacity is restored here, which undoes a finished FADE_OUT before the
                        // NPC is shown again.
                        sprite.resetOpacity();
						characterVisible = true;
						theScript.CompleteStep();
						break;
					}
                    case Motion.TALK_LEFT:
					{
						// The talk steps set the same flags again in the started pass before
						// completing.
						talkingLeft = true;
						talkingRight = false;
						theScript.CompleteStep();
						break;
					}
                    case Motion.TALK_RIGHT:
					{
						talkingRight = true;
						talkingLeft = false;
						theScript.CompleteStep();
						break;
					}
                    case Motion.SHOW_CUSTOM_CHAT:
					{
						theScript.CompleteStep();
						break;
					}
                    case Motion.STOPTALKING:
					{
						customChat = CUSTOM_CHAT.NULL;
						talkingRight = false;
						talkingLeft = false;
						theScript.CompleteStep();
						break;
					}
                    case Motion.SET_OBJECT_HOLDING:
					{
						theScript.CompleteStep();
						break;
					}
                    case Motion.DISPLAY_OBJECT:
					{
						theScript.CompleteStep();
						break;
					}
                    case Motion.DESCENDSTAIRS:
					{
						// Descent runs in four phases, tested in order each frame. First walk left
						// until X reaches PROTECTED_STAIRLOCATION. Then move diagonally down until
						// Y reaches SUBWAYLEVEL. Then walk left until STAIR_EXIT. Then step onto
						// the platform and finish.
						placeOnStage = StageLocation.ONSTAIRS;
						if (position.X > Level.PROTECTED_STAIRLOCATION)
						{
							direction = FaceDirection.Left;
							actionPerforming = CurrentSpoilerAction.walking;
							sprite.PlayAnimation(walkAnimation);
							// Walking on the flat is a fixed 75 pixels a second in the facing
							// direction.
							Vector2 movement = new Vector2((int)direction * 75 * elapsed, 0.0f);
							position += movement;
						}
						else if (position.Y < Level.SUBWAYLEVEL)
						{
							actionPerforming = CurrentSpoilerAction.walking;
							sprite.PlayAnimation(sideAnimation);

							// On the slope each axis moves half of 75, so 37.5 pixels a second: at
							// 0.02 seconds a frame, 0.75 pixels left and 0.75 pixels down.
							position.X = position.X - (elapsed * 75f) * 0.5f;
							position.Y = position.Y + (elapsed * 75f) * 0.5f;
						}
						else if (position.Y >= Level.SUBWAYLEVEL && position.X > Level.STAIR_EXIT)
						{
							// Y is snapped to SUBWAYLEVEL so any overshoot from the diagonal phase
							// does not remain.
							position.Y = Level.SUBWAYLEVEL;
							direction = FaceDirection.Left;
							actionPerforming = CurrentSpoilerAction.walking;
							sprite.PlayAnimation(walkAnimation);
							Vector2 movement = new Vector2((int)direction * 75 * elapsed, 0.0f);
							position += movement;
						}
						else if (position.Y >= Level.SUBWAYLEVEL && position.X <= Level.STAIR_EXIT)
						{
							// The final phase moves one more step in the current direction, sets
							// ONPLATFORM and completes in the same frame.
							placeOnStage = StageLocation.ONPLATFORM;
							actionPerforming = CurrentSpoilerAction.walking;
							sprite.PlayAnimation(walkAnimation);
							Vector2 movement = new Vector2((int)direction * 75 * elapsed, 0.0f);
							position += movement;
							theScript.CompleteStep();
						}
						break;
					}
				case Motion.CHANGE_PLACE_ON_STAGE:
					{
						theScript.CompleteStep();
						break;
					}
                    case Motion.CLIMBSTAIRS:
					{
                        placeOnStage = StageLocation.ONSTAIRS;
						// Climbing mirrors the descent: walk right until
						// STAIRLOWER_PROTECTED_LOCATION, then go diagonally up-right while Y is
						// below GROUNDLEVEL in value terms, then walk right past STAIR_ENTRANCE.
						if (position.X < Level.STAIRLOWER_PROTECTED_LOCATION)
						{
							direction = FaceDirection.Right;
							actionPerforming = CurrentSpoilerAction.walking;
							sprite.PlayAnimation(walkAnimation);
							Vector2 movement = new Vector2((int)direction * 75 * elapsed, 0.0f);
							position += movement;
						}
						else if (position.Y > Level.GROUNDLEVEL)
						{
							actionPerforming = CurrentSpoilerAction.walking;
							sprite.PlayAnimation(sideAnimation);

							// Y decreases here, so the NPC rises on screen at 37.5 pixels a second
							// on each axis.
							position.X = position.X + (elapsed * 75f) * 0.5f;
							position.Y = position.Y - (elapsed * 75f) * 0.5f;
						}
						else if (position.Y <= Level.GROUNDLEVEL && position.X <= Level.STAIR_ENTRANCE)
						{
							// Y is snapped to GROUNDLEVEL to remove any overshoot from the slope.
							position.Y = Level.GROUNDLEVEL;
							direction = FaceDirection.Right;
							actionPerforming = CurrentSpoilerAction.walking;
							sprite.PlayAnimation(walkAnimation);
							Vector2 movement = new Vector2((int)direction * 75 * elapsed, 0.0f);
							position += movement;
						}
						else if (position.Y <= Level.GROUNDLEVEL && position.X > Level.STAIR_ENTRANCE)
						{
							// Once past STAIR_ENTRANCE at ground level, the NPC is put on the
							// platform, takes one more step and the climb completes.
							placeOnStage = StageLocation.ONPLATFORM;
							actionPerforming = CurrentSpoilerAction.walking;
							sprite.PlayAnimation(walkAnimation);
							Vector2 movement = new Vector2((int)direction * 75 * elapsed, 0.0f);
							position += movement;
							theScript.CompleteStep();
						}
						break;
					}
                    case Motion.ADD_A_REACTION_TO_A_TRIGGER_FIRING:
					{
						theScript.CompleteStep();
						break;
					}
                    case Motion.ADD_A_TRIGGER_TO_FIRE_BY_CLICKING:
					{
						theScript.CompleteStep();
						break;
					}
                    case Motion.ADD_A_TRIGGER_TO_FIRE_BY_PROXIMITY:
					{
						theScript.CompleteStep();
						break;
					}
                    case Motion.ADD_A_TRIGGER_TO_FIRE_BY_ANY_OBJECT:
                    {
                        theScript.CompleteStep();
                        break;
                    }
                    case Motion.ADD_A_TRIGGER_TO_FIRE_BY_A_SPECIFIC_OBJECT:
                    {
                        theScript.CompleteStep();
                        break;
                    }
                    case Motion.ADD_A_TRIGGER_TO_FIRE_BY_PLAYER_ALL_BOMBS_COLLECTED:
                    {
                        theScript.CompleteStep();
                        break;
                    }
                    case Motion.ADD_A_TRIGGER_TO_FIRE_BY_PLAYER_MISSING_BOMBS:
                    {
                        theScript.CompleteStep();
                        break;
                    }
                    case Motion.ADD_A_TRIGGER_TO_FIRE_BY_PLAYER_FIRST_RESET:
                    {
                        theScript.CompleteStep();
                        break;
                    }                    
                    case Motion.ADD_A_TRIGGER_TO_FIRE_WHEN_COUNT_MATCHES:
                    {
                        theScript.CompleteStep();
                        break;
                    }
                    case Motion.ADD_A_TRIGGER_TO_FIRE_WHEN_BOMB_COUNT_IS_GREATER_THAN:
                    {
                        theScript.CompleteStep();
                        break;
                    }
                    case Motion.PUBLISH_TRIGGER:
					{
						theScript.CompleteStep();
						break;
					}
                    case Motion.SET_A_CHECKPOINT:
					{
						theScript.CompleteStep();
						break;
					}
                    case Motion.INCREMENT_COUNTER:
					{
						theScript.CompleteStep();
						break;
					}
                    case Motion.DECREMENT_COUNTER:
					{
						theScript.CompleteStep();
						break;
					}
                    case Motion.CLEAR_COUNTER:
					{
						theScript.CompleteStep();
						break;
					}
                    case Motion.TOOLTIP_SHOW:
					{
						theScript.CompleteStep();
						break;
					}
                    case Motion.TOOLTIP_PROGRESS_FROM_COUNTER:
                    {
                        theScript.CompleteStep();
                        break;
                    }
                    case Motion.TOOLTIP_CLEAR:
                    {
                        theScript.CompleteStep();
                        break;
                    }
                    case Motion.TOOLTIP_PROGRESS_FROM_TIMER:
                    {
                        theScript.CompleteStep();
                        break;
                    }
                    case Motion.TOOLTIP_HIDE:
                    {
                        theScript.CompleteStep();
                        break;
                    }
                    case Motion.PICKUP_LEFT:
					{
						// Keeps the hold pose and counts pauseTime down, completing on the frame
						// after it reaches 0.
						if (pauseTime <= 0)
						{
							theScript.CompleteStep();
						}
						else
						{
							actionPerforming = CurrentSpoilerAction.holding;
							direction = FaceDirection.Left;
							sprite.PlayAnimation(holdAnimation);
							pauseTime = Math.Max(0f, pauseTime - (Single)elapsed);
							// The null test is on the list itself, so an empty list still turns
							// displayingObject on.
							if (objectHolding != null)
								displayingObject = true;
						}
						break;
					}
                    case Motion.PICKUP_RIGHT:
					{
						if (pauseTime <= 0)
						{
							theScript.CompleteStep();
						}
						else
						{
							actionPerforming = CurrentSpoilerAction.holding;
							direction = FaceDirection.Right;
							sprite.PlayAnimation(holdAnimation);
							pauseTime = Math.Max(0f, pauseTime - (Single)elapsed);
							if (objectHolding != null)
								displayingObject = true;
						}
						break;
					}
                    case Motion.PICKUP_FROM:
					{
						theScript.CompleteStep();
						break;
					}
                    case Motion.HOLD_LEFT:
					{
						theScript.CompleteStep();
						break;
					}
                    case Motion.HOLD_RIGHT:
					{
						theScript.CompleteStep();
						break;
					}
                    case Motion.HIDE_OBJECT:
					{
						theScript.CompleteStep();
						break;
					}
                    case Motion.REMOVE_ITEM:
					{
						theScript.CompleteStep();
						break;
					}
                    case Motion.REMOVE_LAST_ITEM:
					{
						theScript.CompleteStep();
						break;
					}
                    case Motion.DROP_LEFT:
					{
						// When the pause ends, the object is hidden and the oldest held item is
						// dropped on the tile beside the NPC on the given side. The step then
						// completes in the same frame.
						if (pauseTime <= 0)
						{
							actionPerforming = CurrentSpoilerAction.holding;
							sprite.PlayAnimation(holdAnimation);
							displayingObject = false;
							DropItem(Position, FaceDirection.Left);
							theScript.CompleteStep();
						}
						else
						{
							actionPerforming = CurrentSpoilerAction.holding;
							sprite.PlayAnimation(holdAnimation);
							pauseTime = Math.Max(0f, pauseTime - (Single)elapsed);
							if (objectHolding != null)
								displayingObject = true;
						}
						break;
					}
                    case Motion.DROP_RIGHT:
					{
						if (pauseTime <= 0)
						{
							actionPerforming = CurrentSpoilerAction.holding;
							sprite.PlayAnimation(holdAnimation);
							displayingObject = false;
							DropItem(Position, FaceDirection.Right);
							theScript.CompleteStep();
						}
						else
						{
							actionPerforming = CurrentSpoilerAction.holding;
							sprite.PlayAnimation(holdAnimation);
							pauseTime = Math.Max(0f, pauseTime - (Single)elapsed);
							if (objectHolding != null)
								displayingObject = true;
						}
						break;
					}
                    case Motion.DROP_AT:
					{
						theScript.CompleteStep();
						break;
					}
                    case Motion.DROP_VEHICLE_LEFT:
					{
						// Only the started pass handles vehicle drops. The countdown uses whatever
						// pauseTime an earlier step left, so a pauseTime already at or below 0
						// drops on the first started frame.
						if(pauseTime <= 0)
						{
							actionPerforming = CurrentSpoilerAction.holding;
							sprite.PlayAnimation(holdAnimation);
							displayingObject = false;
							DropObjectInVehicle(Position, FaceDirection.Left);
							theScript.CompleteStep();
						}
						else
						{
							actionPerforming = CurrentSpoilerAction.holding;
							sprite.PlayAnimation(holdAnimation);
							pauseTime = Math.Max(0f, pauseTime - (Single)elapsed);
							if(objectHolding != null)
								displayingObject = true;
						}
						break;
					}
                    case Motion.DROP_VEHICLE_RIGHT:
					{
						if(pauseTime <= 0)
						{
							actionPerforming = CurrentSpoilerAction.holding;
							sprite.PlayAnimation(holdAnimation);
							displayingObject = false;
							DropObjectInVehicle(Position, FaceDirection.Right);
							theScript.CompleteStep();
						}
						else
						{
							actionPerforming = CurrentSpoilerAction.holding;
							sprite.PlayAnimation(holdAnimation);
							pauseTime = Math.Max(0f, pauseTime - (Single)elapsed);
							if(objectHolding != null)
								displayingObject = true;
						}	
						break;
					}
                    case Motion.BECOME_AGRO:
					{
						// Agro flags are set again here before completing.
						agro = true;
						theScript.CompleteStep();
						break;
					}
                    case Motion.STOP_BEING_AGRO:
					{
						agro = false;
						theScript.CompleteStep();
						break;
					}
                    case Motion.TENTATIVE_SPAWN_OBJECT:
					{
						theScript.CompleteStep();
						break;
					}
				}//end switch
				}//end else
			}//end else
            
            // Tooltips follow the NPC's current position and are updated after the script step,
            // only when at least one exists.
            if (spoilersTooltips.ToolTipCount > 0)
            {
                spoilersTooltips.Update(elapsed,position);
            }
		}//end update
  
        
 
        /// <summary>
        /// Plays the animation that goes with the action; walking_holding plays walkHold, as MOVETO
        /// does.
        /// </summary>
        public void playAnimationBasedOnActionPerforming(CurrentSpoilerAction actionToPerform)
        {
            // Action values without a case here leave the current animation playing.
            switch (actionToPerform)
            {
                case CurrentSpoilerAction.holding:
                    {
                        sprite.PlayAnimation(holdAnimation);
                        break;

                    }
                case CurrentSpoilerAction.idling:
                    {
                        sprite.PlayAnimation(idleAnimation);
                        break;
                    }
                case CurrentSpoilerAction.running:
                    {
                        sprite.PlayAnimation(runAnimation);
                        break;
                    }
                case CurrentSpoilerAction.sitting:
                    {
                        sprite.PlayAnimation(sitAnimation);
                        break;
                    }
                case CurrentSpoilerAction.walking:
                    {
                        sprite.PlayAnimation(walkAnimation);
                        break;
                    }
                case CurrentSpoilerAction.walking_holding:
                    {
                        sprite.PlayAnimation(walkHold);
                        break;
                    }
                case CurrentSpoilerAction.dancing:
                    {
                        // dancing maps to customAnimation, which PLAY_CUSTOM_ANIMATION loads
                        // before selecting this state.
                        sprite.PlayAnimation(customAnimation);
                        break;
                    }
            }
        }
        
        /// <summary>
        /// Returns the next position toward endingPos. It has two side effects: on arrival it calls
        /// CompleteStep and returns startingPos unchanged, and when the tile ahead is impassable it
        /// returns (-999, -999). It may also change the facing direction.
        /// </summary>
        protected Vector2 goToADestination(Vector2 startingPos, Vector2 endingPos, Single speed, Single elapsed)
        {
            // Leading edge in world X: half the local width ahead of the position, in the current
            // direction.
            Single tmp_player_x = startingPos.X + ((localBounds.Width / 2) * (int)direction);
            // Tile column is the edge's 64-pixel column, stepped back one in the facing direction.
            // For X 200, width 40 and facing right, the edge is 220, floor(220 / 64) is 3, and x
            // is 2. Rows are 48 pixels high.
            int x = ((int)(Math.Floor(tmp_player_x / 64f)) - (int)direction);
            int y = ((int)(Math.Floor(startingPos.Y / 48f)));
            
            // if I'm where I need to be/passed where i need to be, return my current position
            if ((endingPos.X - startingPos.X) * (int)direction <= 0f)
            {
				theScript.CompleteStep();
				return startingPos;
            }
           
            // The facing is corrected toward the target after the arrival test; equal X values
            // keep the old direction.
            if (startingPos.X > endingPos.X)
                direction = FaceDirection.Left;
            else
                if (startingPos.X < endingPos.X)
                    direction = FaceDirection.Right;
            //if not at the destination, look to see if the way ahead is blocked
			if (spoilerType != SpoilerType.VEHICLE)
            	if (Level.GetCollision(x + (int) direction, y - 1) == TileCollision.Impassable)
            	{
                	// the way is blocked.
                	return new Vector2(-999f, -999f);
            	}
            // go in the direction I'm facing 
            Vector2 movement = new Vector2((int)direction * speed * elapsed, 0.0f);
            return startingPos + movement;
        }
		
		/// <summary>
		/// Only the first bounding rectangle is used, because the loop returns on its first pass.
		/// With no rectangles the result is null.
		/// </summary>
		public Collectible PickupItem(Vector2 playerPosition, FaceDirection playerDirection)
		{
			int x;

			foreach (Rectangle bounds in BoundingRectangle)
			{
				if (playerDirection == FaceDirection.Left)
				{
					// The tile just outside the rectangle on the facing side: a Right edge of 200
					// gives floor(3.125) + 1 = 4, and a Left edge of 200 gives 3 - 1 = 2.
					x = (int)Math.Floor((float)bounds.Left / 64f) - 1;
				}
				else
				{
					x = (int)Math.Floor((float)bounds.Right / 64f) + 1;
				}
				// Ceiling minus one gives the row holding the bottom edge: a Bottom of 240 gives
				// row 4, and 250 gives row 5.
				int y = (int)Math.Ceiling(((float)bounds.Bottom / 48f)) - 1;

				//Item Logic
				return Level.GetObjectAt(x,y,this);
			}	
			return null;
		}

        /// <summary>
        /// Looks up the given tile directly, without using the NPC's bounds or direction.
        /// </summary>
        public Collectible PickupItemFrom(int tileX, int tileY)
        {
            return Level.GetObjectAt(tileX, tileY, this);
        }
		
		/// <summary>
		/// Drops one held item per bounding rectangle, oldest first, into a vehicle on the tile
		/// beside the chosen side; the tile maths match PickupItem. With nothing held it does
		/// nothing.
		/// </summary>
		public void DropObjectInVehicle(Vector2 playerPosition, FaceDirection sideToDropOn)
		{
			int x;
			
			foreach (Rectangle bounds in BoundingRectangle)
			{
				if(objectHolding.Count > 0)
				{
					Collectible o = objectHolding[0];
					objectHolding.Remove(o);
					if(sideToDropOn == FaceDirection.Left)
					{
						x = (int)Math.Floor((float)bounds.Left / 64f) - 1;
					} else
						x = (int)Math.Floor((float)bounds.Right / 64f) + 1;
					int y = (int)Math.Ceiling(((float)bounds.Bottom / 48f)) - 1;

                    this.Level.DropObjectInVehicle(x, y, o);

				}
			}
		}
		
		/// <summary>
		/// Drops one held item per bounding rectangle, oldest first, onto the tile beside the
		/// chosen side, and snaps the item to that tile's top-left pixel.
		/// </summary>
		public void DropItem(Vector2 playerPosition, FaceDirection sideToDropOn)
		{
			int x;

			foreach (Rectangle bounds in BoundingRectangle)
			{
				if(objectHolding.Count > 0)
				{
					Collectible o = objectHolding[0];
					objectHolding.Remove(o);
					if(sideToDropOn == FaceDirection.Left)
					{
						x = (int)Math.Floor((float)bounds.Left / 64f) - 1;
					} else
						x = (int)Math.Floor((float)bounds.Right / 64f) + 1;
					// Floor is used here, unlike PickupItem's Ceiling. A Bottom of 240 gives row 4
					// either way, but 250 gives row 4 here against row 5 there.
					int y = (int)Math.Floor(((float)bounds.Bottom / 48f)) - 1;

					// A tile at column 4, row 4 puts the item at pixel (256, 192) before the level
					// receives it.
					o.Position = new Vector2(x * 64, y * 48);
					Level.DropObjectInto(x, y, o);

				}
			}
		}

		/// <summary>
		/// Moves the oldest held item to the given tile; an empty list leaves everything unchanged.
		/// </summary>
		public void DropAt(int tileX, int tileY)
		{
			if (objectHolding.Count > 0)
			{
				Collectible o = objectHolding[0];
				objectHolding.Remove(o);
				level.DropObjectAt(tileX, tileY, o);
			}
		}
    }
}
