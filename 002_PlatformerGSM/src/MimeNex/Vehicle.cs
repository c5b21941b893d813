#if !NETFX_CORE
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#else
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endif

namespace MimeNex
{
	//
	// This is the vehicle class.
	// It contains methods for its particular animations.
	//
    public class Vehicle : NPC
    {
        // Animations.
        protected Animation openAnimation;

        public static SpriteFont GLOBAL_FONT;

        public int frontDoor;   // Used for people to get off a subway.

        // The type of vehicle.
        protected VehicleType typeOfVehicle;
        public VehicleType TypeOfVehicle { get { return typeOfVehicle; } }
        protected string fullSpriteSet;
        protected bool doorsAreOpen = false;
        protected int trainGap = 10;    // Gap left open behind train to launch free object.

        /// <summary>
        /// Constructors a vehicle.
        /// </summary>
        /// <param name="level"></param>
        /// <param name="position"></param>
        public Vehicle(Level level, Vector2 position, string spriteSet, bool animationFrameIsSquare, float speed, GameScript myScript, TimeSpan startTime)
            : base(level, position, spriteSet, animationFrameIsSquare, speed, myScript, startTime)
        {
            characterVisible = true;

            spoilerType = SpoilerType.VEHICLE;
            placeOnStage = PlatformerGSM.StageLocation.VEHICLE_ONPLATFORM;
        }

        /// <summary>
        /// Update works as follows.
        /// First it evaluates the state of the Game Scripting Manager.
        /// If it is complete, the Vehicle does nothing.
        /// If there is new action,
        ///     it sets the action and resets the isStarted flag.
        ///     (The isStarted flag is set the first time a particular action is taken
        ///      to perform any initializations, BEFORE continuously updating the
        ///      Vehicle so that it tracks with velocity or follows "the rules" of an
        ///      action. This is important, for example, when the Vehicle needs to set its
        ///      velocity once at the beginning of a movement action.
        /// If it is not new action, it continues on its path.
        /// </summary>
        /// <param name="elapsed"></param>
        public override void Update(float elapsed)
        {
            // Vars for doing logic on a per frame basis
            Vector2 tentativeVector;

            // For the bird, this logic detects if the end of the GSM is reached and goes no further.
            ScriptAction thisStep = theScript.getNextAction();
            if (thisStep == null)
            {
                waitTime = 100000f;
                return;
            }

            // If we are on a new action AND we haven't been watiting...
            if (!thisStep.IsItStarted)
            {

                if (this.TypeOfVehicle == VehicleType.SUBWAY)
                    characterVisible = level.thereIsNoTunnel;
                else
                    characterVisible = true;
                
                // The IsStarted flag is BEFORE the main switch statement so that it will only be
                // triggered once.
                switch (thisStep.WhatToDo)
                {
                    // For debugging
                    case PlatformerGSM.Motion.DEBUG_PRINT:
                        Console.WriteLine(thisStep.DebugText);
                        theScript.CompleteStep();
                        break;

                    // Some types of motion need to perform some initializations.
                    case PlatformerGSM.Motion.AUTO_SCREENCROSS_RUNTO:
                    case PlatformerGSM.Motion.RUNTO:
                        actionPerforming = CurrentSpoilerAction.running;
                        sprite.PlayAnimation(runAnimation);
                        currentSpeed = thisStep.howFast;
                        closeDoors();
                        moveToDestination = thisStep.WhereToDoIt;
                        direction = (FaceDirection)Math.Sign(moveToDestination.X - position.X);								
                        break;

                    case PlatformerGSM.Motion.MOVETO:
                    case PlatformerGSM.Motion.AUTO_SCREENCROSS_MOVETO:
                        actionPerforming = CurrentSpoilerAction.walking;
                        sprite.PlayAnimation(runAnimation);
                        currentSpeed = walkSpeed;
                        closeDoors();
                        moveToDestination = thisStep.WhereToDoIt;
                        direction = (FaceDirection)Math.Sign(moveToDestination.X - position.X);
                        break;

                    case PlatformerGSM.Motion.IDLE:
                        sprite.PlayAnimation(idleAnimation);
                        theScript.CompleteStep();
                        break;

                    case PlatformerGSM.Motion.WARPTO:
                        position = thisStep.WhereToDoIt;
                        theScript.CompleteStep();
                        break;

                    case PlatformerGSM.Motion.DISAPPEAR:
                        characterVisible = false;
                        theScript.CompleteStep();
                        break;

                    case PlatformerGSM.Motion.REAPPEAR:
                        characterVisible = true;
                        theScript.CompleteStep();
                        break;

                    case PlatformerGSM.Motion.VEHICLE_OPEN:
                        sprite.PlayAnimation(openAnimation);
                        theScript.CompleteStep();
                        break;

                    case PlatformerGSM.Motion.TRAIN_GATED_UNLOAD:
                        openDoors();
                        sprite.PlayAnimation(openAnimation);
                        break;

                    case PlatformerGSM.Motion.CLEAR_A_TRIGGER_FROM_NPC:
                        ClearReaction(thisStep.signalToSend);
                        theScript.CompleteStep();
                        break;

                    case PlatformerGSM.Motion.ADD_A_REACTION_TO_A_TRIGGER_FIRING:
                        AddReactionToEvent(thisStep.signalToSend, thisStep.ScriptToRun);
                        theScript.CompleteStep();
                        break;

                    case PlatformerGSM.Motion.ADD_A_TRIGGER_TO_FIRE_BY_A_SPECIFIC_OBJECT:
                        setEventSpecificObjectTrigger(thisStep.ObjectIdToWaitFor, thisStep.SignalToSend);
                        theScript.CompleteStep();
                        break;

                    case PlatformerGSM.Motion.WAIT:
                        waitTime = (float)thisStep.HowLong.TotalSeconds;
                        break;

                    case PlatformerGSM.Motion.TRAIN_DROP_PAYLOAD_LEFT:
                        break;

                    case PlatformerGSM.Motion.TRAIN_DROP_PAYLOAD_RIGHT:
                        break;

                    case PlatformerGSM.Motion.TENTATIVE_SPAWN_OBJECT:
                        tentativeObjectHolding.Add(thisStep.ObjectHolding);
                        displayingObject = true;
                        theScript.CompleteStep();
                        break;

                    case PlatformerGSM.Motion.TENTATIVE_SPAWN_SPOILER:
                        riders.Add((NPC)thisStep.Who);
                        theScript.CompleteStep();
                        break;

                    case PlatformerGSM.Motion.TENTATIVE_REMOVE_OBJECT:
                        if (tentativeObjectHolding.Count > 0)
                        {
                            tentativeObjectHolding.RemoveAt(0);
                        }
                        displayingObject = false;
                        theScript.CompleteStep();
                        break;

                    case PlatformerGSM.Motion.TENTATIVE_SHOW_OBJECT:
                        displayingTentativeObject = true;
                        theScript.CompleteStep();
                        break;

                    case PlatformerGSM.Motion.TENTATIVE_HIDE_OBJECT:
                        displayingTentativeObject = false;
                        theScript.CompleteStep();
                        break;

                    case PlatformerGSM.Motion.TENTATIVE_REMOVE_SPOILER:
                        if (riders.Count > 0)
                        {
                            riders[0].position.X = getFrontDoor();
                            Level.DropSpoilerAt(riders[0]);
                            riders.RemoveAt(0);
                        }
                        theScript.CompleteStep();
                        break;

                    case PlatformerGSM.Motion.LAUNCH_OBJECT:
                        launchObjectFromVehicle(FaceDirection.Right);
                        theScript.CompleteStep();
                        break;
                        
                    case PlatformerGSM.Motion.LAUNCH_OBJECT_FROM_STRUCK_OBSTACLE:
                        Level.NPCInduceLaunchFromObstacle(TileXPosition, TileYPosition);
                        theScript.CompleteStep();
                        break;

                    case PlatformerGSM.Motion.TOGGLE_OBJECT:
                        Level.NPCToggleObstacle(TileXPosition, TileYPosition);
                        theScript.CompleteStep();
                        break;

                    case PlatformerGSM.Motion.REMOVE_ITEM:
                        if (objectHolding.Count > 0)
                        {
                            objectHolding.RemoveAt(0);
                        }
                        theScript.CompleteStep();
                        break;

                    case PlatformerGSM.Motion.PUBLISH_TRIGGER:
                        EventRouter.Publish(PlatformerGSM.LevelEvent.eventFiring, this, thisStep.SignalToSend);
                        theScript.CompleteStep();
                        break;

                    case PlatformerGSM.Motion.SHOW_CUSTOM_CHAT:
                        loadCustomChat(thisStep.ChatToShow);
                        customChat = thisStep.ChatToShow;
                        theScript.CompleteStep();
                        break;

                    case PlatformerGSM.Motion.STOPTALKING:
                        customChat = CUSTOM_CHAT.NULL;
                        talkingRight = false;
                        talkingLeft = false;
                        theScript.CompleteStep();
                        break;

                    case PlatformerGSM.Motion.CHANGE_PLACE_ON_STAGE:
                        placeOnStage = thisStep.PlaceOnStage;
                        theScript.CompleteStep();
                        break;

                    case PlatformerGSM.Motion.PLAY_SOUND:
                        List<String> playThis = new List<string>();
                        playThis.Add(thisStep.DebugText);
                        playThis.Add(level.levelNumber.ToString());

                        EventRouter.Publish(PlatformerGSM.LevelEvent.playSound, this, playThis);
                        theScript.CompleteStep();
                        break;

                    case PlatformerGSM.Motion.PLAY_SOUND_LOOP:
                        List<String> playThisLoop = new List<string>();
                        playThisLoop.Add(thisStep.DebugText);
                        playThisLoop.Add(level.levelNumber.ToString());

                        EventRouter.Publish(PlatformerGSM.LevelEvent.playSoundLoop, this, playThisLoop);
                        theScript.CompleteStep();
                        break;

                    case PlatformerGSM.Motion.STOP_SOUND_LOOP:
                        List<String> stopThat = new List<string>();
                        stopThat.Add(thisStep.DebugText);
                        stopThat.Add(thisStep.ObjectIdToWaitFor);
                        stopThat.Add(level.levelNumber.ToString());

                        EventRouter.Publish(PlatformerGSM.LevelEvent.stopSound, this, stopThat);
                        theScript.CompleteStep();
                        break;

                    default:
                        break;
                } // end of switch

                // Who cares how long this took.
                thisStep.IsItStarted = true;
            } // end if to check if action is new

            // If we aren't on a new action, execute the action that is already ongoing.
            // Each action needs its implementation within each type.
            // It is possible that an action will decide it is finished. In that case,
            // it will call the GSM's completeStep() method. The GSM will respond to 
            // a getNextAction() call with null, and the miniBird will stop trying to
            // update itsel
            else
            {
                switch (thisStep.WhatToDo)
                {
                    case PlatformerGSM.Motion.DEBUG:
                        Console.WriteLine("JUST for DEBUG");
                        theScript.CompleteStep();
                        break;

                    case PlatformerGSM.Motion.DEBUG_PRINT:
                        theScript.CompleteStep();
                        break;

                    case PlatformerGSM.Motion.ADD_A_REACTION_TO_A_TRIGGER_FIRING:
                        theScript.CompleteStep();
                        break;

                    case PlatformerGSM.Motion.ADD_A_TRIGGER_TO_FIRE_BY_A_SPECIFIC_OBJECT:
                        theScript.CompleteStep();
                        break;

                    case PlatformerGSM.Motion.CLEAR_A_TRIGGER_FROM_NPC:
                        theScript.CompleteStep();
                        break;

                    case PlatformerGSM.Motion.FLIP:
                        direction = (FaceDirection)Math.Sign((int)direction * -1);
                        theScript.CompleteStep();
                        break;

                    case PlatformerGSM.Motion.WAIT:
                        if (waitTime <= 0.0f)
                        {
                            theScript.CompleteStep();
                        }
                        else
                        {
                            waitTime = Math.Max(0.0f, waitTime - (float)elapsed);
                        }
                        break;

                    case PlatformerGSM.Motion.AUTO_SCREENCROSS_RUNTO:
                    case PlatformerGSM.Motion.RUNTO:
                        actionPerforming = CurrentSpoilerAction.running;
                        sprite.PlayAnimation(runAnimation);
                        tentativeVector = goToADestination(position, moveToDestination, currentSpeed, elapsed);
                        if (tentativeVector.X == -999)
                        {
                            actionPerforming = CurrentSpoilerAction.idling;
                            sprite.PlayAnimation(idleAnimation);
                            waitTime = 0.50f;
                        }
                        else
                        {
                            position = tentativeVector;
                        }
                        break;

                    case PlatformerGSM.Motion.MOVETO:
                    case PlatformerGSM.Motion.AUTO_SCREENCROSS_MOVETO:
                        actionPerforming = CurrentSpoilerAction.walking;
                        sprite.PlayAnimation(runAnimation);
                        tentativeVector = goToADestination(position, moveToDestination, walkSpeed, elapsed);
                        if (tentativeVector.X == -999)
                        {
                            actionPerforming = CurrentSpoilerAction.idling;
                            sprite.PlayAnimation(idleAnimation);
                            waitTime = 0.50f;
                        }
                        else
                        {
                            position = tentativeVector;
                        }
                        break;

                    case PlatformerGSM.Motion.IDLE:
                        theScript.CompleteStep();
                        break;

                    case PlatformerGSM.Motion.WARPTO:
                    case PlatformerGSM.Motion.DISAPPEAR:
                        theScript.CompleteStep();
                        break;

                    case PlatformerGSM.Motion.REAPPEAR:
                        theScript.CompleteStep();
                        break;

                    case PlatformerGSM.Motion.VEHICLE_OPEN:
                        theScript.CompleteStep();
                        break;

                    case PlatformerGSM.Motion.DROP_SPOILER:
                        theScript.CompleteStep();
                        break;

                    case PlatformerGSM.Motion.PLAY_CUSTOM_ANIMATION:
                        break;

                    case PlatformerGSM.Motion.LAUNCH_OBJECT:
                        theScript.CompleteStep();
                        break;

                    case PlatformerGSM.Motion.LAUNCH_OBJECT_FROM_STRUCK_OBSTACLE:
                        theScript.CompleteStep();
                        break;

                    case PlatformerGSM.Motion.TOGGLE_OBJECT:
                        theScript.CompleteStep();
                        break;

                    case PlatformerGSM.Motion.REMOVE_ITEM:
                        theScript.CompleteStep();
                        break;

                    case PlatformerGSM.Motion.TENTATIVE_SPAWN_OBJECT:
                        theScript.CompleteStep();
                        break;

                    case PlatformerGSM.Motion.TENTATIVE_SPAWN_SPOILER:
                        theScript.CompleteStep();
                        break;

                    case PlatformerGSM.Motion.TENTATIVE_HIDE_OBJECT:
                        theScript.CompleteStep();
                        break;

                    case PlatformerGSM.Motion.TENTATIVE_SHOW_OBJECT:
                        theScript.CompleteStep();
                        break;

                    case PlatformerGSM.Motion.TENTATIVE_REMOVE_OBJECT:
                        theScript.CompleteStep();
                        break;

                    case PlatformerGSM.Motion.PUBLISH_TRIGGER:
                        theScript.CompleteStep();
                        break;

                    case PlatformerGSM.Motion.STOPTALKING:
                        theScript.CompleteStep();
                        break;

                    case PlatformerGSM.Motion.SHOW_CUSTOM_CHAT:
                        theScript.CompleteStep();
                        break;

                    case PlatformerGSM.Motion.CHANGE_PLACE_ON_STAGE:
                        theScript.CompleteStep();
                        break;

                    case PlatformerGSM.Motion.PLAY_SOUND:
                        theScript.CompleteStep();
                        break;

                    case PlatformerGSM.Motion.PLAY_SOUND_LOOP:
                        theScript.CompleteStep();
                        break;

                    case PlatformerGSM.Motion.STOP_SOUND_LOOP:
                        theScript.CompleteStep();
                        break;
                } // end switch
            } // end else
        } // end Update

        //
        // Launches the payload on top of the train.
        //
        protected void launchObjectFromVehicle(FaceDirection sideToDropOn)
        {
            int horizontalPosition;
            int verticalPosition;
            Collectible objectDetached;

            foreach (Rectangle aBounds in this.BoundingRectangle)
            {
                if (objectHolding.Count > 0)
                {
                    objectDetached = objectHolding[0];
                    objectHolding.Remove(objectDetached);

                    if (sideToDropOn == FaceDirection.Left)
                    {
                        horizontalPosition = (int)Math.Floor((double)(aBounds.Left / 64f));
                        objectDetached.launchItemLeft();
                    }
                    else
                    {
                        horizontalPosition = (int)Math.Floor((double)(aBounds.Right / 64f)) + 1;
                        objectDetached.launchItemRight();
                    }

                    verticalPosition = (int)Math.Floor((double)(aBounds.Bottom / 48f)) - 2;

                    Level.AddObjectToLevel(horizontalPosition, verticalPosition, objectDetached);
                }
            }

        }

        public override void LoadContent(string spriteSet)
        {
            GLOBAL_FONT = Level.Content.Load<SpriteFont>("Fonts/Hud");

            fullSpriteSet = "Sprites/" + spriteSet + "/";

            // Load animated textures.
            runAnimation = new Animation(Level.Content.Load<Texture2D>(fullSpriteSet + "Run"), 0.1f, true, isSquare);
            idleAnimation = new Animation(Level.Content.Load<Texture2D>(fullSpriteSet + "Idle"), 0.1f, true, isSquare);
            openAnimation = new Animation(Level.Content.Load<Texture2D>(fullSpriteSet + "Open"), 0.1f, true, isSquare);

            spot = Level.Content.Load<Texture2D>("Sprites/Player/spot");

            // Start on a running animation.
            sprite.PlayAnimation(runAnimation);

            // Where on the train to open the door.
            frontDoor = idleAnimation.FrameWidth / 3;

            // Calculate Vehicle boundaries.
            int width;
            int horizontalLeftPadding;
            switch (spriteSet)
            {
                case "Subway":
                    width = idleAnimation.FrameWidth;
                    horizontalLeftPadding = (idleAnimation.FrameWidth - width) / 2;

                    typeOfVehicle = VehicleType.SUBWAY;
                    origin = new Vector2(idleAnimation.FrameWidth / 2, idleAnimation.FrameHeight);
                    spoilerWidth = sprite.Animation.FrameWidth;
                    break;

                case "ACar":
                    width = idleAnimation.FrameWidth;
                    horizontalLeftPadding = (idleAnimation.FrameWidth - width) / 2;

                    typeOfVehicle = VehicleType.CAR;
                    origin = new Vector2(idleAnimation.FrameWidth / 2, idleAnimation.FrameHeight);
                    spoilerWidth = sprite.Animation.FrameWidth;
                    break;

                case "AMotorCycle":
                    width = idleAnimation.FrameWidth;
                    horizontalLeftPadding = (idleAnimation.FrameWidth - width) / 2;

                    typeOfVehicle = VehicleType.CAR;
                    origin = new Vector2(idleAnimation.FrameWidth / 2, idleAnimation.FrameHeight);
                    spoilerWidth = sprite.Animation.FrameWidth;
                    break;

                case "AVan":
                    width = idleAnimation.FrameWidth;
                    horizontalLeftPadding = (idleAnimation.FrameWidth - width) / 2;

                    typeOfVehicle = VehicleType.ARMORED;
                    origin = new Vector2(idleAnimation.FrameWidth / 2, idleAnimation.FrameHeight);
                    spoilerWidth = sprite.Animation.FrameWidth;
                    break;

                case "AJeep":
                    width = idleAnimation.FrameWidth;
                    horizontalLeftPadding = (idleAnimation.FrameWidth - width) / 2;

                    typeOfVehicle = VehicleType.JEEP;
                    origin = new Vector2(idleAnimation.FrameWidth / 2, idleAnimation.FrameHeight);
                    spoilerWidth = sprite.Animation.FrameWidth;
                    break;

                case "VehicleGarbage":
                    width = idleAnimation.FrameWidth;
                    horizontalLeftPadding = (idleAnimation.FrameWidth - width) / 2;

                    typeOfVehicle = VehicleType.GARBAGE;
                    origin = new Vector2(idleAnimation.FrameWidth / 2, idleAnimation.FrameHeight);
                    spoilerWidth = sprite.Animation.FrameWidth;
                    break;

                default:
                    width = idleAnimation.FrameWidth;
                    horizontalLeftPadding = (idleAnimation.FrameWidth - width) / 2;
                    break;
            }

            int height = idleAnimation.FrameHeight;
            int topPadding = idleAnimation.FrameHeight - height;
            localBounds = new Rectangle(horizontalLeftPadding, topPadding, width, height);
            spoilerWidth = width;
        }

        //
        // Provides boundaries to the Super NPC.
        //
        public List<Rectangle> BoundingRectangle
        {
            get
            {
                List<Rectangle> retList = new List<Rectangle>();
                int left = (int)Math.Round(Position.X - sprite.Origin.X) + localBounds.X;
                int top = (int)Math.Round(Position.Y - sprite.Origin.Y) + localBounds.Y;
                retList.Add(new Rectangle(left, top, localBounds.Width, localBounds.Height));
                return retList;
            }
        }

        public void setPosition(Vector2 updatedPosition)
        {
            Position = updatedPosition;
        }

        /// <summary>
        /// Draws the Vehicle.
        /// </summary>
        /// <param name="gameTime"></param>
        /// <param name="spriteBatch"></param>
        public override void Draw(TimeSpan gameTime, TimeSpan elapsedTime, SpriteBatch spriteBatch)
        {
            if (characterVisible)
            {
                // Flip the sprite to face the way we are moving.
                SpriteEffects flip = (int)direction > 0 ? SpriteEffects.FlipHorizontally : SpriteEffects.None;

                // Setting the sprite animation here makes it so
                // that if something changes the level state,
                // the subway will immediately switch its image.
                if (!Level.Player.IsAlive || Level.ReachedExit || !Level.TimeRemaining)
                {
                    sprite.PlayAnimation(idleAnimation);
                }

                // This offset is to center the stacked objects.
                int offsetY = 0;

                drawCustomChat(spriteBatch, customChatIcon);

                // The subway is just one image for now.
                if (displayingObject && shouldIshowObject)
                {
                    foreach (Collectible item in objectHolding)
                    {
                        if (item.TheObjectType == TypeOfObject.aBombBag || item.TheObjectType == TypeOfObject.aBomb)
                        {
                            if (item.WasCollected)
                                spriteBatch.Draw(item.textureBombHiddenCollected, new Vector2(Position.X - idleAnimation.FrameWidth *0.2f, Position.Y - (idleAnimation.FrameHeight + idleAnimation.FrameHeight/2)), null, Color.White, 0f, Vector2.Zero, 1f, flip, 0.9f);
                            else
                                spriteBatch.Draw(item.textureBombHidden, new Vector2(Position.X - idleAnimation.FrameWidth *0.2f, Position.Y - (idleAnimation.FrameHeight + idleAnimation.FrameHeight/2)), null, Color.White, 0f, Vector2.Zero, 1f, flip, 0.9f);
                        }
                        else
                            spriteBatch.Draw(item.texture, new Vector2(Position.X - (int)direction * -2 * 64, Position.Y - 96 + offsetY * 60), null, Color.White, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0.9f);
                        offsetY++;
                    }
                }

                sprite.Draw(gameTime, elapsedTime, spriteBatch, Position, flip, Spoiler.getStageLocation(placeOnStage), sprite.Animation.FrameWidth, sprite.Animation.FrameHeight);

                if (Level.positionDebug)
                {
                    spriteBatch.DrawString(GLOBAL_FONT, "Name: " + Name, new Vector2(Position.X, Position.Y - (idleAnimation.FrameHeight + 20)), Color.Black, 0, Vector2.Zero, 1f, SpriteEffects.None, 0.9f);
                }

                if (Level.boundingBoxDebug)
                {
                    foreach (Rectangle aBounds in this.BoundingRectangle)
                    {
                        spriteBatch.DrawString(GLOBAL_FONT, "BOUNDS: " + aBounds.X + " " + aBounds.Y + " " + aBounds.Width + " " + aBounds.Height,
                                               new Vector2(Position.X, Position.Y - (idleAnimation.FrameHeight + 40)), Color.Black, 0, Vector2.Zero, 1f, SpriteEffects.None, 0.9f);

                        spotPosition = new Vector2(aBounds.X, aBounds.Y);
                        spriteBatch.Draw(spot, spotPosition, null, Color.Red, 0f, new Vector2(spot.Width / 2f, spot.Height / 2f), 1f, SpriteEffects.None, 0.9f);

                        spotPosition = new Vector2(aBounds.X, aBounds.Y + aBounds.Height);
                        spriteBatch.Draw(spot, spotPosition, null, Color.Yellow, 0f, new Vector2(spot.Width / 2f, spot.Height / 2f), 1f, SpriteEffects.None, 0.9f);

                        spotPosition = new Vector2(aBounds.X + aBounds.Width, aBounds.Y);
                        spriteBatch.Draw(spot, spotPosition + new Vector2(5, 0), null, Color.Blue, 0f, new Vector2(spot.Width / 2f, spot.Height / 2f), 1f, SpriteEffects.None, 0.9f);

                        spotPosition = new Vector2(aBounds.X + aBounds.Width, aBounds.Y + aBounds.Height);
                        spriteBatch.Draw(spot, spotPosition + new Vector2(5, 0), null, Color.Green, 0f, new Vector2(spot.Width / 2f, spot.Height / 2f), 1f, SpriteEffects.None, 0.9f);

                        spriteBatch.Draw(spot, Position, null, Color.Black, 0f, new Vector2(spot.Width / 2f, spot.Height / 2f), 1f, SpriteEffects.None, 0.9f);
                        spriteBatch.Draw(spot, new Vector2(aBounds.Right, aBounds.Y + 10), null, Color.Orange, 0f, new Vector2(spot.Width / 2f, spot.Height / 2f), 1f, SpriteEffects.None, 0.9f);
                    }
                }
                
            }
        }

        public float getFrontDoor()
        {
            return position.X + (idleAnimation.FrameWidth / 2) - frontDoor;
        }


        /// <summary>
        /// When doors are called open, Vehicle can spawn temporary people.
        /// </summary>
        public void openDoors()
        {
            doorsAreOpen = true;
        }

        /// <summary>
        /// When doors close, Vehicle vanishes its temporary people.
        /// </summary>
        public void closeDoors()
        {
            doorsAreOpen = false;
        }

    }
}
