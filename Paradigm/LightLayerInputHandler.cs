/*
 * Turns per-frame mouse input into light edits in world space. A left press selects a light and
 * the handle axis under the cursor. Holding the left button drags that light along the chosen
 * axis. Releasing the right button adds a light at the cursor. The previous mouse state, selected
 * light index and selected axis carry over between calls, so Update must run once per frame with
 * the current mouse state for press and release edges to be detected.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using System;

using ParadigmEngine.TileEngine;

namespace Paradigm
{
    class LightLayerInputHandler
    {
        MainForm mainForm;
        LightLayer lightLayer;    

        public LightLayerInputHandler(MainForm mainForm, LightLayer lightLayer)
        {
            this.mainForm = mainForm;
            this.lightLayer = lightLayer;
        }

        /// <summary>
        /// Seeding from the current state at construction means a button already held at that
        /// moment is not read as a fresh press.
        /// </summary>
        MouseState prevMouseState = Mouse.GetState();

        bool isLeftClick = false;
        bool isRightClick = false;

        /// <summary>
        /// -1 means no light is selected. A selection stays in place until another light is hit
        /// (see the press branch).
        /// </summary>
        int selectedLightIndex = -1;
        AxisType selectedAxis = AxisType.None;

        public void Update(MouseState mouseState)
        {
            MouseHandler(mouseState);
        }

        void MouseHandler(MouseState mouseState)
        {
            isLeftClick = false;
            isRightClick = false;

            // Clamp the mouse out of the surrounding region offscreen
            int mouseX = (int)MathHelper.Clamp(mouseState.X, 0, mainForm.TileDisplayDimensions.X);
            // Clamping keeps the cursor inside the tile display, so positions outside it map to
            // the nearest edge.
            int mouseY = (int)MathHelper.Clamp(mouseState.Y, 0, mainForm.TileDisplayDimensions.Y);

            // Adjust for translation to get mouse coords of world space
            mouseX += (int)(-mainForm.TranslationVector().X * mainForm.MapScale);
            mouseY += (int)(-mainForm.TranslationVector().Y * mainForm.MapScale);
            mouseX = (int)(mouseX / mainForm.MapScale);
            // Screen to world conversion: with mouse X 100, translation X -50 and scale 2, this
            // gives 100 + 100 = 200, and 200 / 2 = 100 world units.
            mouseY = (int)(mouseY / mainForm.MapScale);

            // Check for left mouse click
            if (prevMouseState.LeftButton == ButtonState.Released && mouseState.LeftButton == ButtonState.Pressed)
            {
                int lightIndex = lightLayer.SelectLight(mouseX, mouseY);

                // Clicking empty space returns -1 and leaves the earlier selection unchanged.
                if (lightIndex != -1)
                    selectedLightIndex = lightIndex;

                if (selectedLightIndex != -1)
                {
                    // The handle test runs against whichever light is currently selected, and its
                    // result holds until the next left press.
                    selectedAxis = lightLayer.CheckForHandle(mouseX, mouseY);
                }
            }

            // Check for light dragging
            if (prevMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Pressed)
            {
                int changeX = mouseState.X - prevMouseState.X;
                // These deltas use raw screen pixels and are not divided by MapScale. At scale 2,
                // a 10-pixel drag moves the light 10 world units while the cursor covers only 5.
                int changeY = mouseState.Y - prevMouseState.Y;              

                Vector3 lightPosition = Vector3.Zero;
                // With AxisType.None, no position changes, but UpdateLights below still runs on
                // every held frame.
                switch (selectedAxis)
                {
                    case AxisType.XAxis:
                        lightPosition = lightLayer.LightList[selectedLightIndex].Light.Position;
                        lightPosition.X += changeX;
                        lightLayer.LightList[selectedLightIndex].Light.Position = lightPosition;
                        break;
                    case AxisType.YAxis:
                        lightPosition = lightLayer.LightList[selectedLightIndex].Light.Position;
                        lightPosition.Y += changeY;
                        lightLayer.LightList[selectedLightIndex].Light.Position = lightPosition;                        
                        break;
                    case AxisType.ZAxis:
                        lightPosition = lightLayer.LightList[selectedLightIndex].Light.Position;
                        // Depth follows horizontal drag and cannot go below 0. For example, Z 3
                        // with a drag of -5 becomes 0.
                        lightPosition.Z = Math.Max(0, lightPosition.Z + changeX);
                        lightLayer.LightList[selectedLightIndex].Light.Position = lightPosition;
                        break;
                }
                lightLayer.UpdateLights();
            }   

            // Check for left mouse release
            if (mouseState.LeftButton == ButtonState.Released && prevMouseState.LeftButton == ButtonState.Pressed)
            {
                // The click flags are reset at the top of each call, so each is true only for the
                // single frame of its release.
                isLeftClick = true;
            }

            // Check for right mouse click to add a light
            if (mouseState.RightButton == ButtonState.Released && prevMouseState.RightButton == ButtonState.Pressed)
            {
                // A light is added on right-button release, not press, at the world-space cursor
                // position.
                lightLayer.AddLight(mouseX, mouseY);
                isRightClick = true;
            }

            // Stored last so the next call compares against this frame's buttons and position.
            prevMouseState = mouseState;
        }
    }
}
