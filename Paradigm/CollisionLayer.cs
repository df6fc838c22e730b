/*
 * Draws a translucent coloured square over each tile whose collision kind is not passable, so the
 * kinds can be told apart in the editor. One white pixel texture is stretched over each such
 * tile's map rectangle and tinted with the colour picked by the tile's collision value.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ParadigmEngine.TileEngine;
using ParadigmCommon;
#endregion

namespace Paradigm
{
    public class CollisionLayer : Layer
    {
        // Overlay colour of each collision kind, by TileCollision value (passable tiles are not drawn)
        private static readonly Color[] collisionColors = new Color[]
        {
            new Color(255, 0, 0, 100),      // Impassable
            new Color(0, 0, 0, 0),          // Passable
            new Color(0, 0, 255, 100),      // Platform
            new Color(255, 255, 0, 100),    // SlopeDown
            new Color(255, 128, 0, 100),    // SlopeUp
            new Color(160, 0, 255, 100),    // Abnormal
            new Color(0, 255, 0, 100)       // NPC
        };

        private Texture2D tileTexture;

        public CollisionLayer(MainForm MainForm, GraphicsDevice GraphicsDevice) : base()
        {
            mainForm = MainForm;
            graphicsDevice = GraphicsDevice;

            // One white pixel is enough, because the draw call stretches it to the tile rectangle
            // and the tint supplies the colour, so one texture serves every kind.
            tileTexture = RuntimeTexture.CreateRectangle(graphicsDevice, 1, 1, Color.White);
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            foreach (Tile tile in mainForm.Map.Tiles)
            {
                // The cast indexes collisionColors directly, so its entries must stay in
                // TileCollision order, one per value.
                if (tile.CollisionType != TileCollision.Passable)
                    spriteBatch.Draw(tileTexture, tile.MapRectangle, collisionColors[(int)tile.CollisionType]);
            }
        }
    }
}
