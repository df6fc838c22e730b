/*
 * Plain terrain record holding an ID, a name and an editor display color as public fields.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ParadigmEngine.TileEngine
{
    public class TerrainInfo
    {
        public int              ID;

        public string           Name;

        public Color            EditorColor;

        public TerrainInfo()
        {
        }
    }
}
