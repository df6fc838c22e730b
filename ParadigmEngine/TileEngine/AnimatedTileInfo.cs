/*
 * Plain placement record for one animated tile: its layer, an ID, the tile resource it uses, and
 * spawn positions as both tile and point vectors.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ParadigmEngine.TileEngine
{
    public class AnimatedTileInfo
    {
        public int Layer                {   get;    set;    }

        public int ID                   {   get;    set;    }

        public string TileResource      {   get;    set;    }

        public Vector2 SpawnTile        {   get;    set;    }

        public Vector2 SpawnPoint       {   get;    set;    }
    }
}
