/*
 * Lights a 2D scene in screen space. Draw copies the supplied color, normal and depth textures
 * into render targets of equal size. It then builds a light map by running normalEffect once per
 * point light and folding each result into the running map with combineLightMapsEffect. Finally it
 * draws the color target through finalLightingEffect using that map. Initialize must run before
 * Draw, because it stores the three effects and allocates all six targets; UpdateResolution
 * reallocates the targets after a size change. lightMapTarget and finalTarget are swapped after
 * every light, so the texture Draw returns belongs to a target that later Draw calls overwrite.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ParadigmEngine.DeferredRenderer
{
    public class DeferredRenderer
    {
        /// <summary>
        /// colorTarget, normalTarget and depthTarget keep this frame's copies of the inputs,
        /// tempTarget holds one light's contribution at a time, and lightMapTarget and finalTarget
        /// act as a ping-pong pair for the accumulated light map.
        /// </summary>
        RenderTarget2D colorTarget;
        RenderTarget2D normalTarget;
        RenderTarget2D depthTarget;
        RenderTarget2D lightMapTarget;
        RenderTarget2D tempTarget;
        RenderTarget2D finalTarget;

        Effect normalEffect;
        Effect combineLightMapsEffect;
        Effect finalLightingEffect;

        GraphicsDevice graphicsDevice;

        bool isInitialized;

        List<PointLight> lightList;

        /// <summary>
        /// When true, targets are sized to the display mode rather than the back buffer; Initialize
        /// and UpdateResolution both read it.
        /// </summary>
        bool useDisplayMode = false;

        /// <summary>
        /// Static, so one value is shared by every renderer instance.
        /// </summary>
        public static RenderPass CurrentPass { get; set; }

        public bool IsInitialized
        {
            get { return isInitialized; }
        }



        /// <summary>
        /// Only stores the device and sizing choice; no targets or effects exist until Initialize,
        /// and IsInitialized stays false until then.
        /// </summary>
        public DeferredRenderer(GraphicsDevice graphicsDevice, bool useDisplayMode)
        {
            this.graphicsDevice = graphicsDevice;
            isInitialized = false;
            this.useDisplayMode = useDisplayMode;
        }

        public void Initialize(Effect normalEffect, Effect combineLightMapsEffect, Effect finalLightingEffect)
        {
            this.normalEffect = normalEffect;
            this.combineLightMapsEffect = combineLightMapsEffect;
            this.finalLightingEffect = finalLightingEffect;

            // With useDisplayMode false and a 1280x720 back buffer, each of the six targets below
            // is 1280x720 with one level in the back buffer's format.
            int width = 0;
            int height = 0;

            if (useDisplayMode)
            {
                width = graphicsDevice.DisplayMode.Width;
                height = graphicsDevice.DisplayMode.Height;
            }
            else
            {
                width = graphicsDevice.PresentationParameters.BackBufferWidth;
                height = graphicsDevice.PresentationParameters.BackBufferHeight;
            }

            colorTarget = new RenderTarget2D(graphicsDevice, width, height, 1, graphicsDevice.PresentationParameters.BackBufferFormat);
            normalTarget = new RenderTarget2D(graphicsDevice, width, height, 1, graphicsDevice.PresentationParameters.BackBufferFormat);
            depthTarget = new RenderTarget2D(graphicsDevice, width, height, 1, graphicsDevice.PresentationParameters.BackBufferFormat);
            lightMapTarget = new RenderTarget2D(graphicsDevice, width, height, 1, graphicsDevice.PresentationParameters.BackBufferFormat);
            tempTarget = new RenderTarget2D(graphicsDevice, width, height, 1, graphicsDevice.PresentationParameters.BackBufferFormat);
            finalTarget = new RenderTarget2D(graphicsDevice, width, height, 1, graphicsDevice.PresentationParameters.BackBufferFormat);

            lightList = new List<PointLight>();

            isInitialized = true;
        }

        /// <summary>
        /// Recreates the six targets at the current size on the given device, using the same sizing
        /// rule as Initialize; the effects and IsInitialized are left as they are.
        /// </summary>
        public void UpdateResolution(GraphicsDevice graphicsDevice)
        {
            this.graphicsDevice = graphicsDevice;

            int width = 0;
            int height = 0;

            if (useDisplayMode)
            {
                width = graphicsDevice.DisplayMode.Width;
                height = graphicsDevice.DisplayMode.Height;
            }
            else
            {
                width = graphicsDevice.PresentationParameters.BackBufferWidth;
                height = graphicsDevice.PresentationParameters.BackBufferHeight;
            }

            foreach (RenderTarget2D target in new RenderTarget2D[] { colorTarget, normalTarget, depthTarget, lightMapTarget, tempTarget, finalTarget })
                if (target != null) target.Dispose();

            colorTarget = new RenderTarget2D(graphicsDevice, width, height, 1, graphicsDevice.PresentationParameters.BackBufferFormat);
            normalTarget = new RenderTarget2D(graphicsDevice, width, height, 1, graphicsDevice.PresentationParameters.BackBufferFormat);
            depthTarget = new RenderTarget2D(graphicsDevice, width, height, 1, graphicsDevice.PresentationParameters.BackBufferFormat);
            lightMapTarget = new RenderTarget2D(graphicsDevice, width, height, 1, graphicsDevice.PresentationParameters.BackBufferFormat);
            tempTarget = new RenderTarget2D(graphicsDevice, width, height, 1, graphicsDevice.PresentationParameters.BackBufferFormat);
            finalTarget = new RenderTarget2D(graphicsDevice, width, height, 1, graphicsDevice.PresentationParameters.BackBufferFormat);
        }

        /// <summary>
        /// The steps must run in this order: the light pass reads normalTarget and depthTarget, and
        /// the final pass reads colorTarget and the light map left by the light pass.
        /// </summary>
        public Texture2D Draw(SpriteBatch spriteBatch, Texture2D colorMap, Texture2D normalMap, Texture2D depthMap, List<PointLight> lights, LightParams lightParams, Matrix? transformMatrix)
        {
            RenderColorMap(spriteBatch, colorMap);
            RenderNormalMap(spriteBatch, normalMap);
            RenderDepthMap(spriteBatch, depthMap);
            //combine normal and depth map into light map, accumulate those lights :)
            RenderLightMap(spriteBatch, lights);

            RenderFinal(spriteBatch, lightParams);

            return finalTarget.GetTexture();
        }

        /// <summary>
        /// Clears to TransparentWhite and draws colorMap at the origin at its own size, so any part
        /// of colorMap beyond the target's size falls outside it.
        /// </summary>
        private void RenderColorMap(SpriteBatch spriteBatch, Texture2D colorMap)
        {
            graphicsDevice.SetRenderTarget(0, colorTarget);

            //preserve colors
            graphicsDevice.RenderState.SourceBlend = Blend.One;
            graphicsDevice.RenderState.DestinationBlend = Blend.InverseSourceAlpha;
            graphicsDevice.RenderState.AlphaBlendEnable = true;

            graphicsDevice.Clear(Color.TransparentWhite);
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

            spriteBatch.Draw(colorMap, Vector2.Zero, Color.White);

            spriteBatch.End();
            // Alpha blending is switched off again so the passes that follow do not inherit it.
            graphicsDevice.RenderState.AlphaBlendEnable = false;

            graphicsDevice.SetRenderTarget(0, null);
        }

        /// <summary>
        /// Copies normalMap with SpriteBlendMode.None, so its pixels, alpha included, replace the
        /// TransparentWhite clear rather than blending over it.
        /// </summary>
        private void RenderNormalMap(SpriteBatch spriteBatch, Texture2D normalMap)
        {
            graphicsDevice.SetRenderTarget(0, normalTarget);
            
            //blending
            graphicsDevice.RenderState.SourceBlend = Blend.One;
            graphicsDevice.RenderState.DestinationBlend = Blend.InverseSourceAlpha;

            graphicsDevice.Clear(Color.TransparentWhite);
            spriteBatch.Begin(SpriteBlendMode.None);
            spriteBatch.Draw(normalMap, Vector2.Zero, Color.White);
            spriteBatch.End();

            graphicsDevice.SetRenderTarget(0, null);
        }

        /// <summary>
        /// Same copy for depthMap, but cleared to black, so any area the depth map does not cover
        /// reads as black.
        /// </summary>
        private void RenderDepthMap(SpriteBatch spriteBatch, Texture2D depthMap)
        {
            graphicsDevice.SetRenderTarget(0, depthTarget);

            //blending
            graphicsDevice.RenderState.SourceBlend = Blend.One;
            graphicsDevice.RenderState.DestinationBlend = Blend.InverseSourceAlpha;

            graphicsDevice.Clear(Color.Black);
            spriteBatch.Begin(SpriteBlendMode.None);
            spriteBatch.Draw(depthMap, Vector2.Zero, Color.White);
            spriteBatch.End();

            graphicsDevice.SetRenderTarget(0, null);
        }

        /// <summary>
        /// The parameter hides the lightList field, so the lights come only from the caller; with
        /// an empty list the loop never runs and the light map stays the black it is cleared to.
        /// </summary>
        private void RenderLightMap(SpriteBatch spriteBatch, List<PointLight> lightList)
        {
            graphicsDevice.SetRenderTarget(0, lightMapTarget);
            graphicsDevice.Clear(Color.Black);
            graphicsDevice.SetRenderTarget(0, null);

            foreach (PointLight light in lightList)
            {
                // tempTarget is cleared for every light so it holds only this light's
                // contribution.
                graphicsDevice.SetRenderTarget(0, tempTarget);
                graphicsDevice.Clear(Color.TransparentWhite);

                float brightness = light.Brightness;
                // A nonzero Flicker picks a new brightness on each Draw: a 10% chance of 0,
                // otherwise Brightness plus a random offset in [-Flicker, Flicker). For Brightness
                // 1 and Flicker 0.2 that is 0.8 to 1.2; the stored Brightness is never changed.
                if (light.Flicker != 0)
                {
                    //small chance for the light to turn off
                    float flickerOnOff = Rand.GetRandomFloat(0f, 1f);
                    if (flickerOnOff < 0.1f) brightness = 0;
                    else brightness += Rand.GetRandomFloat(-light.Flicker, light.Flicker);
                }

                // The shader receives this light's settings plus the normal and depth copies made
                // earlier in the same Draw.
                normalEffect.Parameters["ScreenWidth"].SetValue(graphicsDevice.Viewport.Width);
                normalEffect.Parameters["ScreenHeight"].SetValue(graphicsDevice.Viewport.Height);
                normalEffect.Parameters["LightPosition"].SetValue(light.Position);
                normalEffect.Parameters["LightColor"].SetValue(light.Color);
                normalEffect.Parameters["Brightness"].SetValue(brightness);
                normalEffect.Parameters["Radius"].SetValue(light.Radius);
                normalEffect.Parameters["AttenuateLight"].SetValue(light.AttenuateCone);
                normalEffect.Parameters["NormalMap"].SetValue(normalTarget.GetTexture());
                normalEffect.Parameters["DepthMap"].SetValue(depthTarget.GetTexture());

                spriteBatch.Begin(SpriteBlendMode.None, SpriteSortMode.Deferred, SaveStateMode.None);

                normalEffect.Begin();

                foreach (EffectPass pass in normalEffect.CurrentTechnique.Passes)
                {
                    pass.Begin();
                    // Each pass of normalEffect draws the color target as a full-size sprite into
                    // tempTarget.
                    spriteBatch.Draw(
                        colorTarget.GetTexture(),
                        Vector2.Zero,
                        Color.White); //calculate lighting per pixel with shader
                    pass.End();
                }

                spriteBatch.End();
                normalEffect.End();

                graphicsDevice.SetRenderTarget(0, null);

                //accumulate the light onto a light map: the lights so far are read from the light map and
                //drawn with the new light into the final target, which then holds the light map
                Texture2D currentTexture = lightMapTarget.GetTexture();

                graphicsDevice.SetRenderTarget(0, finalTarget);

                graphicsDevice.Clear(Color.TransparentWhite);

                Texture2D newLightTexture = tempTarget.GetTexture();

                // The new light goes in as a shader parameter while the running map is the sprite
                // being drawn; how the two are merged is up to combineLightMapsEffect.
                combineLightMapsEffect.Parameters["NewLightMap"].SetValue(newLightTexture);
                combineLightMapsEffect.Begin();
                spriteBatch.Begin(SpriteBlendMode.None, SpriteSortMode.Deferred, SaveStateMode.None);
                foreach (EffectPass pass in combineLightMapsEffect.CurrentTechnique.Passes)
                {
                    pass.Begin();
                    spriteBatch.Draw(currentTexture, Vector2.Zero, Color.White);
                    pass.End();
                }
                spriteBatch.End();
                combineLightMapsEffect.End();

                graphicsDevice.SetRenderTarget(0, null);

                // Swap so lightMapTarget names the updated map and the other becomes scratch. With
                // targets A (light map) and B (final), light one writes B and swaps; light two
                // reads B, writes A and swaps back, leaving the result in A.
                RenderTarget2D accumulated = finalTarget;
                finalTarget = lightMapTarget;
                lightMapTarget = accumulated;
            }

            graphicsDevice.SetRenderTarget(0, null);
        }

        /// <summary>
        /// finalTarget here is whichever target the last swap left as scratch. It is cleared and
        /// receives the color target drawn through finalLightingEffect, using the accumulated light
        /// map and the ambient and boost values from lightParams.
        /// </summary>
        private void RenderFinal(SpriteBatch spriteBatch, LightParams lightParams)
        {
            graphicsDevice.SetRenderTarget(0, finalTarget);

            graphicsDevice.Clear(Color.TransparentWhite);

            finalLightingEffect.Parameters["AmbientColor"].SetValue(lightParams.AmbientColor);
            finalLightingEffect.Parameters["AmbientBrightness"].SetValue(lightParams.AmbientBrightness);
            finalLightingEffect.Parameters["Boost"].SetValue(lightParams.Boost);

            finalLightingEffect.Parameters["LightMap"].SetValue(lightMapTarget.GetTexture());

            spriteBatch.Begin(SpriteBlendMode.None, SpriteSortMode.Deferred, SaveStateMode.None);
            finalLightingEffect.Begin();
            foreach (EffectPass pass in finalLightingEffect.CurrentTechnique.Passes)
            {
                pass.Begin();
                spriteBatch.Draw(colorTarget.GetTexture(), Vector2.Zero, Color.White);
                pass.End();
            }
            finalLightingEffect.End();
            spriteBatch.End();

            graphicsDevice.SetRenderTarget(0, null);
        }

        /// <summary>
        /// Values for CurrentPass naming the three input maps.
        /// </summary>
        public enum RenderPass
        {
            Color,
            Normal,
            Depth
        }
    }
}
