/*
 * Defines a patrolling non-player character that walks along a platform, pauses at a wall or edge,
 * and turns around, while carrying collectibles and showing tooltips. LoadContent builds every
 * animation from one sprite-set folder and derives the collision box from the idle frame, so the
 * constructors must set isSquare before calling it. Each frame, Update advances the animation. It
 * then either counts down the pause or probes the tile grid ahead and moves, and finally updates
 * the tooltip set at the new position. Draw layers status icons, speech bubbles, held objects,
 * tooltips and the sprite, plus optional debug overlays of the bounding and proximity rectangles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using PlatformerGSM;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace MimeNex
{
    public class Enemy : Spoiler
    {
        /// <summary>
        /// Seconds the enemy stands still before reversing; Update loads waitTime with this value
        /// when the probe ahead fails.
        /// </summary>
        public const float MaxWaitTime = 0.5f;
        /// <summary>
        /// Horizontal speed in pixels per second; Update scales it by elapsed seconds, so a 1/60 s
        /// frame moves about 2.13 pixels.
        /// </summary>
        public const float MoveSpeed = 128.0f;

        /// <summary>
        /// Holds the sprite-set name as passed in, before LoadContent prefixes it with the Sprites
        /// folder path.
        /// </summary>
        protected string publicSpriteName; //Get the sprite name for loading levels


        public SpriteFont DEBUG_FONT;
        public Vector2 spotPosition;
        public Texture2D spot;
        public Texture2D agroSprite;
        protected Texture2D blankTexture;
        /// <summary>
        /// Collision box in pixels relative to the top-left of an idle frame; BoundingRectangle and
        /// ProximityRectangle place it in the world by way of the sprite origin.
        /// </summary>
        public Rectangle localBounds;

        public Animation runAnimation;
        public Animation idleAnimation;
        public Animation sideAnimation;
        public Animation walkAnimation;
        public Animation holdAnimation;
        public Animation walkHold;
        public Animation sitAnimation;


        /// <summary>
        /// Seconds left in the current pause; any positive value stops both movement and the tile
        /// probe in Update.
        /// </summary>
        public float waitTime;

        /// <summary>
        /// Constructors
        /// </summary>
        public Enemy(Level level, Vector2 position, String spriteSet, TimeSpan startTime)
            : base(level, position, spriteSet)
        {
            // isSquare is read by every Animation built in LoadContent, so it has to be set before
            // that call.
            isSquare = true;
            LoadContent(spriteSet);
            spoilerType = SpoilerType.ENEMY;
            this.startTime = startTime;
            sprite.PausableAnimation = true;
        }
        public Enemy(Level level, Vector2 position, String spriteSet,bool AnimationFrameisSquare, TimeSpan startTime)
            : base(level, position, spriteSet)
        {
            // Starts with nothing held, so getTopObject returns null until something is added.
            objectHolding = new List<Collectible> { };
            isSquare = AnimationFrameisSquare;
            LoadContent(spriteSet);
            this.startTime = startTime;
            sprite.PausableAnimation = true;
        }

        public override void LoadContent(String spriteSet)
        {
            publicSpriteName = spriteSet;
            // Turns a set name such as Guard into the prefix Sprites/Guard/, to which each
            // animation's texture name is appended.
            spriteSet = "Sprites/" + spriteSet + "/";

            // Run, Walk, Hold, WalkHold and Sit advance every 0.05 s and Idle and Side every 0.15
            // s; Side is the only one that does not loop.
            runAnimation = new Animation(Level.Content.Load<Texture2D>(spriteSet + "Run"), 0.05f, true, isSquare);
            idleAnimation = new Animation(Level.Content.Load<Texture2D>(spriteSet + "Idle"), 0.15f, true, isSquare);
            sideAnimation = new Animation(Level.Content.Load<Texture2D>(spriteSet + "Side"), 0.15f, false, isSquare);
            walkAnimation = new Animation(Level.Content.Load<Texture2D>(spriteSet + "Walk"), 0.05f, true, isSquare);
            holdAnimation = new Animation(Level.Content.Load<Texture2D>(spriteSet + "Hold"), 0.05f, true, isSquare);
            walkHold = new Animation(Level.Content.Load<Texture2D>(spriteSet + "WalkHold"), 0.05f, true, isSquare);
            sitAnimation = new Animation(Level.Content.Load<Texture2D>(spriteSet + "Sit"), 0.05f, true, isSquare);

            // Run is both the default custom animation and the one started right away.
            customAnimation = runAnimation;
            blankTexture = Level.Content.Load<Texture2D>("blank");

            sprite.PlayAnimation(runAnimation);
            spot = Level.Content.Load<Texture2D>("Sprites/Player/spot");
            agroSprite = Level.Content.Load<Texture2D>("Sprites/agro");
            WordBubble = Level.Content.Load<Texture2D>("Sprites/WordBubble"); 
            DEBUG_FONT = Level.Content.Load<SpriteFont>("Fonts/helvetica");
            // Calculate bounds within texture size.	
            int width = (int)(idleAnimation.FrameWidth * 0.4);
            // The box is 40% of the frame width, centred horizontally, and 80% of the frame width
            // tall, resting on the frame's bottom edge; a 96 by 96 frame gives width 38, left 29,
            // height 76 and top 20.
            int left = (idleAnimation.FrameWidth - width) / 2;
            int height = (int)(idleAnimation.FrameWidth * 0.8);
            int top = idleAnimation.FrameHeight - height;
            localBounds = new Rectangle(left, top, width, height);
            // spoilerWidth takes the full idle frame width, not the narrower collision width.
            spoilerWidth = idleAnimation.FrameWidth;
        }

        /// <summary>
        /// Paces back and forth along a platform, waiting at either end.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            // Converts the frame time to seconds, the unit MoveSpeed and MaxWaitTime use.
            Update((float)gameTime.ElapsedGameTime.TotalSeconds);
        }

        public override Animation getAnimationPlaying()
        {
            return this.sprite.Animation;
        }

        public override void Update(float elapsed)
        {
            //Find the "center" of the Enemy... instead of the bottom of him!
            float enemyCenter = Position.X + (((int)localBounds.Width / 2) * (int)direction);

            // Calculate tile position based on the side we are walking towards.
            int tileX = (int)Math.Floor(enemyCenter / 64f) - (int)direction;
            // The probe point lies half the collision width ahead of Position.X in the facing
            // direction, and tiles are 64 pixels wide and 48 tall. tileX backs off one column, so
            // tileX + direction, used below, is the column holding the probe point. With
            // Position.X 200, a 38-pixel box and direction 1, the probe is at 219, in column 3,
            // and tileX is 2.
            int tileY = (int)Math.Floor((Position.Y) / 48f);

            // Animation frames advance whether the enemy is paused or moving.
            sprite.updateFrame(elapsed);

            if (waitTime > 0)
            {
                // Math.Max keeps the timer from going negative when a frame's elapsed time exceeds
                // what is left.
                waitTime = Math.Max(0.0f, waitTime - (float)elapsed);
                if (waitTime <= 0.0f)
                {
                    // Reverses by negating the direction value. The frame that ends the pause does
                    // not move; the next frame runs the probe in the new direction.
                    direction = (FaceDirection)(-(int)direction);
                }
            }
            else
            {
                // If we are about to run into a wall
                if (Level.GetCollision(tileX + (int)direction, tileY - 1) == TileCollision.Impassable ||
                    Level.GetCollision(tileX + (int)direction, tileY) == TileCollision.Passable)
                {
                    // Triggered by an impassable tile in row tileY - 1 or a passable tile in row
                    // tileY of the column ahead; either case starts a full MaxWaitTime pause,
                    // after which the enemy turns.
                    waitTime = MaxWaitTime;
                }
                else
                {
                    // Only X changes. For direction -1 at 1/60 s the step is about -2.13 pixels,
                    // and the tile probe is the only check made before moving.
                    Vector2 velocity = new Vector2((int)direction * MoveSpeed * elapsed, 0.0f);
                    position = position + velocity;
                }
            }

            // Tooltips follow the position after this frame's move.
            spoilersTooltips.Update(elapsed, position);

        }


        /// <summary>
        /// Removes the held collectible at index; List.RemoveAt throws for an index outside 0 to
        /// Count - 1.
        /// </summary>
        public void removeObject(int index)
        {
            objectHolding.RemoveAt(index);
        }

        /// <summary>
        /// Each read builds a new one-item list: localBounds offset from the sprite's top-left,
        /// which is found by subtracting the origin from Position and rounding.
        /// </summary>
        public override List<Rectangle> BoundingRectangle
        {
            get
            {
                List<Rectangle> boundList = new List<Rectangle>();
                int left = (int)Math.Round(Position.X - sprite.Origin.X) + localBounds.X;
                int top = (int)Math.Round(Position.Y - sprite.Origin.Y) + localBounds.Y;
                boundList.Add(new Rectangle(left, top, localBounds.Width, localBounds.Height));
                return boundList;
            }
        }

        public override List<Rectangle> ProximityRectangle
        {

            get
            {
                List<Rectangle> boundList = new List<Rectangle>();
                // Keeps the bounding box's top and height but widens it sideways: the left edge
                // sits 96 + localBounds.X pixels left of the sprite's top-left, and the width
                // grows by 288. With localBounds X 29 and width 38, the bounding box spans 29 to
                // 67 from that corner, while this one spans -125 to 201.
                int left = (int)Math.Round(Position.X - sprite.Origin.X) - (96 + localBounds.X);
                int top = (int)Math.Round(Position.Y - sprite.Origin.Y) + localBounds.Y;
                boundList.Add(new Rectangle(left, top, localBounds.Width + 288, localBounds.Height));
                return boundList;
            }
        }


        /// <summary>
        /// Hands over the first held collectible and removes it, so repeated calls drain the list
        /// front to back; returns null when nothing is held.
        /// </summary>
        public Collectible getTopObject()
        {
            if (objectHolding.Count > 0)
            {
                Collectible returnObject = objectHolding[0];
                objectHolding.Remove(returnObject);
                return returnObject;
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// Draws the animated enemy.
        /// </summary>
        public override void Draw(TimeSpan gameTime, TimeSpan elapsedTime, SpriteBatch spriteBatch)
        {

            if (!Level.Player.IsAlive || Level.ReachedExit || !Level.TimeRemaining)
            {
                // Once the player dies, the exit is reached or time runs out, the idle animation
                // replaces whatever was playing.
                sprite.PlayAnimation(idleAnimation);
            }

            // Draw facing the way the enemy is moving.
            SpriteEffects flip = (int)direction > 0 ? SpriteEffects.FlipHorizontally : SpriteEffects.None;

            //Draw the agro sprite above the Non-playables head. 
            if (agro)
            {
                // The alert icon is centred 25 pixels right of Position near the top of the
                // current frame, at a layer depth 0.01 below the enemy's stage depth.
                spriteBatch.Draw(
                    agroSprite,
                    new Vector2(Position.X +25 , Position.Y - (sprite.Animation.FrameHeight -5)),
                    null,
                    Color.White,
                    0,
                    new Vector2(agroSprite.Width/2f, agroSprite.Height/2f),
                    1.0f,
                    SpriteEffects.None,
                    getStageLocation(this.placeOnStage) - 0.01f);
            }

            //Drawing the word bubble above the non playables head if they need to say something
            if (talkingLeft && gameTime.TotalSeconds % 2 > 1 &&
                ((Position.X >= 0 && Position.X < level.pixelLevelWidth) || (Position.X < level.pixelLevelWidth && Position.X > 0)))
            {
                // The left bubble shows in the second half of every two-second cycle and the right
                // bubble in the first half, so a character talking both ways alternates. Either
                // bubble shows only while Position.X is from 0 up to, but not including, the
                // level's pixel width, because the second half of each position test falls within
                // the first.
                spriteBatch.Draw(
                    WordBubble,
                    new Vector2(Position.X - 45, Position.Y - 105),
                    null,
                    Color.White,
                    0,
                    new Vector2(WordBubble.Width / 2f, WordBubble.Height / 2f),
                    1.0f,
                    SpriteEffects.FlipHorizontally,
                    getStageLocation(this.placeOnStage) + 0.01f);
            }
            else if (talkingRight && gameTime.TotalSeconds % 2 < 1 &&
                ((Position.X >= 0 && Position.X < level.pixelLevelWidth) || (Position.X < level.pixelLevelWidth && Position.X > 0)))
            {
                // Mirrors the left bubble: 45 pixels right instead of left, and not flipped.
                spriteBatch.Draw(
                    WordBubble,
                    new Vector2(Position.X + 45, Position.Y - 105),
                    null,
                    Color.White,
                    0,
                    new Vector2(WordBubble.Width / 2f, WordBubble.Height / 2f),
                    1.0f,
                    SpriteEffects.None,
                    getStageLocation(this.placeOnStage) + 0.01f);
            }

            drawCustomChat(spriteBatch, customChatIcon);


            if (Level.ENEMY_NAME_DEBUG)
            {
                spriteBatch.DrawString(
                    DEBUG_FONT,
                    "ID: " + this.name,
                    new Vector2(Position.X, Position.Y - idleAnimation.FrameHeight - 20),
                    Color.Black,
                    0,
                    Vector2.Zero,
                    1f,
                    SpriteEffects.None,
                    0.9f);
                // The held item's serial is drawn at the same spot as the ID line above.
                if (objectHolding.Count() > 0)
                {
                    spriteBatch.DrawString(
                        DEBUG_FONT,
                        "ID: " + objectHolding[0].SerialNumber,
                        new Vector2(Position.X, Position.Y - idleAnimation.FrameHeight - 20),
                        Color.Black,
                        0,
                        Vector2.Zero,
                        1f,
                        SpriteEffects.None,
                        0.9f);
                }


            }

            if (Level.ENEMY_POSITION_DEBUG && characterVisible == true)
            {
                spriteBatch.DrawString(
                    DEBUG_FONT,
                    "LOCATION: " + Position.ToString(),
                    new Vector2(Position.X, Position.Y - idleAnimation.FrameHeight - 20),
                    Color.Black,
                    0,
                    Vector2.Zero,
                    1f,
                    SpriteEffects.None,
                    0.9f);
            }


            // When sitting, held objects sit 55 pixels up and 35 or 25 pixels times the direction
            // value sideways, depending on facing. Otherwise both facings use 60 pixels up and 45
            // times the direction value.
            if (actionPerforming == CurrentSpoilerAction.sitting)
            {
                holdingPosition.Y = -55;
                if (direction == FaceDirection.Left)
                    holdingPosition.X = -1 * (int)direction * (-35);
                else
                    holdingPosition.X = -1 * (int)direction * (-25);
            }
            else
            {
                holdingPosition.Y = -60;
                if (direction == FaceDirection.Left)
                    holdingPosition.X = -1 * (int)direction * (-45);
                else
                    holdingPosition.X = -1 * (int)direction * (-45);
            }
            drawObjectHolding(spriteBatch, holdingPosition);
            drawObjectPushing(spriteBatch);




            // ToolTipSet.Draw indexes its current tooltip without checking the list size, so an
            // empty set is skipped here. The proximity flag passed along drives the icon's grow
            // and shrink animation.
            if (spoilersTooltips.ToolTipCount > 0)
            {
                spoilersTooltips.Draw(gameTime, elapsedTime, spriteBatch, Position, idleAnimation.FrameHeight, hasBeenProximityTriggered, getStageLocation(placeOnStage));
            }


            // Square frames use the overload without a size; other sprites pass the current
            // frame's width and height. Nothing is drawn while characterVisible is false.
            if (isSquare == true && this.characterVisible == true)
            {
                sprite.Draw(gameTime, elapsedTime, spriteBatch, Position, flip, Spoiler.getStageLocation(placeOnStage));
            }
            else if (this.characterVisible == true)
            {
                sprite.Draw(gameTime, elapsedTime, spriteBatch, Position, flip, Spoiler.getStageLocation(placeOnStage), sprite.Animation.FrameWidth, sprite.Animation.FrameHeight);
            }

            //Draw the full bounding box for debugging purposes.
            if (Level.enemyBoundingBoxTest)
            {
                // Marks the four corners with yellow spots and fills the box green at 30% opacity,
                // all at layer depth 0.3.
                foreach (Rectangle boundingBox in BoundingRectangle)
                {
                    Rectangle r = boundingBox;
                    spotPosition = new Vector2(r.X, r.Y);
                    spriteBatch.Draw(
                        spot,
                        spotPosition,
                        null,
                        Color.Yellow,
                        0,
                        new Vector2(spot.Width / 2f, spot.Height / 2f),
                        1.0f,
                        SpriteEffects.None,
                        0.3f);
                    spotPosition = new Vector2(r.X, r.Y + r.Height);
                    spriteBatch.Draw(
                        spot,
                        spotPosition,
                        null,
                        Color.Yellow,
                        0,
                        new Vector2(spot.Width / 2f, spot.Height / 2f),
                        1.0f,
                        SpriteEffects.None,
                        0.3f);
                    spotPosition = new Vector2(r.X + r.Width, r.Y);
                    spriteBatch.Draw(
                        spot,
                        spotPosition,
                        null,
                        Color.Yellow,
                        0,
                        new Vector2(spot.Width / 2f, spot.Height / 2f),
                        1.0f,
                        SpriteEffects.None,
                        0.3f);
                    spotPosition = new Vector2(r.X + r.Width, r.Y + r.Height);
                    spriteBatch.Draw(
                        spot,
                        spotPosition,
                        null,
                        Color.Yellow,
                        0,
                        new Vector2(spot.Width / 2f, spot.Height / 2f),
                        1.0f,
                        SpriteEffects.None,
                        0.3f);
                    spriteBatch.Draw(blankTexture, r, null, Color.Green * 0.3f, 0, Vector2.Zero, SpriteEffects.None, 0.3f);
                }
            }

            //Draw the proximity detector rectangle box for debugging purposes
            if (Level.ProximityRectangleTest)
            {
                // Draws the same overlay for the proximity box in blue, except that the
                // bottom-left spot is orange.
                foreach (Rectangle proximityBox in ProximityRectangle)
                {
                    Rectangle r = proximityBox;
                    spotPosition = new Vector2(r.X, r.Y);
                    spriteBatch.Draw(
                        spot,
                        spotPosition,
                        null,
                        Color.Blue,
                        0,
                        new Vector2(spot.Width / 2f, spot.Height / 2f),
                        1.0f,
                        SpriteEffects.None,
                        0.3f);
                    spotPosition = new Vector2(r.X, r.Y + r.Height);
                    spriteBatch.Draw(
                        spot,
                        spotPosition,
                        null,
                        Color.Orange,
                        0,
                        new Vector2(spot.Width / 2f, spot.Height / 2f),
                        1.0f,
                        SpriteEffects.None,
                        0.3f);
                    spotPosition = new Vector2(r.X + r.Width, r.Y);
                    spriteBatch.Draw(
                        spot,
                        spotPosition,
                        null,
                        Color.Blue,
                        0,
                        new Vector2(spot.Width / 2f, spot.Height / 2f),
                        1.0f,
                        SpriteEffects.None,
                        0.3f);
                    spotPosition = new Vector2(r.X + r.Width, r.Y + r.Height);
                    spriteBatch.Draw(
                        spot,
                        spotPosition,
                        null,
                        Color.Blue,
                        0,
                        new Vector2(spot.Width / 2f, spot.Height / 2f),
                        1.0f,
                        SpriteEffects.None,
                        0.3f);
                    spriteBatch.Draw(blankTexture, r, null, Color.Blue * 0.3f, 0, Vector2.Zero, SpriteEffects.None, 0.3f);

                }
            }
        }
    }
}
