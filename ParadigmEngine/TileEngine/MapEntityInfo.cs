/*
 * Plain placement record for one map entity: its ID, the resource it uses, and spawn tile and
 * spawn point vectors.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ParadigmEngine.TileEngine
{
    public class MapEntityInfo
    {
        public string ID            {   get;    set;    }

        public string EntityResource {   get;    set;    }
        
        public Vector2 SpawnTile    {   get;    set;    }

        public Vector2 SpawnPoint   {   get;    set;    }
    }
}
