/*
 * Marks each hazard tile in the editor with a translucent circle. The circle texture is made once,
 * one tile in size, and each draw stretches it to the tile's map rectangle.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ParadigmEngine.TileEngine;
using ParadigmCommon;
#endregion

namespace Paradigm
{
    public class HazardLayer : Layer
    {
        private Texture2D hazardTexture;

        public HazardLayer(MainForm MainForm, GraphicsDevice GraphicsDevice) : base()
        {
            mainForm = MainForm;
            graphicsDevice = GraphicsDevice;

            hazardTexture = RuntimeTexture.CreateCircle(graphicsDevice, mainForm.MapTileSize, mainForm.MapTileSize,
                                                        new Color(255, 60, 0, 150));
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            foreach (Tile tile in mainForm.Map.Tiles)
            {
                // A white tint leaves the circle's own colour and alpha untouched.
                if (tile.IsHazard)
                    spriteBatch.Draw(hazardTexture, tile.MapRectangle, Color.White);
            }
        }
    }
}
