using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ParadigmEngine.TileEngine
{
    /// <summary>
    /// Being a struct, each copy keeps its own frame index and time.
    /// </summary>
    public struct TileAnimationPlayer
    {
        public TileAnimation Animation
        {
            get { return animation; }
        }
        float time;

        TileAnimation animation;

        /// <summary>
        /// Gets the index of the current frame.
        /// </summary>
        public int FrameIndex
        {
            get { return frameIndex; }
        }
        int frameIndex;

        /// <summary>
        /// Begins or continues playback of an animation.
        /// </summary>
        public void PlayAnimation(TileAnimation animation)
        {
            // If this animation is already running, do not restart it.
            if (Animation == animation)
                return;

            this.animation = animation;

            // A new animation starts at frame 0 with no leftover time.
            frameIndex = 0;
            time = 0.0f;
        }

        /// <summary>
        /// Frames sit side by side in one row of the texture: with FrameWidth 32, frame 2 starts at
        /// x 64.
        /// </summary>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch, Vector2 position)
        {
            if (Animation == null)
                throw new NotSupportedException("No animation is currently playing.");

            // Calculate the source rectangle of the current frame.
            Rectangle source = new Rectangle(FrameIndex * Animation.FrameWidth, 0,
                                             Animation.FrameWidth, Animation.Texture.Height);

            // Draw the current frame.
            spriteBatch.Draw(Animation.Texture, position, source, Color.White);
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch, Vector2 position, Color color)
        {
            if (Animation == null)
                throw new NotSupportedException("No animation is currently playing.");

            // Calculate the source rectangle of the current frame.
            Rectangle source = new Rectangle(FrameIndex * Animation.FrameWidth, 0,
                                             Animation.FrameWidth, Animation.Texture.Height);

            // Draw the current frame.
            spriteBatch.Draw(Animation.Texture, position, source, color);
        }

        /// <summary>
        /// Advances the time position of the animation.
        /// </summary>
        public void AdvanceFrame(GameTime gameTime)
        {
            if (Animation == null)
                throw new NotSupportedException("No animation is currently playing.");

            // Process passing time.
            time += (float)gameTime.ElapsedGameTime.TotalSeconds;
            // Time exactly equal to FrameTime waits for the next tick. A long tick steps through
            // several frames at once, and FrameTime must be positive or this loop never ends.
            while (time > Animation.FrameTime)
            {
                time -= Animation.FrameTime;

                // Advance the frame index; looping or clamping as appropriate.
                if (Animation.IsLooping)
                {
                    // Wraps to the first frame: with FrameCount 4, index 3 becomes 0.
                    frameIndex = (frameIndex + 1) % Animation.FrameCount;
                }
                else
                {
                    // Holds on the last frame: with FrameCount 4, the index stays at 3.
                    frameIndex = Math.Min(frameIndex + 1, Animation.FrameCount - 1);
                }
            }
        }
    }
}
