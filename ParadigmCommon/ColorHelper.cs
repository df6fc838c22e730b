/*
 * Converts colours between the XNA and System.Drawing forms for the WinForms parts of the editor.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
#endregion

namespace ParadigmCommon
{
    public static class ColorHelper
    {
        public static System.Drawing.Color XnaToDrawing(Color color)
        {
            // FromArgb takes alpha first.
            return System.Drawing.Color.FromArgb(color.A, color.R, color.G, color.B);
        }

        public static System.Drawing.Color Vec4ToDrawing(Vector4 color)
        {
            // The Vector4 holds 0 to 1 components, the reverse of DrawingToVec4.
            return XnaToDrawing(new Color(color));
        }

        public static Vector4 DrawingToVec4(System.Drawing.Color color)
        {
            // Scales 0-255 to 0-1, so 255 becomes 1.0 and 128 about 0.502.
            return new Vector4(color.R / 255f, color.G / 255f, color.B / 255f, color.A / 255f);
        }
    }
}
