/*
 * Tints each map tile with the colour of its terrain type and can print the type's name on it,
 * reading both the tiles and the terrain list from the main form. Draw and DrawLabels are
 * separate, so the caller can draw labels after other layers. Both skip a tile whose TerrainIndex
 * is -1 or otherwise outside the list.
 */
#region Using Statements
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ParadigmEngine.TileEngine;
using ParadigmCommon;
#endregion

namespace Paradigm
{
    public class TerrainLayer : Layer
    {
        private Texture2D tileTexture;

        public TerrainLayer(MainForm MainForm, GraphicsDevice GraphicsDevice) : base()
        {
            mainForm = MainForm;
            graphicsDevice = GraphicsDevice;

            // White, so the colour passed to Draw alone decides the tint.
            tileTexture = RuntimeTexture.CreateRectangle(graphicsDevice, 1, 1, Color.White);
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            List<TerrainInfo> terrainList = mainForm.TerrainInfoList;

            foreach (Tile tile in mainForm.Map.Tiles)
            {
                // The terrain brush keeps the index of the picked terrain type in the tile
                if (tile.TerrainIndex > -1 && tile.TerrainIndex < terrainList.Count)
                {
                    Color color = terrainList[tile.TerrainIndex].EditorColor;
                    // Alpha is forced to 100 out of 255 so the map stays visible under the tint,
                    // whatever alpha the EditorColor has.
                    spriteBatch.Draw(tileTexture, tile.MapRectangle, new Color(color.R, color.G, color.B, 100));
                }
            }
        }

        public void DrawLabels(GameTime gameTime, SpriteBatch spriteBatch, SpriteFont spriteFont)
        {
            List<TerrainInfo> terrainList = mainForm.TerrainInfoList;

            foreach (Tile tile in mainForm.Map.Tiles)
            {
                // Same bounds check as Draw, so a stale index after a terrain type is removed
                // never reaches the list indexer.
                if (tile.TerrainIndex > -1 && tile.TerrainIndex < terrainList.Count)
                    spriteBatch.DrawString(spriteFont, terrainList[tile.TerrainIndex].Name, tile.Location, Color.White);
            }
        }
    }
}
