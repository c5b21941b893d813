/*
 * Base class for level objects the player can bump into, click or hand items to. Its collision and
 * proximity rectangles come from the sprite origin plus localBounds, and it keeps lists of
 * collectibles it holds or pushes. A configurable trigger publishes eventFiring through
 * EventRouter: one of the setEvent methods picks the whatWaitingFor mode and the id to send, then
 * RanInTo, called with the player, checks overlap and dispatches on that mode, and skips the
 * trigger while hasBeenTriggered is set. Incoming events reach processEventAction, which maps
 * listened ids to obstacle reactions, and processNPCEventAction, which swaps in a registered
 * GameScript. Subclasses implement getAnimationPlaying, must assign sprite and playingAni before
 * the rectangle properties or LoadContent run, and extend Update and Draw.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace MimeNex
{
     public abstract class Spoiler
        {
         /// <summary>
         /// Tile collision this object reports. It starts Passable, and the OPEN, SHUT and
         /// CREATE_BRICK reactions in processEventAction switch it.
         /// </summary>
         public TileCollision BarricadeTileType 
            { 
              get { return barricadeTileType;} 
              set { barricadeTileType = value;} 
             }
          private TileCollision barricadeTileType = TileCollision.Passable;

         public bool wasTriggered = false;

         /// <summary>
         /// Set by every successful trigger path. RanInTo skips its whole trigger switch while this
         /// is true, and no method here sets it back to false after construction.
         /// </summary>
         public bool  hasBeenTriggered = false;
         public bool isSquare;
         /// <summary>
         /// Mirrors the latest ProximityRanInto result: true while a visible spoiler's proximity
         /// zone overlaps the player, false otherwise.
         /// </summary>
         public bool hasBeenProximityTriggered = false;
         public bool toolTipRequiresTrigger = false;
         public bool hasBeenToggled = false;
         public bool canBeToggled = false;
         public const float MaxWaitTime = 0.5f;
         public const float MoveSpeed = 128.0f;
         public bool shouldIshowObject = true;
         public bool displayingObject = false;
         /// <summary>
         /// Draw origin for pushed items in drawObjectPushing.
         /// </summary>
         protected Vector2 displayingObjectSpriteOffset = new Vector2(36, 36);
         protected Vector2 restingObjectSpriteOffset = new Vector2(36, 36);
         protected float collectibleEscapeThreshold = 40;
         protected float collectibleFallRate = .58f;
         /// <summary>
         /// When false, RanInTo and ProximityRanInto ignore overlaps, and neither held nor pushed
         /// items are drawn.
         /// </summary>
         protected bool characterVisible = true;
         /// <summary>
         /// When true, ProximityRanInto publishes sendingEventId on every call that finds an
         /// overlap, so it can fire once per frame while the player stands in the zone.
         /// </summary>
         protected bool hasProximityEventTrigger = false;
         /// <summary>
         /// Gate for RanInTo's trigger switch. Every setEvent method sets it, and the
         /// CANCEL_INTERACTION and RESUME_INTERACTION reactions turn it off and on.
         /// </summary>
         protected bool hasAnEventTrigger = false;
         public bool requiresPlayerIsUsingToTrigger = false;
         public int spoilerWidth = 96;
         public int numTimesCanBeTriggered = 0;
         /// <summary>
         /// Id published by the trigger paths. It keeps -999 until a setEvent method assigns one,
         /// and processEventAction writes a console message when an event carrying -999 arrives.
         /// </summary>
         protected int sendingEventId = -999;
           
         protected string actionSound;
         protected SoundEffectInstance actionSoundInstance;
         protected string triggeredSound;
         protected string actionLoopBase;
         protected SoundEffectInstance actionLoop;
        
         protected float riseRate = 0.00f;
         protected float defaultRiseRate = .005f;
         /// <summary>
         /// startObjectGrow sets this to 0 and unGrowObject sets it to 1 or a given fraction;
         /// magicBounce eases a progress value toward such a target.
         /// </summary>
         protected float riseTarget = 0.0f;
         protected float riseProgress = 0.0f;
       
         public CurrentSpoilerAction actionPerforming = CurrentSpoilerAction.idling;
         public SpoilerType spoilerType = SpoilerType.SPOILER;
         public float SpoilerDropTime = 1.0f;
       
         public Texture2D WordBubble;
         public Texture2D noIndicator;
         public List<Collectible> objectPushing;
         protected Vector2 pushingPosition;
        
       
         bool displayToolTip;
       
         /// <summary>
         /// Items given out in order: index 0 is the item that peekObjectHolding returns and
         /// takeObjectHolding removes.
         /// </summary>
         public List<Collectible> objectHolding;
         public List<Collectible> tentativeObjectHolding;
         protected Vector2 holdingPosition;
         public List<NPC> riders;
         public List<NPC> tentativeRiders;
         /// <summary>
         /// Listened event ids, kept index-aligned with eventReaction by addListenerForEvent so
         /// processEventAction can find a reaction by the id's position.
         /// </summary>
         List<int> eventID;
         public float currentSpeed;
         public float walkSpeed;

         /// <summary>
         /// Each counter change stores the previous value in oldCounter, then runs testTheCounter
         /// with the match value, comparison and event id stored by setCountLogic.
         /// </summary>
         protected int counter = 0;
         protected int maxCounter = 100;
         protected int oldCounter = 0;
         protected bool triggerSetForCount = false;
         protected int countTriggerToFire = -999;
         protected int countMatchValue = -999;
         protected WAITING_FOR_THIS countComparison;
         /// <summary>
         /// Scripts keyed by incoming event id. processNPCEventAction makes the matching script the
         /// current theScript.
         /// </summary>
         public Dictionary<int, GameScript> theTriggeredScripts = new Dictionary<int, GameScript>();
         public GameScript theScript;

         //Store where the NPC started.
         public Vector2 startingPosition;
         public TimeSpan startTime;
        
         //Used to manage and display tooltips
         public GameStateManagement.ToolTipSet spoilersTooltips;

         //List of actions to take if specific events trigger.
         public List<ObstacleEventReactions> eventReaction;

         /// <summary>
         /// shake is added to the X of Position, so every rectangle and draw that reads Position
         /// moves with it.
         /// </summary>
         protected float shakeRate = 0;
         protected float shakeDistance = 0;
         protected TimeSpan shakeAnimationLength = TimeSpan.FromSeconds(0);
         protected float shakeAnimationRemaining = 0;
         protected float shake = 0;

         protected bool displayingTentativeObject = false;
      
         //Store the level that the NPC is on.
         public Level level;
         bool canRecieveObject;

         protected WAITING_FOR_THIS whatWaitingFor;
         /// <summary>
         /// Maps each awaited collectible serial number to the id given with it.
         /// triggerObjectAction removes an entry once that item has been handed over.
         /// </summary>
         public Dictionary<String, int> waitingForTheseCollectibleID = new Dictionary<String, int>();
         protected WAITING_FOR_THIS whatCountWaitingFor;
         protected PlatformerGSM.WorldMapConfiguration worldWaitingFor;

         public WAITING_FOR_THIS WhatWaitingFor { get { return whatWaitingFor; } }
         public WAITING_FOR_THIS WhatCountWaitingFor { get { return whatCountWaitingFor; } }
         public PlatformerGSM.WorldMapConfiguration WorldWaitingFor { get { return worldWaitingFor; } }


         public Vector2 position; 
         public string publicSpriteName;
         public Vector2 spotPosition; 
         protected Texture2D spotTex; 
         protected float pauseTime; 
         protected float totalPauseTime; 
         protected float pauseTime2; 
         protected float totalPauseTime2;
         /// <summary>
         /// Collision box relative to the sprite's top-left corner, filled in by LoadContent from
         /// the frame size.
         /// </summary>
         public Rectangle localBounds;
         protected string name = "Mr. Smith"; 
         public Vector2 origin = new Vector2(-777, -777);

        public AnimationPlayer sprite;
        public Texture2D customChatIcon;

        protected Animation idleAni; 
        protected Animation playingAni;
        protected Animation customAnimation;
                
        protected PlatformerGSM.StageLocation placeOnStage = PlatformerGSM.StageLocation.ONPLATFORM;
        
        public bool agro = false;
        public bool talkingRight = false;
        public bool talkingLeft = false;
        public CUSTOM_CHAT customChat = CUSTOM_CHAT.NULL;
        public FaceDirection direction = FaceDirection.Left;
        
        protected CurrentSpoilerAction customAnimationAction;
        public float waitTime;

        
        /// <summary>
        /// Records level and position, keeping a copy of the position as startingPosition, and
        /// creates every list so the collection fields start empty rather than null. The tooltip
        /// set loads through level.Content, so level must not be null.
        /// </summary>
        public Spoiler(Level level, Vector2 position, String spriteSet)
        {
            
            this.level = level;
            this.position = position;
            startingPosition = position;
            this.publicSpriteName = spriteSet;
            displayToolTip = false;
            hasBeenTriggered = false;
            canRecieveObject = false;
                  
            spoilersTooltips = new GameStateManagement.ToolTipSet(level.Content);
            eventReaction = new List<ObstacleEventReactions>();
            eventID = new List<int>();

           
            objectHolding = new List<Collectible>();
            objectPushing = new List<Collectible>();
            tentativeObjectHolding = new List<Collectible>();
            riders = new List<NPC>();
            tentativeRiders = new List<NPC>();
        }
      
        /// <summary>
        /// Column of the tile holding the unshaken position, for 64-pixel-wide tiles. Math.Floor
        /// keeps negative values rounding down: X = 130 gives 2 and X = -1 gives -1.
        /// </summary>
        public int TileXPosition
        {
            get { return (int)Math.Floor(position.X / 64f); }
        }

        /// <summary>
        /// Row for 48-pixel-tall tiles: Y = 100 gives 2.
        /// </summary>
        public int TileYPosition
        {
            get { return (int)Math.Floor(position.Y / 48f); }
        }

        /// <summary>
        /// Same conversions as TileXPosition and TileYPosition, for any pixel coordinate.
        /// </summary>
        public int toTileXPosition(float pixelPosition)
        {
            return (int)Math.Floor(pixelPosition / 64f);
        }

        public int toTileYPosition(float pixelPosition)
        {
            return (int)Math.Floor(pixelPosition / 48f);
        }

        public bool DisplayToolTip 
        { 
            get { return displayToolTip; } 
            set { displayToolTip = value; } 
        }

        public Level Level
        {
            get { return level; }
            set { level = value; }
        }

        public bool CanRecieveObject
        {
            get { return canRecieveObject; }
            set { canRecieveObject = value; }
        }

        public String Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// Reads include the current horizontal shake, while the setter writes the raw field.
        /// Storing a value read from this getter therefore folds the shake offset into position.
        /// </summary>
        public Vector2 Position
        {
            get { return position + new Vector2(shake, 0); }
            set { position = value; }
        }
        /// <summary>
        /// The body rectangle is the sprite's top-left corner, found by subtracting sprite.Origin
        /// from Position, shifted by localBounds. For example, Position (200, 300), origin (48, 96)
        /// and localBounds (29, 20, 38, 76) give the rectangle (181, 224, 38, 76). sprite must be
        /// set first.
        /// </summary>
        public virtual List<Rectangle> BoundingRectangle
        {
            get
            {
                List<Rectangle> r = new List<Rectangle>();
                int left = (int)Math.Round(Position.X - sprite.Origin.X)  + localBounds.X;
                int top = (int)Math.Round(Position.Y - sprite.Origin.Y) + localBounds.Y;
                r.Add(new Rectangle(left, top, localBounds.Width, localBounds.Height));
                return r;
            }
        }

        /// <summary>
        /// True only for serial numbers that are still awaited.
        /// </summary>
        public bool isWaitingForThis(String inputSerialNumber)
        {
            return waitingForTheseCollectibleID.ContainsKey(inputSerialNumber);
        }
     
        //Start an animation to shake the sprite on the screen
        public void playShakeAnimation()
        {
            // A zero length leaves shakeAnimationRemaining as it is, so the call starts nothing
            // until shakeAnimationLength has been given a positive value.
            if (shakeAnimationLength > TimeSpan.FromSeconds(0))
            {
                shakeAnimationRemaining = (float)shakeAnimationLength.TotalSeconds;
            }
        }

        
        //Provides a zone that can have an event triggered based on being near

        public virtual List<Rectangle> ProximityRectangle
        {
            // A zone that is 288 pixels wider than the body and just as tall. With the numbers
            // from BoundingRectangle, left = 152 - (96 + 29) = 27 and width = 326. The zone then
            // runs from 27 to 353, reaching 154 pixels left of the body and 134 pixels right of
            // it.
            get
            {
                List<Rectangle> r = new List<Rectangle>();
                int left = (int)Math.Round(Position.X - sprite.Origin.X) - (96 + localBounds.X);
                int top = (int)Math.Round(Position.Y - sprite.Origin.Y) + localBounds.Y;
                r.Add(new Rectangle(left, top, localBounds.Width + 288, localBounds.Height));
                return r;
            }
        }

          /// <summary>
          /// Nothing is drawn while customChat is NULL. The icon is centred 5 pixels right of and
          /// 155 pixels above Position, at a layer depth 0.01 above this spoiler's stage layer.
          /// </summary>
          protected void drawCustomChat(SpriteBatch thisBatch, Texture2D customChatIcon)
        {
            if(customChat != CUSTOM_CHAT.NULL)
            {
                thisBatch.Draw(customChatIcon, new Vector2(Position.X + 5, Position.Y - 155), null, Color.White,
                0.0f, new Vector2(customChatIcon.Width/2f, customChatIcon.Height/2f), 1.0f, SpriteEffects.None, Spoiler.getStageLocation(placeOnStage) + .01f);
            }
        }
       
        /// <summary>
        /// Only a visible spoiler counts an overlap. An overlap with hasProximityEventTrigger set
        /// publishes sendingEventId every time this is called; a miss or a hidden spoiler clears
        /// hasBeenProximityTriggered.
        /// </summary>
        public bool ProximityRanInto(Player thePlayer)
        {          
            Rectangle playersCollisionRectangle = thePlayer.CollisionRectangle;
            foreach (Rectangle boundsRectangle in this.ProximityRectangle)
            {
                if (boundsRectangle.Intersects(playersCollisionRectangle))
                {
                    if (characterVisible)
                    {
                        hasBeenProximityTriggered = true;
                        if (hasProximityEventTrigger)
                            EventRouter.Publish(PlatformerGSM.LevelEvent.eventFiring, this, sendingEventId);
                        return true;
                    }
                }
            }
            hasBeenProximityTriggered = false;
            return false;
        }

        /// <summary>
        /// Tests this spoiler's wide proximity zone, not its body, against the other spoiler's
        /// bounding rectangles, so two spoilers can count as colliding while their bodies are still
        /// apart.
        /// </summary>
        public bool collidesWith(Spoiler targetSpoiler)
        {
            foreach (Rectangle boundsRectangle in this.ProximityRectangle)
            {
                foreach (Rectangle spoilerRectangle in targetSpoiler.BoundingRectangle)
                {
                    if (spoilerRectangle.Intersects(boundsRectangle))
                    {
                        return true;
                    }
                }
            }

            return false;

        }

        /// <summary>
        /// Tests this spoiler's body rectangles against the collectible's CollisionSquare.
        /// </summary>
        public bool collidesWith(Collectible targetCollectible)
        {
            foreach (Rectangle boundsRectangle in this.BoundingRectangle)
            {
                if (targetCollectible.CollisionSquare.Intersects(boundsRectangle))
                {
                    return true;
                }
            }

            return false;

        }

        /// <summary>
        /// Null items are ignored. Before an item is appended, its WasCollected flag is refreshed
        /// from the game stats for this level's world map, which lets drawObjectHolding pick the
        /// collected texture for bombs.
        /// </summary>
        public void setObjectHolding(Collectible theCollectible)
        {

            if (objectHolding != null && theCollectible != null)
            {
                theCollectible.WasCollected = PlatformerGSM.GameplayScreen.GAME_STATS.wasItCollected(level.levelWorldMapConfig, theCollectible.SerialNumber);
                displayingTentativeObject = true;
                displayingObject = true;
                objectHolding.Add(theCollectible);
            }
        }

        public void setObjectHolding(List<Collectible> theCollectibleList)
        {
            
           
            // This reverses the caller's list in place before adding. From an empty holding list,
            // [A, B, C] is stored as [C, B, A], so takeObjectHolding hands out C first. A null
            // list throws.
            theCollectibleList.Reverse();
                      
            foreach (Collectible theCollectible in theCollectibleList)
            {
                setObjectHolding(theCollectible);
            }
        }

       
        /// <summary>
        /// Unlike setObjectHolding, this has no null check on the item itself, so theCollectible
        /// must be non-null.
        /// </summary>
        public void setObjectPushing(Collectible theCollectible)
        {

            if (objectPushing != null)
            {
                theCollectible.WasCollected = PlatformerGSM.GameplayScreen.GAME_STATS.wasItCollected(level.levelWorldMapConfig, theCollectible.SerialNumber);
                displayingObject = true;
                displayingTentativeObject = true;
                objectPushing.Add(theCollectible);
            }
        }
        
       
        /// <summary>
        /// Removes from the front, so the oldest item goes out first, and returns null when nothing
        /// is held. Only displayingTentativeObject is cleared; displayingObject stays as it was.
        /// </summary>
        public Collectible takeObjectHolding()
        {
            if (objectHolding.Count > 0)
            {
                displayingTentativeObject = false;
                Collectible objectToReturn = objectHolding.ElementAt(0);

                objectHolding.RemoveAt(0);

                return objectToReturn;
            }
            else
                return null;
        }

        /// <summary>
        /// Same front item as takeObjectHolding would return, left in place; null when the list is
        /// empty.
        /// </summary>
        public Collectible peekObjectHolding()
        {
            if (objectHolding.Count > 0)
            {
               
                return objectHolding.ElementAt(0);
            }
            else
                return null;
        }

        /// <summary>
        /// holdingPosition is refreshed on every call, even when nothing is shown. Items draw only
        /// when displayingObject, characterVisible and shouldIshowObject are all set, and each item
        /// is moved to that same point and drawn through its own Draw, so several held items stack
        /// on top of each other.
        /// </summary>
        public void drawObjectHolding(SpriteBatch spriteBatch, Vector2 additionalOffset)
        {
            holdingPosition = additionalOffset + Position;

            if (displayingObject && objectHolding.Count() > 0 && characterVisible && shouldIshowObject)
            {
                int displayYOffset = 0;
                Texture2D chosenTexture;
                foreach (var theCollectibletem in objectHolding)
                {
                    if (theCollectibletem.WasCollected && (theCollectibletem.TheObjectType == TypeOfObject.aBomb
                        || theCollectibletem.TheObjectType == TypeOfObject.aBombBag))
                        chosenTexture = theCollectibletem.textureCollected;
                    else
                        chosenTexture = theCollectibletem.texture;

                    theCollectibletem.Position = holdingPosition;

                    theCollectibletem.Draw(spriteBatch);
                    displayYOffset++;
                }
            }
        }

        /// <summary>
        /// Each pushed item is drawn 60 pixels above Position, horizontally offset in front of the
        /// spoiler according to its facing.
        /// </summary>
        public void drawObjectPushing(SpriteBatch spriteBatch)
        {
            if (objectPushing != null)
            {
                if (displayingObject && objectPushing.Count() > 0 && characterVisible)
                {
                    int displayYOffset = 0;
                    Texture2D chosenTexture;
                    SpriteEffects displayHorizontalFlip;
                    foreach (var theCollectibletem in objectPushing)
                    {
                        chosenTexture = theCollectibletem.texture;
                        pushingPosition.Y = Position.Y;

                        // Position.X - (d * -75) equals Position.X + 75 * d, where d is the
                        // integer value of direction. Facing Left uses 75 per unit and any other
                        // facing uses 55.
                        if (direction == FaceDirection.Left)
                            pushingPosition.X = Position.X - ( (int)direction * -75);
                        else
                            pushingPosition.X = Position.X - ((int)direction * -55);

                        // The texture is mirrored only when the integer value of direction is
                        // positive.
                        displayHorizontalFlip = (int)direction > 0 ? SpriteEffects.FlipHorizontally : SpriteEffects.None;

                        spriteBatch.Draw(chosenTexture, new Vector2(pushingPosition.X, pushingPosition.Y - 60), null, Color.White,
                       0.0f, displayingObjectSpriteOffset, 1.0f, displayHorizontalFlip, Spoiler.getStageLocation(placeOnStage));
                        displayYOffset++;
                    }

                }
            }
            
        }

        /// <summary>
        /// Only the first script registered for an id is kept; later calls with the same id change
        /// nothing. Each newly added id also subscribes processNPCEventAction to eventFiring.
        /// </summary>
        public void AddReactionToEvent(int eventId, GameScript whatToDo)
        {
            if (theTriggeredScripts.ContainsKey(eventId) == false)
            {
                theTriggeredScripts[eventId] = new GameScript();
                theTriggeredScripts[eventId] = whatToDo;

                EventRouter.Subscribe(PlatformerGSM.LevelEvent.eventFiring, this.processNPCEventAction);
            }
        }

        /// <summary>
        /// The event's first data item is read as an int id. theScript must already be set whenever
        /// a registered id arrives, because its canBeInterrupted flag is read next.
        /// </summary>
        public virtual void processNPCEventAction(EventRouter.Event evt)
        {

            int ev = (int)evt.Data[0];
            // A script is swapped in only when the id is registered, the running script allows
            // interruption, and the event's sender is on this spoiler's level.
            if (theTriggeredScripts.ContainsKey(ev) && theScript.canBeInterrupted && this.Level.getCallersLevel(evt.Sender) == this.level.levelNumber)
            {
                // A fresh GameScript is built from the stored script's reset actions and kept in
                // the table, so a repeat of the same event starts the script from the beginning.
                theTriggeredScripts[ev] = new GameScript(theTriggeredScripts[ev].resetTheActions());

                theScript = theTriggeredScripts[ev];
            }
        }

        /// <summary>
        /// Every counter change, whether by one, by any amount or back to 0 through clearCounter,
        /// runs the comparison again straight away.
        /// </summary>
        public void incrementCounter()
        {
            oldCounter = counter;
            counter++;
            testTheCounter(counter, countMatchValue, countComparison, countTriggerToFire);
        }

        public void setMaxCounter(int value)
        {
            maxCounter = value;
        }

        public void incrementCounter(int value)
        {
            oldCounter = counter;
            counter = counter + value;
            testTheCounter(counter, countMatchValue, countComparison, countTriggerToFire);
        }

        public void decrementCoutner()
        {
            oldCounter = counter;
            counter--;
            testTheCounter(counter, countMatchValue, countComparison, countTriggerToFire);
        }

        public void decrementCoutner(int value)
        {
            oldCounter = counter;
            counter = counter - value;
            testTheCounter(counter, countMatchValue, countComparison, countTriggerToFire);
        }

        public void clearCounter()
        {
            oldCounter = counter;
            counter = 0;
            testTheCounter(counter, countMatchValue, countComparison, countTriggerToFire);
        }

        /// <summary>
        /// Stores the comparison that every later counter change is tested against.
        /// </summary>
        public void setCountLogic(int countMatch, WAITING_FOR_THIS theComparison, int triggerToFire)
        {
            triggerSetForCount = true;
            countTriggerToFire = triggerToFire;
            countMatchValue = countMatch;
            countComparison = theComparison;

        }

        /// <summary>
        /// The comparison is done with the count on the left, so LESS_THAN_COUNT with valueToMatch
        /// 3 holds for counts 2, 1, 0 and below. Any other WAITING_FOR_THIS value never matches.
        /// </summary>
        public void testTheCounter(int currentCount, int valueToMatch, WAITING_FOR_THIS theComparison, int triggerToFire)
        {
            Boolean tempResult;
            switch (theComparison)
            {
                case WAITING_FOR_THIS.EQUAL_TO_COUNT:
                    tempResult = (currentCount == valueToMatch);
                    break;
                case WAITING_FOR_THIS.LESS_THAN_COUNT:
                    tempResult = (currentCount < valueToMatch);
                    break;
                case WAITING_FOR_THIS.MORE_THAN_COUNT:
                    tempResult = (currentCount > valueToMatch);
                    break;
                case WAITING_FOR_THIS.MORE_THAN_OR_EQUAL_TO:
                    tempResult = (currentCount >= valueToMatch);
                    break;
                case WAITING_FOR_THIS.LESS_THAN_OR_EQUAL_TO:
                    tempResult = (currentCount <= valueToMatch);
                    break;
                default:
                    tempResult = false;
                    break;
            }

            // The event is published on each change that satisfies the test, not only when the
            // count first crosses it. With MORE_THAN_COUNT and 3, the counts 4, 5 and 6 publish
            // three times.
            if (tempResult)
            {
                EventRouter.Publish(PlatformerGSM.LevelEvent.eventFiring, this, triggerToFire);
            }

        }

        /// <summary>
        /// Draws held items at Position with no extra offset.
        /// </summary>
        public void drawObjectHolding(SpriteBatch spriteBatch)
        {
            drawObjectHolding(spriteBatch, Vector2.Zero);
        }

        /// <summary>
        /// Both calls pass straight to the sprite's AnimationPlayer.
        /// </summary>
        public void freezeOnFrame(int freezeFrame)
        {
            sprite.freezeOnFrame(freezeFrame);
        }
        public void thaw()
        {
            sprite.thaw();
        }
        public abstract Animation getAnimationPlaying();

        

        //Function that determines the actions to take if the character touches
        //the spoiler
        
        public bool RanInTo(Player thePlayer)
        {
            
            // Each body rectangle that overlaps the player, while the spoiler is visible, may run
            // the trigger switch once and the tooltip step. The method returns true on an overlap
            // only when agro is set; otherwise it returns false even on contact.
            Rectangle playersCollisionRectangle = thePlayer.CollisionRectangle;
            Collectible heldCollectible;

            //First loop over the spoiler's passive rectangles, checking for collision
            //against the player
            foreach (Rectangle boundsRectangle in this.BoundingRectangle)
            {
                if (boundsRectangle.Intersects(playersCollisionRectangle) && characterVisible)
                {

                    //Does this Spoiler have an event ID to trigger?                  
                    if (hasAnEventTrigger == true && (hasBeenTriggered == false))
                    {

                        // Dispatch on the mode chosen by the most recent setEvent call.
                        switch (whatWaitingFor)
                        {
                            case WAITING_FOR_THIS.CLICKING:
                                // The player drops the held item only when triggerAction reports
                                // success, which needs the use input here.
                                if (requiresPlayerIsUsingToTrigger)
                                {
                                    if (triggerAction(thePlayer.IsUsing, thePlayer.ObjectHolding))
                                    {
                                        thePlayer.dropObjectHolding();
                                    }
                                }
                                break;

                            case WAITING_FOR_THIS.CLICKING_SO_GIVE_PLAYER_OBJECT:
                                if (requiresPlayerIsUsingToTrigger)
                                {
                                    if (thePlayer.IsUsing)
                                    {
                                        heldCollectible = peekObjectHolding();
                                        // The condition holds unless the front item is a bomb that
                                        // was already collected; in that case the item stays with
                                        // the spoiler and nothing fires.
                                        if (heldCollectible != null && (!(heldCollectible.TheObjectType == TypeOfObject.aBomb && heldCollectible.WasCollected) || !(heldCollectible.TheObjectType == TypeOfObject.aBomb)))
                                        {
                                            heldCollectible = takeObjectHolding();
                                            // triggerAction runs before the item is handed over,
                                            // and publishes sendingEventId.
                                            triggerAction(thePlayer.IsUsing);
                                            thePlayer.setObjectHolding(heldCollectible);
                                        }
                                    }
                                }
                                break;

                            case WAITING_FOR_THIS.SPECIFIC_OBJECT:
                            case WAITING_FOR_THIS.ANYOBJECT:
          
                                // Both object modes act only while the spoiler accepts items and
                                // the player is pressing use. triggerObjectAction decides whether
                                // the offered item matches.
                                if (canRecieveObject)
                                {                               
                                    if (thePlayer.IsUsing)
                                    {
                                        triggerObjectAction(thePlayer.ObjectHolding, thePlayer);
                                    }
                                }
                                break;
                            case WAITING_FOR_THIS.SIMPLY_RAN_INTO:
                                // Contact alone fires the event.
                                triggerNonClickedAction();
                                break;

                            // These modes check the world's game stats on each contact without any
                            // click. Until the condition holds, hasBeenTriggered stays false, so
                            // the check runs again on later contacts.
                            case WAITING_FOR_THIS.ALL_BOMBS_IN_A_WORLD_COLLECTED:
                            case WAITING_FOR_THIS.NOT_ALL_BOMBS_COLLECTED:
                            case WAITING_FOR_THIS.MORE_THAN_ONE_BOMB:
                                triggerObjectActionBasedOnPlayerStats(thePlayer, whatWaitingFor);
                                break;
                            case WAITING_FOR_THIS.FIRST_RESET:
                                triggerObjectActionBasedOnPlayerStats(thePlayer, whatWaitingFor);
                                break;
                        }

                    }

                    // Tooltips advance on every overlap call, whether or not the trigger has
                    // already fired.
                    if (spoilersTooltips.ToolTipCount > 0)
                    {
                        triggerTooltip(thePlayer.IsUsing);
                    }

                    if(agro)
                        return true;
                }

            }
            return false;
        }

        public void setOpacity(float op)
        {
            sprite.Opacity = op;
        }

        /// <summary>
        /// The click state is passed on so the tooltip set can decide how to advance.
        /// </summary>
        public void triggerTooltip(Boolean isClicking)
        {

            spoilersTooltips.triggerNextTooltip(isClicking);
        }

        /// <summary>
        /// Mode where contact plus the use input publishes idToTrigger and the player drops what
        /// they hold.
        /// </summary>
        public virtual void setEventClickTrigger(Int32 idToTrigger){

            requiresPlayerIsUsingToTrigger = true;
            sendingEventId = idToTrigger;
            hasAnEventTrigger = true;

            whatWaitingFor = WAITING_FOR_THIS.CLICKING;
        }

        /// <summary>
        /// Mode where contact plus the use input hands the front held item to the player.
        /// </summary>
        public virtual void setEventClickAndGiveTrigger(Int32 idToTrigger){

            requiresPlayerIsUsingToTrigger = true;
            sendingEventId = idToTrigger;
            hasAnEventTrigger = true;

            whatWaitingFor = WAITING_FOR_THIS.CLICKING_SO_GIVE_PLAYER_OBJECT;
        }

        /// <summary>
        /// Each call overwrites sendingEventId, so the id from the latest call is the one published
        /// for any accepted serial. A repeated serial number keeps its first entry and only writes
        /// a console message.
        /// </summary>
        public virtual void setEventSpecificObjectTrigger(String serialNumber, Int32 idToTrigger)
        {
            requiresPlayerIsUsingToTrigger = false;
            sendingEventId = idToTrigger;
            hasAnEventTrigger = true;
            whatWaitingFor = WAITING_FOR_THIS.SPECIFIC_OBJECT;
            canRecieveObject = true;

            if (waitingForTheseCollectibleID.ContainsKey(serialNumber) == false)
            {
                waitingForTheseCollectibleID.Add(serialNumber, idToTrigger);


            }
            else
            {

                Console.WriteLine("This key was already added");
            }
        }

        /// <summary>
        /// These remove scripts from theTriggeredScripts only; they do not unsubscribe from
        /// EventRouter.
        /// </summary>
        protected void ClearAllRactions()
        {
            theTriggeredScripts.Clear();
        }

        protected void ClearReaction(int eventID)
        {
            theTriggeredScripts.Remove(eventID);
        }

        /// <summary>
        /// Uses CLICKING mode, and does not touch sendingEventId, which keeps its current value.
        /// Dictionary.Add throws ArgumentException if this serial number is already present.
        /// </summary>
        public virtual void setEventForContainersWithSpecificObjectTrigger(String serialNumber, Int32 idToTrigger)
        {
            requiresPlayerIsUsingToTrigger = true;
            hasAnEventTrigger = true;

            whatWaitingFor = WAITING_FOR_THIS.CLICKING;
            waitingForTheseCollectibleID.Add(serialNumber, idToTrigger);
            canRecieveObject = true;
        }

        /// <summary>
        /// The four stats-based setups share a shape: no click, no items accepted, and the world
        /// map config saved for triggerObjectActionBasedOnPlayerStats to query.
        /// </summary>
        public virtual void setEventAllBombsInAWorldTrigger(PlatformerGSM.WorldMapConfiguration mapConfig, Int32 idToTrigger)
        {

            requiresPlayerIsUsingToTrigger = false;
            sendingEventId = idToTrigger;
            hasAnEventTrigger = true;
            whatWaitingFor = WAITING_FOR_THIS.ALL_BOMBS_IN_A_WORLD_COLLECTED;
            worldWaitingFor = mapConfig;
            canRecieveObject = false;
        }

        public virtual void setEventFirstReset(PlatformerGSM.WorldMapConfiguration currentMapConfig, Int32 idToTrigger)
        {

            requiresPlayerIsUsingToTrigger = false;
            sendingEventId = idToTrigger;
            hasAnEventTrigger = true;
            whatWaitingFor = WAITING_FOR_THIS.FIRST_RESET;
            worldWaitingFor = currentMapConfig;
            canRecieveObject = false;
        }

        public virtual void setEventMissingBombsInAWorldTrigger(PlatformerGSM.WorldMapConfiguration mapConfig, Int32 idToTrigger)
        {

            requiresPlayerIsUsingToTrigger = false;
            sendingEventId = idToTrigger;
            hasAnEventTrigger = true;
            whatWaitingFor = WAITING_FOR_THIS.NOT_ALL_BOMBS_COLLECTED;
            worldWaitingFor = mapConfig;
            canRecieveObject = false;
        }

        public virtual void setEventBombsMoreThanInAWorldTrigger(PlatformerGSM.WorldMapConfiguration mapConfig, Int32 idToTrigger)
        {

            requiresPlayerIsUsingToTrigger = false;
            sendingEventId = idToTrigger;
            hasAnEventTrigger = true;
            whatWaitingFor = WAITING_FOR_THIS.MORE_THAN_ONE_BOMB;
            worldWaitingFor = mapConfig;
            canRecieveObject = false;
        }

        /// <summary>
        /// Mode that accepts any non-null item the player offers with the use input.
        /// </summary>
        public virtual void setEventAnyObjectTrigger(Int32 idToTrigger)
        {
            requiresPlayerIsUsingToTrigger = false;
            sendingEventId = idToTrigger;
            hasAnEventTrigger = true;

            whatWaitingFor = WAITING_FOR_THIS.ANYOBJECT;
            canRecieveObject = true;
        }

        /// <summary>
        /// Mode that fires on contact alone, through triggerNonClickedAction.
        /// </summary>
        public virtual void setEventNoClickTrigger(Int32 idToTrigger)
        {
            requiresPlayerIsUsingToTrigger = false;
            sendingEventId = idToTrigger;
            hasAnEventTrigger = true;

            whatWaitingFor = WAITING_FOR_THIS.SIMPLY_RAN_INTO;

        }

        public virtual void addListenerForEvent(Int32 listeningID, ObstacleEventReactions whatToDoWhenTriggered)
        {
            eventID.Add(listeningID);
            eventReaction.Add(whatToDoWhenTriggered);

            // Ids and reactions are kept in parallel lists at matching indexes. The handler is
            // subscribed once, with the first listener.
            if (eventID.Count == 1)
                EventRouter.Subscribe(PlatformerGSM.LevelEvent.eventFiring, this.processEventAction);
        }

        public virtual void processEventAction(EventRouter.Event evt)
        {
           
            // IndexOf returns the first match, so if one id was added twice, only the reaction at
            // its first position is applied.
            int index = eventID.IndexOf((int)evt.Data[0]);
            if (index >= 0)
            {
                switch (eventReaction[index])
                {
                    case ObstacleEventReactions.OPEN:{

                        BarricadeTileType = TileCollision.Passable;
                        break;
                                                    }
                    case ObstacleEventReactions.SHUT: {
                        BarricadeTileType = TileCollision.Impassable;
                        break; 
                                                       }
                    case ObstacleEventReactions.CREATE_BRICK: {
                        BarricadeTileType = TileCollision.Impassable;
                        break;
                                                               }
                    // FALL changes nothing in this base handler.
                    case ObstacleEventReactions.FALL: {
                        break;
                                                      } 
                    case ObstacleEventReactions.CANCEL_INTERACTION: {
                        hasAnEventTrigger = false;
                        break;

                                                                    }
                    case ObstacleEventReactions.RESUME_INTERACTION:{
                        hasAnEventTrigger = true;
                        break;

                                                                   }
                    case ObstacleEventReactions.GROW: {
                        startObjectGrow();
                        break;
                                                      }
                    case ObstacleEventReactions.SHRINK: {
                        // SHRINK sets the rise target to half.
                        unGrowObject(.5f);
                        break;
                                                        }
                    case ObstacleEventReactions.TOGGLE: {
                        toggleObject(); 
                        break;
                                                        }
                    case ObstacleEventReactions.TOGGLE_ON: {
                        toggleOn(); 
                        break;
                                                           }
                    case ObstacleEventReactions.TOGGLE_OFF: {
                        toggleOff(); 
                        break;
                                                            }
                }
            }
            else
            {
                // A -999 id is what sendingEventId holds before any setEvent call.
                if ((int)evt.Data[0] == -999)
                    Console.WriteLine("You didn't set a firing number");
            }
        }

        /// <summary>
        /// Moves progress one fifth of the remaining way toward targetSize, then clamps it to 0..1.
        /// With target 1 and progress 0, repeated calls give 0.2, 0.36, 0.488 and so on.
        /// </summary>
        protected float magicBounce(float targetSize, float progress)
        {
           
                progress += (targetSize - progress) * .2f;
            
            return MathHelper.Clamp(progress, 0, 1);
        }
        public void startObjectGrow()
        {
            riseTarget = 0;
        }

       

        /// <summary>
        /// Flips the toggle without checking canBeToggled. Toggle is the variant that honours that
        /// flag, and toggleOn and toggleOff set the state directly.
        /// </summary>
        public void toggleObject()
        {
            hasBeenToggled = !hasBeenToggled;
        }

        public void toggleOff()
        {
            hasBeenToggled = false;
        }

        public void toggleOn()
        {
            hasBeenToggled = true;
        }

        /// <summary>
        /// With no argument the target becomes 1; the overload takes any fraction as given, without
        /// clamping.
        /// </summary>
        public void unGrowObject()
        {
            riseTarget = 1;
            
        }

        public void unGrowObject(Single percentage)
        {
            riseTarget = percentage;
        }

    
        /// <summary>
        /// True when any body rectangle overlaps the given rectangle.
        /// </summary>
        public bool IsTouching(Rectangle otherObject)
        {
            foreach (Rectangle boundsRectangle in this.BoundingRectangle)
            {
                if (boundsRectangle.Intersects(otherObject))
                {
                    return true;
                }
            }

            return false;
        }

        public virtual bool triggerAction(bool isUsing)
        {
            return triggerAction(isUsing, null);
        }

        /// <summary>
        /// With the use input required and not pressed, nothing is published. The return value is
        /// hasBeenTriggered, which also reports true if an earlier call already fired. The held
        /// collectible argument is not consulted here.
        /// </summary>
        public virtual bool triggerAction(bool isUsing, Collectible collectibeHolding)
        {
            //Send an event to the event manager.  When the action is triggered the value
            //for hasBeenTriggered gets switched to true;

            if (requiresPlayerIsUsingToTrigger)
            {
                if (isUsing)
                {
                    EventRouter.Publish(PlatformerGSM.LevelEvent.eventFiring, this, sendingEventId);
                    hasBeenTriggered = true;
                }
            }
            else
            {
                EventRouter.Publish(PlatformerGSM.LevelEvent.eventFiring, this, sendingEventId);
                hasBeenTriggered = true;

            }

            return hasBeenTriggered;
        }

        /// <summary>
        /// Each mode compares live game stats for worldWaitingFor; any mode not listed here does
        /// nothing.
        /// </summary>
        public virtual void triggerObjectActionBasedOnPlayerStats(Player thePlayer, WAITING_FOR_THIS thingWaiting)
        {
            if (thingWaiting == WAITING_FOR_THIS.ALL_BOMBS_IN_A_WORLD_COLLECTED)
            {
                if (PlatformerGSM.GameplayScreen.GAME_STATS.numBombsFoundInMap(worldWaitingFor) >= PlatformerGSM.GameplayScreen.GAME_STATS.numBombsInMap(
                        worldWaitingFor))
                {
                    EventRouter.Publish(PlatformerGSM.LevelEvent.eventFiring, this, sendingEventId);
                    hasBeenTriggered = true;
                }
            }
            else
            if (thingWaiting == WAITING_FOR_THIS.FIRST_RESET)
            {
                // Fires only when the reset count is exactly 1, so a second reset no longer
                // matches.
                if (PlatformerGSM.GameplayScreen.GAME_STATS.getNumberOfResets(worldWaitingFor) == 1)
                {
                    EventRouter.Publish(PlatformerGSM.LevelEvent.eventFiring, this, sendingEventId);
                    hasBeenTriggered = true;
                }
            }
            else      
            if (thingWaiting == WAITING_FOR_THIS.NOT_ALL_BOMBS_COLLECTED)
            {
                if (PlatformerGSM.GameplayScreen.GAME_STATS.numBombsFoundInMap(worldWaitingFor) < PlatformerGSM.GameplayScreen.GAME_STATS.numBombsInMap(
                        worldWaitingFor))
                {
                    EventRouter.Publish(PlatformerGSM.LevelEvent.eventFiring, this, sendingEventId);
                    hasBeenTriggered = true;
                }
            
            }else
            if (thingWaiting == WAITING_FOR_THIS.MORE_THAN_ONE_BOMB)
            {
                // Needs at least two bombs found in that world, since the test is strictly greater
                // than one.
                if (PlatformerGSM.GameplayScreen.GAME_STATS.numBombsFoundInMap(worldWaitingFor) > 1)
                {
                    EventRouter.Publish(PlatformerGSM.LevelEvent.eventFiring, this, sendingEventId);
                    hasBeenTriggered = true;
                }
            
            }
        }
        
       /// <summary>
       /// A null item does nothing. In SPECIFIC_OBJECT mode, only an awaited serial number is
       /// accepted, and its entry is removed so the same item cannot match twice. The spoiler takes
       /// the item, the player drops it, and sendingEventId is published.
       /// </summary>
       public virtual void triggerObjectAction(Collectible playersObject, Player thePlayer)
        {

            if (playersObject != null)
            {
                if (whatWaitingFor == WAITING_FOR_THIS.SPECIFIC_OBJECT)
                {
                    if (isWaitingForThis(playersObject.SerialNumber))
                    {
                        waitingForTheseCollectibleID.Remove(playersObject.SerialNumber);

                        setObjectHolding(playersObject);
                        thePlayer.dropObjectHolding();
                        EventRouter.Publish(PlatformerGSM.LevelEvent.eventFiring, this, sendingEventId);
                        hasBeenTriggered = true;
                    }
                }
                else
                {
                    // Every other mode accepts whatever item is offered.
                    setObjectHolding(playersObject);
                    thePlayer.dropObjectHolding();
                    EventRouter.Publish(PlatformerGSM.LevelEvent.eventFiring, this, sendingEventId);
                    hasBeenTriggered = true;
                    
                }


            }
        }

        /// <summary>
        /// Publishes without checking input or held items.
        /// </summary>
        public virtual void triggerNonClickedAction()
        {
            EventRouter.Publish(PlatformerGSM.LevelEvent.eventFiring, this, sendingEventId);
            hasBeenTriggered = true;
        }

        /// <summary>
        /// Toggle does nothing until this has been called.
        /// </summary>
        public virtual void AllowForToggle()
        {
            canBeToggled = true;         
        }

        public virtual void Toggle()
        {
            if(canBeToggled)
                hasBeenToggled = !hasBeenToggled;
        }

        public virtual void LoadContent(String spriteSet)
        {

            // The collision box is 40% of the frame width wide and 80% of the frame width tall,
            // centred horizontally and sitting on the frame bottom. A 96 x 96 frame gives width
            // 38, left 29, height 76 and top 20. The animation playingAni must be assigned before this
            // runs.
            int width = (int)(playingAni.FrameWidth * 0.4);
            int left = (playingAni.FrameWidth - width) / 2;
            int height = (int)(playingAni.FrameWidth * 0.8);
            int top = playingAni.FrameHeight - height;
            localBounds = new Rectangle(left, top, width, height);
           
            // spoilerWidth follows the frame width, replacing the default 96.
            spoilerWidth = playingAni.FrameWidth;
            
        }

        /// <summary>
        /// Values other than the five listed, including NULL, leave customChatIcon unchanged. Icons
        /// load through the level's content manager.
        /// </summary>
        public void loadCustomChat(CUSTOM_CHAT chatToLoad)
        {
            customChat = chatToLoad;

            switch(customChat)
            {
                case CUSTOM_CHAT.NO_TOUCH_MUMMY: 
                    customChatIcon = this.Level.Content.Load<Texture2D>("ToolTip/NoTouchMummy");
                break;
                case CUSTOM_CHAT.STOMACH1: 
                    customChatIcon = this.Level.Content.Load<Texture2D>("ToolTip/CustomEat1");
                break;
                case CUSTOM_CHAT.STOMACH2: 
                    customChatIcon = this.Level.Content.Load<Texture2D>("ToolTip/CustomEat2");
                break;
                case CUSTOM_CHAT.STOMACH3: 
                    customChatIcon = this.Level.Content.Load<Texture2D>("ToolTip/CustomEat3");
                break;
                case CUSTOM_CHAT.NO_GAS: 
                    customChatIcon = this.Level.Content.Load<Texture2D>("ToolTip/CustomNoGas");
                break;
                
            }
        }

        /// <summary>
        /// Actions other than the three listed leave customAnimation unchanged. Each custom sheet
        /// is built with a 0.1 frame time.
        /// </summary>
        public void loadCustomAnimation(CurrentSpoilerAction animationToLoad)
        {
            customAnimationAction = animationToLoad;

            switch (customAnimationAction)
            {
                case CurrentSpoilerAction.dancing:
                    customAnimation = new Animation(this.Level.Content.Load<Texture2D>(@"Sprites/Custom/Dance"), 0.1f, true);
                break;
                case CurrentSpoilerAction.harp_playing:
                    customAnimation = new Animation(this.Level.Content.Load<Texture2D>(@"Sprites/Custom/Harp"), 0.1f, true);
                break;
                case CurrentSpoilerAction.dog_peeing:
                    customAnimation = new Animation(this.Level.Content.Load<Texture2D>(@"Sprites/Custom/DogPee"), 0.1f, true);
                break;

        }
            
        }

        /// <summary>
        /// Converts the frame's elapsed time to seconds and passes it to the float overload, which
        /// subclasses can extend.
        /// </summary>
        public virtual void Update(GameTime gameTime)
        {
            this.Update((float)gameTime.ElapsedGameTime.TotalSeconds);
        }

        /// <summary>
        /// The base update only advances the held items; pushed items are not updated here.
        /// </summary>
        public virtual void Update(float elapsed)
        {
            updateObjectHolding(elapsed);
            
        }

         /// <summary>
         /// Each held collectible gets the same elapsed seconds.
         /// </summary>
         public void updateObjectHolding(float elapsed)
        {
            foreach (Collectible theCollectible in objectHolding)
            {
                theCollectible.Update(elapsed);
            }
            
        }

        /// <summary>
        /// Empty in the base class; subclasses provide the drawing.
        /// </summary>
        public virtual void Draw(TimeSpan gameTime, TimeSpan elapsed, SpriteBatch spriteBatch)
        {
      
        }

        /// <summary>
        /// Maps a stage location to a SpriteBatch layer depth. GUI_ELEMENTS_TOP 0.98 is the highest
        /// value and BEHIND_BUILDINGS 0.009 the lowest listed; BUILDINGS is 0.01, just above
        /// BEHIND_BUILDINGS. Any location not listed returns 0.
        /// </summary>
        public static float getStageLocation(PlatformerGSM.StageLocation myLocation)
        {
            float stageLocation = 0;
            switch (myLocation)
            {
                case PlatformerGSM.StageLocation.ONPLATFORM:
                    {
                        stageLocation = .4f;
                        break;
                    }
                case PlatformerGSM.StageLocation.ONSTAIRS:
                    {
                        stageLocation = .09f;
                        break;
                    }
                case PlatformerGSM.StageLocation.BEHIND_VEHICLES:
                    {
                        stageLocation = .049f;
                        break;
                    }
                case PlatformerGSM.StageLocation.FRONTPROP:
                    {
                        stageLocation = .03f;
                        break;
                    }
                    case PlatformerGSM.StageLocation.BEHIND_FRONTSCENERY:
                    {
                        stageLocation = .025f;
                        break;
                    }
                
                case PlatformerGSM.StageLocation.BEHIND_BUILDINGS:
                    {
                        stageLocation = .009f;
                        break;
                    }
                case PlatformerGSM.StageLocation.BUILDINGS:
                    {
                        stageLocation = .01f;
                        break;
                    }                
                case PlatformerGSM.StageLocation.GUI_ELEMENTS:
                    {
                        stageLocation = .95f;
                        break;
                    }
                case PlatformerGSM.StageLocation.GUI_ELEMENTS_TOP:
                    {
                        stageLocation = .98f;
                        break;
                    }
                case PlatformerGSM.StageLocation.VEHICLE_ONPLATFORM:
                    {
                        stageLocation = .05f;
                        break;
                    }
                case PlatformerGSM.StageLocation.UI_BLANKOUT:
                    {
                        stageLocation = .96f;
                        break;
                    }
                case PlatformerGSM.StageLocation.UI_EMERGENCY_TIMER:
                {
                    stageLocation = .97f;
                    break;
                }
                
            }
            return stageLocation;
        }

        
    }
}
