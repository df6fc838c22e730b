/*
 * Draws portals as filled, labelled regions over the editor's map, one for each PortalInfo in the
 * list the caller passes. The constructor makes one 1x1 texture, and each draw stretches it over a
 * portal's bounding box. DrawRegion is public and static, so ShaderEffectLayer reuses it with its
 * own texture. All drawing goes through the caller's SpriteBatch, so calls belong between its
 * Begin and End.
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
    public class PortalLayer : Layer
    {
        private Texture2D regionTexture;

        /// <summary>
        /// Sets the mainForm and graphicsDevice fields inherited from Layer; graphicsDevice must be
        /// set before CreateRectangle below uses it.
        /// </summary>
        public PortalLayer(MainForm MainForm, GraphicsDevice GraphicsDevice) : base()
        {
            mainForm = MainForm;
            graphicsDevice = GraphicsDevice;

            regionTexture = RuntimeTexture.CreateRectangle(graphicsDevice, 1, 1, new Color(0xf8, 0x8a, 0, 0x64));
        }

        public void Draw(List<PortalInfo> portalInfoList, SpriteBatch spriteBatch, SpriteFont spriteFont)
        {
            foreach (PortalInfo portalInfo in portalInfoList)
            {
                // The label joins three fields, so fromRoom "A", toRoom "B" and id 3 give "A->B -
                // 3".
                DrawRegion(regionTexture, portalInfo.boundingBox,
                           portalInfo.fromRoom + "->" + portalInfo.toRoom + " - " + portalInfo.id, spriteBatch, spriteFont);
            }
        }

        /// <summary>
        /// Draws a map region with its label, turned along the region when it is taller than wide.
        /// </summary>
        public static void DrawRegion(Texture2D texture, Rectangle boundingBox, string label, SpriteBatch spriteBatch, SpriteFont spriteFont)
        {
            // A zero-sized, zero-placed box means no region, so neither fill nor label is drawn.
            if (boundingBox == Rectangle.Empty)
                return;

            spriteBatch.Draw(texture, boundingBox, Color.White);

            // A region 20 wide and 100 tall gets its label from the top centre, turned 90 degrees
            // so it runs down the region; a square or wide one gets it unturned from the left edge
            // at mid height.
            if (boundingBox.Height > boundingBox.Width)
                spriteBatch.DrawString(spriteFont, label, new Vector2(boundingBox.Center.X, boundingBox.Top),
                                       Color.White, MathHelper.ToRadians(90), Vector2.Zero, 1f,
                                       SpriteEffects.None, 0f);
            else
                spriteBatch.DrawString(spriteFont, label, new Vector2(boundingBox.Left, boundingBox.Center.Y),
                                       Color.White);
        }
    }
}
