/*
 * Groups color, normal and depth textures; Width and Height read from ColorMap only, so they throw
 * NullReferenceException while ColorMap is null.
 */
using Microsoft.Xna.Framework.Graphics;

namespace ParadigmEngine.DeferredRenderer
{ 
    public class MaterialResource
    {
        public Texture2D ColorMap { get; set; }
        public Texture2D NormalMap { get; set; }
        public Texture2D DepthMap { get; set; }

        public int Width { get { return ColorMap.Width; } }
        public int Height { get { return ColorMap.Height; } }

        public MaterialResource()
        {
        }
    }
}
