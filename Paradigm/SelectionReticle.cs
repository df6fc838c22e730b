/*
 * Draws a square reticle texture at a set position and reports its bounds. SetSize changes the
 * side length used by both Draw and BoundingRectangle.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Paradigm
{
    public class SelectionReticle
    {
        Texture2D reticleTex;
        int size;
        Vector2 position;
        Rectangle localBounds;

        public Rectangle BoundingRectangle
        {
            get
            {
                // Here the position is rounded, but Draw truncates it. At X 10.6 the bounds start
                // at 11 while the texture is drawn from 10.
                int left = (int)System.Math.Round(position.X) + localBounds.X;
                int top = (int)System.Math.Round(position.Y) + localBounds.Y;

                return new Rectangle(left, top, localBounds.Width, localBounds.Height);
            }
        }

        public SelectionReticle(Texture2D reticleTex, int size)
        {
            this.reticleTex = reticleTex;
            this.size = size;

            int width = size;
            // Because width equals size, left and top both work out to 0, so the local bounds are
            // always (0, 0, size, size).
            int left = (size - width) / 2;
            int height = size;
            int top = (size - height);

            localBounds = new Rectangle(left, top, width, height);
        }

        /// <summary>
        /// Recomputes the local bounds exactly as the constructor does, so the bounds follow the
        /// new size.
        /// </summary>
        public void SetSize(int size)
        {
            this.size = size;

            int width = size;
            int left = (size - width) / 2;
            int height = size;
            int top = (size - height);

            localBounds = new Rectangle(left, top, width, height);
        }

        public void UpdatePosition(Vector2 position)
        {
            this.position = position;
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // The texture is stretched to size by size pixels, whatever its own dimensions.
            spriteBatch.Draw(reticleTex, new Rectangle((int)position.X, (int)position.Y, size, size), Color.White);
        }
    }
}
