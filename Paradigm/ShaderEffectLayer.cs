#region Using Statements
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ParadigmEngine.TileEngine;
using ParadigmCommon;
#endregion

namespace Paradigm
{
    public class ShaderEffectLayer : Layer
    {
        private Texture2D regionTexture;

        public ShaderEffectLayer(MainForm MainForm, GraphicsDevice GraphicsDevice) : base()
        {
            mainForm = MainForm;
            graphicsDevice = GraphicsDevice;

            // Made once and stretched over every region, so drawing costs no new textures per
            // frame.
            regionTexture = RuntimeTexture.CreateRectangle(graphicsDevice, 1, 1, new Color(0x8a, 0xf8, 0xff, 0x64));
        }

        public void Draw(List<ShaderRegionInfo> shaderRegionInfoList, SpriteBatch spriteBatch, SpriteFont spriteFont)
        {
            foreach (ShaderRegionInfo shaderRegionInfo in shaderRegionInfoList)
            {
                // The label here is effectName and id, so "Blur" with id 2 gives "Blur - 2"; empty
                // boxes are skipped inside DrawRegion.
                PortalLayer.DrawRegion(regionTexture, shaderRegionInfo.boundingBox,
                                       shaderRegionInfo.effectName + " - " + shaderRegionInfo.id, spriteBatch, spriteFont);
            }
        }
    }
}
