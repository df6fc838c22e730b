using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ParadigmEngine.TileEngine
{
    public struct TileAnimationPlayer
    {
        public TileAnimation AnimatedTile
        {
            get { return animatedTile; }
        }
        float time;

        TileAnimation animatedTile;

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
        public void PlayAnimation(TileAnimation animatedTile)
        {
            // If this animation is already running, do not restart it.
            if (AnimatedTile == animatedTile)
                return;

            this.animatedTile = animatedTile;

            frameIndex = 0;
            time = 0.0f;
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch, Vector2 position)
        {
            if (AnimatedTile == null)
                throw new NotSupportedException("No animation is currently playing.");

            // Calculate the source rectangle of the current frame.
            Rectangle source = new Rectangle(FrameIndex * AnimatedTile.FrameWidth, 0,
                                             AnimatedTile.FrameWidth, AnimatedTile.Texture.Height);

            // Draw the current frame.
            spriteBatch.Draw(AnimatedTile.Texture, position, source, Color.White);
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch, Vector2 position, Color color)
        {
            if (AnimatedTile == null)
                throw new NotSupportedException("No animation is currently playing.");

            // Calculate the source rectangle of the current frame.
            Rectangle source = new Rectangle(FrameIndex * AnimatedTile.FrameWidth, 0,
                                             AnimatedTile.FrameWidth, AnimatedTile.Texture.Height);

            // Draw the current frame.
            spriteBatch.Draw(AnimatedTile.Texture, position, source, color);
        }

        /// <summary>
        /// Advances the time position of the animation.
        /// </summary>
        public void AdvanceFrame(GameTime gameTime)
        {
            if (AnimatedTile == null)
                throw new NotSupportedException("No animation is currently playing.");

            // Process passing time.
            time += (float)gameTime.ElapsedGameTime.TotalSeconds;
            while (time > AnimatedTile.FrameTime)
            {
                time -= AnimatedTile.FrameTime;

                // Advance the frame index; looping or clamping as appropriate.
                if (AnimatedTile.IsLooping)
                {
                    frameIndex = (frameIndex + 1) % AnimatedTile.FrameCount;
                }
                else
                {
                    frameIndex = Math.Min(frameIndex + 1, AnimatedTile.FrameCount - 1);
                }
            }
        }
    }
}
