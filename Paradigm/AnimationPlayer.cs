using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ParadigmEngine.TileEngine;

namespace Paradigm
{
    /// <summary>
    /// Plays an Animation, drawn from its bottom centre.
    /// </summary>
    public struct AnimationPlayer
    {
        TileAnimationPlayer player;

        public Animation Animation
        {
            // Null when nothing is playing or the playing animation is not an Animation. Origin
            // and Draw then throw.
            get { return player.Animation as Animation; }
        }

        /// <summary>
        /// Gets the index of the current frame.
        /// </summary>
        public int FrameIndex
        {
            get { return player.FrameIndex; }
        }

        /// <summary>
        /// Gets the texture origin at the bottom center of each frame.
        /// </summary>
        public Vector2 Origin
        {
            // A 64 by 48 frame gives (32, 48), so the draw position marks where the centre of the
            // frame's bottom edge lands.
            get { return new Vector2(Animation.FrameWidth / 2.0f, Animation.FrameHeight); }
        }

        /// <summary>
        /// Begins or continues playback of an animation.
        /// </summary>
        public void PlayAnimation(Animation animation)
        {
            player.PlayAnimation(animation);
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch, Vector2 position, SpriteEffects spriteEffects)
        {
            Draw(gameTime, spriteBatch, position, spriteEffects, Color.White);
        }

        /// <summary>
        /// Advances the time position and draws the current frame of the animation.
        /// </summary>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch, Vector2 position, SpriteEffects spriteEffects, Color color)
        {
            // The frame is advanced before the source rectangle is taken, so each call draws the
            // frame for the current time. For example, frame 3 of 32 pixel frames is read from x =
            // 96.
            player.AdvanceFrame(gameTime);

            // Calculate the source rectangle of the current frame.
            Rectangle source = new Rectangle(FrameIndex * Animation.FrameWidth, 0, Animation.FrameWidth, Animation.FrameHeight);

            // Draw the current frame.
            spriteBatch.Draw(Animation.Texture, position, source, color, 0.0f, Origin, 1.0f, spriteEffects, 0.0f);
        }
    }
}
