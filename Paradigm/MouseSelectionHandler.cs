/*
 * Tracks a left-drag selection rectangle in world coordinates, flags left and right clicks, and
 * draws the rectangle's outline as a dotted line. Update must run once per frame, because presses
 * and releases are found by comparing against the previous frame's state. The rectangle is
 * normalised so its width and height are never negative, whatever the drag direction. It survives
 * the release frame and is cleared on the next frame in which the left button is still up, so
 * readers can see the finished rectangle for exactly one Update after release.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ParadigmCommon;
using Microsoft.Xna.Framework.Input;


namespace Paradigm
{
    public class MouseSelectionHandler
    {
        MainForm mainForm;

        Texture2D nullTex;
        /// <summary>
        /// Distance in pixels between consecutive outline dots.
        /// </summary>
        int spacing = 5;

        /// <summary>
        /// After Update this returns the state that was just passed in, because it is stored as the
        /// previous state at the end of MouseHandler.
        /// </summary>
        public MouseState MouseState { get { return prevMouseState; } }
        Vector2 mouseRecOrigin = Vector2.Zero;
        MouseState prevMouseState = Mouse.GetState();
        Rectangle mouseRec = Rectangle.Empty;
        public Rectangle MouseRec { get { return mouseRec; } }
        bool isLeftClick = false;
        public bool LeftClick { get { return isLeftClick; } }
        bool isRightClick = false;
        public bool RightClick { get { return isRightClick; } }
                
        public MouseSelectionHandler(MainForm MainForm, GraphicsDevice graphicsDevice)
        {
            mainForm = MainForm;
            // The 2x2 texture is scaled down into the 1x1 destination rectangles that Draw uses
            // for dots.
            nullTex = RuntimeTexture.CreateRectangle(graphicsDevice, 2, 2, Color.WhiteSmoke);
        }

        public void Update(MouseState mouseState)
        {
            MouseHandler(mouseState);
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // Draw mouse axis' selection stuffo
            Rectangle selBoxRec = new Rectangle(mouseRec.X, mouseRec.Y, 1, 1);
            Color selBoxColor = Color.WhiteSmoke;
            if (mouseRec.Width > 0)
            {
                // Draws Width / spacing + 1 dots. For a width of 23 that is 5 dots at offsets 0,
                // 5, 10, 15 and 20, so the last dot can fall short of the right edge.
                for (int x = (mouseRec.Width / spacing), i = 0; i <= x; ++i)
                {
                    spriteBatch.Draw(nullTex, selBoxRec,
                                     new Rectangle(0, 0, nullTex.Width, nullTex.Height), selBoxColor);

                    if (mouseRec.Height > 0)
                    {
                        // Puts the matching bottom-edge dot at the same X, then restores Y for the
                        // next top-edge dot.
                        selBoxRec.Y += mouseRec.Height;
                        spriteBatch.Draw(nullTex, selBoxRec,
                                     new Rectangle(0, 0, nullTex.Width, nullTex.Height), selBoxColor);
                        selBoxRec.Y -= mouseRec.Height;
                    }

                    selBoxRec.X += spacing;
                }
            }

            if (mouseRec.Height > 0)
            {
                // X is reset because the horizontal loop advanced it. Y is already mouseRec.Y
                // because it was restored after each bottom dot.
                selBoxRec.X = mouseRec.X;
                for (int y = (mouseRec.Height / spacing), i = 0; i <= y; ++i)
                {
                    spriteBatch.Draw(nullTex, selBoxRec,
                                     new Rectangle(0, 0, nullTex.Width, nullTex.Height), selBoxColor);

                    if (mouseRec.Width > 0)
                    {
                        // Puts the matching right-edge dot, then returns to the left edge.
                        selBoxRec.X += mouseRec.Width;
                        spriteBatch.Draw(nullTex, selBoxRec,
                                         new Rectangle(0, 0, nullTex.Width, nullTex.Height), selBoxColor);
                        selBoxRec.X -= mouseRec.Width;
                    }

                    selBoxRec.Y += spacing;
                }
            }
        }

        void MouseHandler(MouseState mouseState)
        {
            isLeftClick = false;
            isRightClick = false;

            // Clamp the mouse out of the surrounding region offscreen
            int mouseX = (int)MathHelper.Clamp(mouseState.X, 0, mainForm.TileDisplayDimensions.X);
            // Converts to world space in the same way as the light handler: clamp to the display,
            // add back the scaled translation, then divide by MapScale.
            int mouseY = (int)MathHelper.Clamp(mouseState.Y, 0, mainForm.TileDisplayDimensions.Y);

            // Adjust for translation to get mouse coords of world space
            mouseX += (int)(-mainForm.TranslationVector().X * mainForm.MapScale);
            mouseY += (int)(-mainForm.TranslationVector().Y * mainForm.MapScale);
            mouseX = (int)(mouseX / mainForm.MapScale);
            mouseY = (int)(mouseY / mainForm.MapScale);

            // Begin selection
            if (prevMouseState.LeftButton == ButtonState.Released && mouseState.LeftButton == ButtonState.Pressed)
            {
                // A fresh press starts a zero-size rectangle and records the fixed corner that the
                // drag grows from.
                mouseRec = new Rectangle(mouseX, mouseY, 0, 0);
                mouseRecOrigin = new Vector2(mouseX, mouseY);
            }

            if (prevMouseState.LeftButton == ButtonState.Pressed && mouseState.LeftButton == ButtonState.Pressed)
            {                
                // mouse goes down and right                
                if (mouseX > mouseRecOrigin.X)
                {
                    mouseRec.X = (int)mouseRecOrigin.X;
                    mouseRec.Width = mouseX - mouseRec.X;
                }
                // mouse goes up and left    
                else
                {
                    mouseRec.Width = (int)mouseRecOrigin.X - mouseX;
                    mouseRec.X = mouseX;
                }

                if (mouseY > mouseRecOrigin.Y)
                {
                    mouseRec.Y = (int)mouseRecOrigin.Y;
                    mouseRec.Height = mouseY - mouseRec.Y;
                }
                else
                {
                    mouseRec.Height = (int)mouseRecOrigin.Y - mouseY;
                    mouseRec.Y = mouseY;
                }
            }

            // Check for left mouse click
            if (mouseState.LeftButton == ButtonState.Released &&
                prevMouseState.LeftButton == ButtonState.Pressed && mouseRec.Width == 0 && mouseRec.Height == 0)
            {
                isLeftClick = true;
            }

            // Check for right mouse click
            if (mouseState.RightButton == ButtonState.Released && prevMouseState.RightButton == ButtonState.Pressed)
                isRightClick = true;

            // Clear selection
            if (mouseRec != Rectangle.Empty && mouseState.LeftButton == ButtonState.Released &&
                prevMouseState.LeftButton == ButtonState.Released)
                mouseRec = Rectangle.Empty;

            prevMouseState = mouseState;
        }
    }
}
