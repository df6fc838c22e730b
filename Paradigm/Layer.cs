/*
 * Abstract base for editor layers that hold the main form and graphics device, which each subclass
 * assigns itself.
 */
#region Using Statements
using Microsoft.Xna.Framework.Graphics;
#endregion

namespace Paradigm
{
    public abstract class Layer
    {
        protected MainForm mainForm;
        protected GraphicsDevice graphicsDevice;

        // Constructor
        protected Layer()
        {
        }
    }
}
