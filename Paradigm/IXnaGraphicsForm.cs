/*
 * Requires implementers to expose an XNA GraphicsDevice through one read-only property.
 */
using Microsoft.Xna.Framework.Graphics;

namespace Paradigm
{
    public interface IXnaGraphicsForm
    {
        GraphicsDevice GraphicsDevice { get; }
    }
}
