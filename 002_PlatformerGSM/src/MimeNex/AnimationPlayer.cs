using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace MimeNex
{
    /// <summary>
    /// Controls playback of an Animation. The animation itself is kept in
    /// a separate, shared Animation object, so that many AnimationPlayer
    /// instances can play the same animation at different speeds and times.
    /// </summary>
    public struct AnimationPlayer
    {
        Animation animation;
        public Animation Animation
        {
            get { return animation; }
        }

        // The opacity of the object we are drawing, as a value from 0 to 1.
        float opacity;

        public float Opacity { get { return opacity; } set { opacity = value; } }

        // Whether or not the held down key is a pausable animation (i.e.-BlueGem)
        bool pausableAnimation;

        // Whether or not the held down key is a pausable animation (i.e.-BlueGem)
        public bool PausableAnimation { get { return pausableAnimation; } set { pausableAnimation = value; } }

        // Current animation frame.
        int frameIndex;

        // How long the current frame has been showing for.
        float time;

        // Layer depth the current frame is drawn at.
        float drawDepth;

        // how wide 1 frame of the animation image should be...
        public int frameWidth;

        // how high 1 frame of the animation image should be...
        public int frameHeight;

        /// <summary>
        /// A negative value means not frozen; FrameIndex reports this frame instead of the running
        /// one while it is zero or more.
        /// </summary>
        int freezeFrame;                // When frozen we will show this specific frame forever....

        /// <summary>
        /// Gets the current frame in the animation.
        /// </summary>
        public int FrameIndex
        {
            get { return (freezeFrame < 0) ? frameIndex : freezeFrame; }
        }

        /// <summary>
        /// Gets the position of the origin in the current frame.
        /// </summary>
        public Vector2 Origin
        {
            // Bottom-centre of the frame, so the draw position marks where the sprite's feet rest.
            get { return new Vector2(Animation.FrameWidth / 2f, Animation.FrameHeight); }
        }

        /// <summary>
        /// Freezes on the frame given: looping with 4 frames, frameToPause 5 shows frame 1. A
        /// non-looping animation is not frozen; frameIndex is moved and clamped to the last frame
        /// instead.
        /// </summary>
        public void freezeOnFrame(int frameToPause)
        {
            if (Animation.IsLooping && Animation.FrameCount != 0)
            {
                freezeFrame = frameToPause % Animation.FrameCount;
            }
            else
            {
                frameIndex = Math.Min(frameToPause, Animation.FrameCount - 1);
            }

        }

        /// <summary>
        /// Playback resumes from frameIndex, which kept advancing while frozen.
        /// </summary>
        public void thaw()
        {
            freezeFrame = -1;
        }

        public void resetOpacity() { opacity = 1.0f; }


        /// <summary>
        /// Updates the playback information on the current animation.
        /// </summary>
        public void updateFrame(TimeSpan elapsedTime) { updateFrame((float)elapsedTime.TotalSeconds); }
        public void updateFrame(double elapsedTime) { updateFrame((float)elapsedTime); }
        /// <summary>
        /// Carries leftover time forward, so a long elapsed value advances several frames at once:
        /// FrameTime 0.1 and 0.35 seconds advance three frames and leave 0.05.
        /// </summary>
        public void updateFrame(float elapsedTime)
        {
            time += elapsedTime;

            // A FrameTime of zero or less would keep this loop running forever once time is
            // positive.
            while (time > Animation.FrameTime)
            {
                time -= Animation.FrameTime;

                // Advance the frame index; looping or clamping as appropriate.
                if (Animation.IsLooping && Animation.FrameCount != 0)
                {
                    // The FrameCount check keeps the modulo from dividing by zero on an empty
                    // animation.
                    frameIndex = (frameIndex + 1) % Animation.FrameCount;
                }
                else
                {
                    frameIndex = Math.Min(frameIndex + 1, Animation.FrameCount - 1);
                }
            }
        }


        /// <summary>
        /// Starts playing an animation.
        /// </summary>
        public void PlayAnimation(Animation animation)
        {
            // If this animation is already running, do not restart it.
            if (this.Animation == animation)
                return;

            // Start the new animation.
            this.animation = animation;
            // Passing the animation already playing returns early, so its frame, time, freeze and
            // opacity carry on untouched.
            this.frameIndex = 0;
            this.time = 0.0f;

            drawDepth = 0.0f;

            freezeFrame = -1;     //reset the "freeze" of animation if you move on to another animation...

            opacity = 1.0f;

        }

        /// <summary>
        /// Draws the current frame of the animation. The AnimationPlayer holds information on size of the animation well.
        /// </summary>
        public void Draw(TimeSpan gameTime, TimeSpan elapsedTime, SpriteBatch spriteBatch, Vector2 position, SpriteEffects spriteEffects, float spriteDepth)
        {
            // Assumes square frames as tall as the strip; both width and height come from the
            // texture height.
            frameWidth = Animation.Texture.Height;
            frameHeight = Animation.Texture.Height;
            drawDepth = spriteDepth;

            // Scale is always 1 here.
            Draw(gameTime, elapsedTime, spriteBatch, position, 1.0f, spriteEffects);


        }


        /// <summary>
        /// Draws the current frame of the animation. The AnimationPlayer holds information on size of the animation well.
        /// </summary>
        public void Draw(TimeSpan gameTime, TimeSpan elapsedTime, SpriteBatch spriteBatch, Vector2 position, SpriteEffects spriteEffects, float spriteDepth, int animFrameWidth, int animFrameHeight)
        {
            frameWidth = animFrameWidth;
            frameHeight = animFrameHeight;
            drawDepth = spriteDepth;


            Draw(gameTime, elapsedTime, spriteBatch, position, 1.0f, spriteEffects);


        }



        public void Draw(TimeSpan gameTime, TimeSpan elapsedTime, SpriteBatch spriteBatch, Vector2 position, float scale, SpriteEffects spriteEffects, float spriteDepth, int animFrameWidth, int animFrameHeight)
        {
            frameWidth = animFrameWidth;
            frameHeight = animFrameHeight;
            drawDepth = spriteDepth;

            Draw(gameTime, elapsedTime, spriteBatch, position, scale, spriteEffects);
        }




        /// <summary>
        /// Draws the current frame of the animation at a size scaled up by scale.
        /// </summary>
        public void Draw(TimeSpan gameTime, TimeSpan elapsedTime, SpriteBatch spriteBatch, Vector2 position, float scale, SpriteEffects spriteEffects)
        {
            // PlayAnimation must be called before any Draw overload, or this throws.
            if (Animation == null)
                throw new NotSupportedException("No animation is currently playing.");

            // Process the pausable animations here....
            if (!pausableAnimation)
            {
                updateFrame(elapsedTime);
            }

            // Calculate the source rectangle of the current frame.
            Rectangle source = new Rectangle(FrameIndex * frameWidth, 0, frameWidth, frameHeight);
            // Draw the current frame.

            spriteBatch.Draw(Animation.Texture, position, source, Color.White * opacity,
                0.0f, new Vector2(frameWidth / 2f, frameHeight), scale, spriteEffects, drawDepth);
        }

    }
}
