/*
 * Value type pairing an effect name with a rectangular region and an id. Because it is a struct,
 * each assignment copies all three fields.
 */
using Microsoft.Xna.Framework;

namespace ParadigmEngine.TileEngine
{
    public struct ShaderRegionInfo
    {
        public string effectName;
        public Rectangle boundingBox;
        public string id;
        
        public ShaderRegionInfo(string effectName, Rectangle boundingBox, string id)
        {
            this.effectName = effectName;
            this.boundingBox = boundingBox;
            this.id = id;
        }
    }
}
