/*
 * Data-only holder with no logic; every property is a plain auto-property that callers set.
 */
using Microsoft.Xna.Framework;

namespace ParadigmEngine.TileEngine
{
    public class ParticleEmitterInfo
    {
        public string EmitterResource { get; set; }
        public Vector2 SpawnTile { get; set; }
        public Vector2 SpawnPoint { get; set; }
        public bool IsForeground { get; set; }
    }
}
