// Stand-in for XNA 3.1 (no registry serves it): the mouse read from Windows Forms, relative to the control whose
// handle is Mouse.WindowHandle, with the wheel turned over that control.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Microsoft.Xna.Framework.Input
{
    public enum ButtonState { Released, Pressed }

    public struct MouseState
    {
        /// <summary>
        /// The xButton1 and xButton2 arguments are dropped, and the struct has no XButton1 or
        /// XButton2 properties. XNA's MouseState keeps both.
        /// </summary>
        public MouseState(int x, int y, int scrollWheel, ButtonState leftButton, ButtonState middleButton, ButtonState rightButton, ButtonState xButton1, ButtonState xButton2)
        {
            X = x;
            Y = y;
            ScrollWheelValue = scrollWheel;
            LeftButton = leftButton;
            MiddleButton = middleButton;
            RightButton = rightButton;
        }

        public int X { get; }
        public int Y { get; }
        public int ScrollWheelValue { get; }
        public ButtonState LeftButton { get; }
        public ButtonState MiddleButton { get; }
        public ButtonState RightButton { get; }
    }

    public static class Mouse
    {
        static IntPtr windowHandle;
        static int scrollWheel;
        static readonly HashSet<Control> hooked = new HashSet<Control>();

        public static IntPtr WindowHandle
        {
            get { return windowHandle; }
            set
            {
                windowHandle = value;
                Control control = Control.FromHandle(value);
                if (control != null && hooked.Add(control))
                    control.MouseWheel += (sender, e) => { if (((Control)sender).Handle == windowHandle) scrollWheel += e.Delta; };
            }
        }

        public static MouseState GetState()
        {
            Control control = Control.FromHandle(windowHandle);
            System.Drawing.Point position = control != null ? control.PointToClient(Cursor.Position) : Cursor.Position;
            MouseButtons buttons = Control.MouseButtons;
            return new MouseState(position.X, position.Y, scrollWheel, State(buttons, MouseButtons.Left), State(buttons, MouseButtons.Middle),
                State(buttons, MouseButtons.Right), State(buttons, MouseButtons.XButton1), State(buttons, MouseButtons.XButton2));
        }

        static ButtonState State(MouseButtons buttons, MouseButtons button) => (buttons & button) != 0 ? ButtonState.Pressed : ButtonState.Released;
    }
}
