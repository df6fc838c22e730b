/*
 * Builds textures in one colour at run time: a rectangle, an ellipse or a cross. Each public
 * method passes Create a test of whether pixel (x, y) is inside the shape. Create fills inside
 * pixels with the colour and all others with transparent black, then uploads the array.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework.Graphics;
#endregion

namespace ParadigmCommon
{
    /// <summary>
    /// Textures made at run time, filled with a shape in one colour.
    /// </summary>
    public static class RuntimeTexture
    {
        public static Texture2D CreateRectangle(GraphicsDevice graphicsDevice, int width, int height, Color color)
        {
            // Every pixel passes, so a 1x1 call gives one pixel for layers to stretch.
            return Create(graphicsDevice, width, height, color, (x, y) => true);
        }

        public static Texture2D CreateCircle(GraphicsDevice graphicsDevice, int width, int height, Color color)
        {
            float rx = width / 2f, ry = height / 2f;
            return Create(graphicsDevice, width, height, color, (x, y) =>
            {
                // Tests each pixel's centre against the ellipse filling the texture: for width 4,
                // rx is 2 and pixel 0 gives dx = (0.5 - 2) / 2 = -0.75.
                float dx = (x + 0.5f - rx) / rx, dy = (y + 0.5f - ry) / ry;
                return dx * dx + dy * dy <= 1f;
            });
        }

        public static Texture2D CreateCross(GraphicsDevice graphicsDevice, int width, int height, Color color)
        {
            // Integer halves: width 5 puts the vertical bar at column 2, and width 4 also at
            // column 2, right of centre.
            return Create(graphicsDevice, width, height, color, (x, y) => x == width / 2 || y == height / 2);
        }

        private static Texture2D Create(GraphicsDevice graphicsDevice, int width, int height, Color color, Func<int, int, bool> inside)
        {
            // One mip level in Color format, matching the Color array set below.
            Texture2D texture = new Texture2D(graphicsDevice, width, height, 1, TextureUsage.None, SurfaceFormat.Color);
            // Row-major, index y * width + x, the order SetData expects.
            Color[] data = new Color[width * height];
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                    data[y * width + x] = inside(x, y) ? color : Color.TransparentBlack;
            texture.SetData<Color>(data);
            return texture;
        }
    }
}
