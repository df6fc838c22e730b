/*
 * Keeps the editor's list of map lights, selects, adds and removes them, and draws each one as a
 * bulb sprite with guide lines around the selected light. The constructor loads the bulb texture
 * and a 1x1 yellow texture for the lines, then publishes the bulb's size and centre through static
 * properties. Selection is exclusive: both SelectLight overloads mark one light as selected and
 * clear all the others. AddLight and RemoveLight raise LightsUpdated. AddList, Replace and
 * ClearLights change the list without raising any event.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ParadigmEngine;
using ParadigmEngine.DeferredRenderer;
using ParadigmCommon;
#endregion

namespace Paradigm
{
    public class LightLayer : Layer
    {
        public event DataUpdatedEvent NewLightSelected;
        public event DataUpdatedEvent LightsUpdated;

        /// <summary>
        /// These two statics are written by LoadContent in every new layer, so the most recently
        /// constructed LightLayer decides the values all readers see.
        /// </summary>
        private static Rectangle bulbBounds;
        private static Vector2 bulbOrigin;
        /// <summary>
        /// Indices returned by SelectLight and passed to SelectLight, RemoveLight and the selection
        /// events refer to positions in this list, so reordering it changes what they mean.
        /// </summary>
        private List<MapLight> lightList = new List<MapLight>();
        private Texture2D lightBulbTex;
        private Vector2 bulbCenter;
        private Texture2D lineTex;
        private LightAnchor lightAnchor;

        public List<MapLight> LightList
        {
            // Returns the live list rather than a copy, so callers who modify it change what is
            // drawn and hit-tested, and no event is raised.
            get { return lightList; }
        }
        public static Rectangle BulbBounds 
        {
            get { return bulbBounds; }
            set { bulbBounds = value; }
        }
        public static Vector2 BulbOrigin 
        {
            get { return bulbOrigin; }
            set { bulbOrigin = value; }
        }

        // Constructor
        public LightLayer(MainForm mainForm, GraphicsDevice graphicsDevice)
        {
            this.mainForm = mainForm;
            this.graphicsDevice = graphicsDevice;
            LoadContent();
        }

        // Functions
        private void LoadContent()
        {
            string directory = FileHelper.GetAssemblyDirectory();
            string errorReport;
            lightBulbTex = MainForm.ContentManager.LoadContent<Texture2D>(directory + "/Content/Light.png",
                null, null, out errorReport, false, false);
            // Centre of the bulb image in pixels. A 32x32 image gives (16, 16). Draw uses it as
            // the sprite origin so the bulb is centred on the light's DrawPosition.
            bulbCenter = new Vector2(lightBulbTex.Width / 2f, lightBulbTex.Height / 2f);

            // A single-pixel texture lets Draw build lines by drawing it once at each pixel
            // coordinate.
            lineTex = RuntimeTexture.CreateRectangle(graphicsDevice, 1, 1, Color.Yellow);

            LightLayer.BulbOrigin = bulbCenter;
            LightLayer.BulbBounds = new Rectangle(0, 0, lightBulbTex.Width, lightBulbTex.Height);
            lightAnchor = new LightAnchor();
        }
        /// <summary>
        /// The first light in list order whose bounding rectangle contains the point becomes the
        /// only selected light. NewLightSelected fires before the other lights are cleared, so a
        /// handler may still see the previous light flagged. On a miss, the selection is left
        /// unchanged and the index of the first selected light is returned, or -1 if none is
        /// selected.
        /// </summary>
        public int SelectLight(int x, int y)
        {
            for (int i = 0; i < lightList.Count; i++)
            {
                MapLight ml = lightList[i];
                if (ml.BoundingRectangle.Contains(x, y))
                {
                    ml.IsSelected = true;
                    if (NewLightSelected != null) NewLightSelected(this);
                    for (int k = 0; k < lightList.Count; k++)
                    {
                        if (k != i) lightList[k].IsSelected = false;
                    }
                    return i;
                }
            }
            // Found no bulb clicked, so return whichever one we already have selected.
            for (int i = 0; i < lightList.Count; i++)
            {
                if (lightList[i].IsSelected) return i;
            }
            return -1;
        }
        public void SelectLight(int index)
        {
            // An index outside 0..Count-1 is ignored and the current selection stays. This
            // overload raises no event, unlike the hit-testing one.
            if (index > lightList.Count - 1) return;
            if (index < 0) return;
            lightList[index].IsSelected = true;
            for (int i = 0; i < lightList.Count; i++)
            {
                if (i != index) lightList[i].IsSelected = false;
            }
        }
        public AxisType CheckForHandle(int x, int y)
        {
            // Handles are tested in X, Y, Z order, so where they overlap X wins. The anchor's
            // position is the one Draw last gave it, which is the last selected light drawn.
            if (lightAnchor.XHandle.Contains(x, y)) return AxisType.XAxis;
            else if (lightAnchor.YHandle.Contains(x, y)) return AxisType.YAxis;
            else if (lightAnchor.ZHandle.Contains(x, y)) return AxisType.ZAxis;
            else return AxisType.None;
        }
        public void AddLight(int x, int y)
        {
            // The new ID is one above the highest existing ID, or 0 for an empty list. For
            // example, IDs 0, 4 and 2 give 5. Gaps are not reused.
            int id = 0;
            foreach (MapLight mapLight in lightList)
                id = Math.Max(id, mapLight.Light.ID + 1);
            // The light is placed at z = 0 with opaque white colour, brightness 3, radius 0 and no
            // flicker.
            Vector3 position = new Vector3(x, y, 0);
            Vector4 color = new Vector4(1, 1, 1, 1);
            float brightness = 3;
            float radius = 0;
            bool attenuateCone = false;
            float flicker = 0;
            PointLight light = new PointLight(id, position, color, brightness, attenuateCone, radius, flicker);

            lightList.Add(new MapLight(light));
            if (LightsUpdated != null) LightsUpdated(this);
        }
        public void RemoveLight(int index)
        {
            // RemoveAt throws for an index out of range, and in that case LightsUpdated is not
            // raised.
            lightList.RemoveAt(index);
            if (LightsUpdated != null) LightsUpdated(this);
        }
        /// <summary>
        /// Replaces the layer's light list with map lights built from the given lights, then updates
        /// the mapLight objects that makeup the lightList.
        /// </summary>
        /// <param name="lights">A list of lights to be added</param>
        public void AddList(List<PointLight> lights)
        {
            lightList.Clear();
            foreach (PointLight light in lights)
            {
                lightList.Add(new MapLight(light));
            }
            // Runs Update once on each newly built MapLight after the whole list has been rebuilt.
            UpdateLights();
        }
        public void ClearLights()
        {
            lightList.Clear();
        }
        public void UpdateLights()
        {
            foreach (MapLight ml in lightList)
            {
                ml.Update();
            }
        }
        public void Replace(List<MapLight> lightList)
        {
            // The given items are copied into the existing list object, so references obtained
            // from LightList stay valid. No event is raised.
            this.lightList.Clear();
            this.lightList.AddRange(lightList);
        }
        public void Draw(SpriteBatch spriteBatch)
        {
            foreach (MapLight light in lightList)
            {
                if (light.IsSelected)
                {
                    // horizontal
                    for (int x = 0; x < mainForm.Map.WidthInPixels; x++)
                    {
                        // The guide lines use the light's Position, while the anchor and bulb use
                        // DrawPosition. Each line pixel is a separate draw call.
                        spriteBatch.Draw(lineTex, new Vector2(x, light.Light.Position.Y), Color.White);
                    }
                    // verticle
                    for (int x = 0; x < mainForm.Map.HeightInPixels; x++)
                    {
                        spriteBatch.Draw(lineTex, new Vector2(light.Light.Position.X, x), Color.White);
                    }
                    // angled
                    int hLength = mainForm.Map.WidthInPixels;
                    int vLength = mainForm.Map.HeightInPixels;
                    // The diagonal runs up and to the right (x + i, y - i) for the larger map
                    // dimension. A 640x480 map gives 640 pixels.
                    int angledLength = Math.Max(hLength, vLength);
                    
                    for (int i = 0; i < angledLength; i++)
                    {
                        spriteBatch.Draw(lineTex, new Vector2(light.Light.Position.X + i, light.Light.Position.Y - i), Color.White);
                    }

                    // The anchor is moved to each selected light before it is drawn, and that
                    // position is what CheckForHandle later tests against.
                    lightAnchor.Position = light.DrawPosition;
                    lightAnchor.Draw(spriteBatch);
                }
                // The bulb is drawn after its guide lines and anchor within the same light's pass.
                spriteBatch.Draw(lightBulbTex, light.DrawPosition, null, Color.White, 0f,
                    bulbCenter, 1.0f, SpriteEffects.None, 0f);
            }
        }
        public void DrawLabels(SpriteBatch spriteBatch, SpriteFont spriteFont)
        {
            foreach (MapLight light in lightList)
            {
                // The light's ID is written 10 pixels below its draw position.
                spriteBatch.DrawString(spriteFont, light.Light.ID.ToString(),
                    new Vector2(light.DrawPosition.X, light.DrawPosition.Y + 10), Color.White);
            }
        }
    }
}
