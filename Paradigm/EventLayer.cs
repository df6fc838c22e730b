/*
 * Draws each map event's region as a tinted rectangle with a label of its event name and id. The
 * constructor builds a single 1x1 texture, and Draw stretches that texture over every event's
 * bounding box. Regions that are taller than they are wide get their label rotated so that it runs
 * down the region.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ParadigmCommon;

using ParadigmEngine.TileEngine;

namespace Paradigm
{
    public class EventLayer : Layer
    {
        private Texture2D regionTexture;

        public EventLayer(MainForm MainForm, GraphicsDevice GraphicsDevice) : base()
        {
            mainForm = MainForm;
            graphicsDevice = GraphicsDevice;

            // A 1x1 texture can be stretched to any bounding box by the destination-rectangle Draw
            // overload, so one texture serves regions of every size.
            regionTexture = RuntimeTexture.CreateRectangle(graphicsDevice, 1, 1, new Color(255, 0x8a, 0xf8, 0x64));
        }

        public void Draw(List<MapEventInfo> mapEventInfoList, SpriteBatch spriteBatch, SpriteFont spriteFont)
        {
            foreach (MapEventInfo mapEventInfo in mapEventInfoList)
            {
                // Events whose bounding box is Rectangle.Empty get no region and no label.
                if (mapEventInfo.boundingBox != Rectangle.Empty)
                {
                    spriteBatch.Draw(regionTexture, mapEventInfo.boundingBox, Color.White);

                    // A tall box, such as 32 wide by 128 high, gets its label rotated 90 degrees
                    // and anchored at the top centre. A wide or square box gets a horizontal label
                    // anchored at its left edge at mid-height.
                    if (mapEventInfo.boundingBox.Height > mapEventInfo.boundingBox.Width)
                        spriteBatch.DrawString(spriteFont, mapEventInfo.eventName + " - " + mapEventInfo.id,
                                               new Vector2(mapEventInfo.boundingBox.Center.X,
                                               mapEventInfo.boundingBox.Top),
                                               Color.White, MathHelper.ToRadians(90), Vector2.Zero, 1f,
                                               SpriteEffects.None, 0f);
                    else
                        spriteBatch.DrawString(spriteFont, mapEventInfo.eventName + " - " + mapEventInfo.id,
                                               new Vector2(mapEventInfo.boundingBox.Left,
                                               mapEventInfo.boundingBox.Center.Y),
                                               Color.White);
                }
            }
        }
    }
}
