/*
 * Draws a grid over the map and, on request, each tile's coordinates, reading sizes and tiles from
 * the main form's Map.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ParadigmEngine.TileEngine;
using ParadigmCommon;
#endregion

namespace Paradigm
{
    public class TileCoordLayer : Layer
    {
        private Texture2D lineTexture;

        public TileCoordLayer(MainForm MainForm, GraphicsDevice GraphicsDevice) : base()
        {
            mainForm = MainForm;
            graphicsDevice = GraphicsDevice;

            // One pixel, stretched into each line one pixel thick.
            lineTexture = RuntimeTexture.CreateRectangle(graphicsDevice, 1, 1, new Color(0, 0, 0, 150));
        }

        public void DrawGrid(SpriteBatch spriteBatch)
        {
            Map map = mainForm.Map;

            // The <= draws Width + 1 lines, closing both outer edges: a map 10 tiles wide with
            // Tile_Size 32 gets lines at x = 0, 32, ... 320.
            for (int x = 0; x <= map.Width; x++)
                spriteBatch.Draw(lineTexture, new Rectangle(x * map.Tile_Size, 0, 1, map.HeightInPixels), Color.White);

            for (int y = 0; y <= map.Height; y++)
                spriteBatch.Draw(lineTexture, new Rectangle(0, y * map.Tile_Size, map.WidthInPixels, 1), Color.White);
        }

        public void DrawLabels(SpriteBatch spriteBatch, SpriteFont spriteFont)
        {
            foreach (Tile tile in mainForm.Map.Tiles)
            {
                // Prints "x,y", for example "3,7", at the tile's Location.
                spriteBatch.DrawString(spriteFont, tile.Coordinate.X + "," + tile.Coordinate.Y,
                                       tile.Location, Color.White);
            }
        }
    }
}
