using Microsoft.Xna.Framework.Graphics;

namespace ParadigmEngine
{
    public static class RenderHelper
    {
        /// <summary>
        /// Creates a depth stencil buffer matching the given render target and the device's depth format.
        /// </summary>
        public static DepthStencilBuffer CreateDepthStencil(RenderTarget2D target)
        {
            // The format comes from the device's current depth buffer, so that buffer must exist
            // when this runs.
            return new DepthStencilBuffer(target.GraphicsDevice, target.Width, target.Height,
                target.GraphicsDevice.DepthStencilBuffer.Format, target.MultiSampleType, target.MultiSampleQuality);
        }
    }
}
