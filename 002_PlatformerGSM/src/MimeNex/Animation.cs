using System;
using Microsoft.Xna.Framework.Graphics;

namespace MimeNex
{
    /// <summary>
    /// Represents an animated texture: a strip of frames laid side by side.
    /// By default the frames are square and as tall as the strip, so a 288x96 strip holds three
    /// 96x96 frames. A strip whose frames are not square is one frame the width of the texture
    /// (vehicles), and an explicit frame width cuts the strip into frames of that width.
    /// </summary>
    public class Animation
    {
        /// <summary>
        /// All frames in the animation arranged horizontally.
        /// </summary>
        public Texture2D Texture
        {
            get { return texture; }
        }
        Texture2D texture;

        /// <summary>
        /// Duration of time to show each frame, in seconds.
        /// </summary>
        public float FrameTime
        {
            get { return frameTime; }
        }
        float frameTime;

        /// <summary>
        /// When the end of the animation is reached, should it
        /// continue playing from the beginning?
        /// </summary>
        public bool IsLooping
        {
            get { return isLooping; }
        }
        bool isLooping;

        /// <summary>
        /// Gets the number of frames in the animation: the strip width divided by the frame
        /// width, any leftover pixels on the right being ignored.
        /// </summary>
        public int FrameCount
        {
            get { return Texture.Width / FrameWidth; }
        }

        /// <summary>
        /// Gets the width of a frame in the animation.
        /// </summary>
        public int FrameWidth
        {
            get { return frameWidth > 0 ? frameWidth : Texture.Height; }
        }
        /// <summary>
        /// Zero means square frames, as wide as the texture is tall.
        /// </summary>
        int frameWidth;

        /// <summary>
        /// Gets the height of a frame in the animation: always the whole strip.
        /// </summary>
        public int FrameHeight
        {
            get { return Texture.Height; }
        }

        /// <summary>
        /// Constructs a new animation of square frames.
        /// </summary>
        public Animation(Texture2D texture, float frameTime, bool isLooping)
            : this(texture, frameTime, isLooping, true)
        {
        }

        /// <summary>
        /// Constructs a new animation; when isSquare is false the whole texture is a single frame.
        /// </summary>
        public Animation(Texture2D texture, float frameTime, bool isLooping, bool isSquare)
            : this(texture, frameTime, isLooping, isSquare ? 0 : texture.Width)
        {
        }

        /// <summary>
        /// Constructs a new animation whose frames are frameWidth pixels wide.
        /// </summary>
        public Animation(Texture2D texture, float frameTime, bool isLooping, int frameWidth)
        {
            this.texture = texture;
            this.frameTime = frameTime;
            this.isLooping = isLooping;
            this.frameWidth = frameWidth;
        }
    }
}
