/*
 * Plain data describing a kind of animated tile: its name, a texture name with checksum, a frame
 * count and a per-frame time. Tile.UpdateAnimatedTiles matches descriptions to tiles by Name.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ParadigmEngine.TileEngine
{
    public class AnimatedTileDesc
    {
        public string Name                          {   get;    set;    }

        public string Texture                       {   get;    set;    }

        public string TextureChecksum               {   get;    set;    }

        public int Frames                           {   get;    set;    }

        public float FrameTime                      {   get;    set;    }
    }
}
