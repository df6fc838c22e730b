/*
 * Plain mutable description of a kind of placeable map entity: identity strings, an editor display
 * color, sprite texture details, and an animation frame count and frame time. It has no behavior,
 * and every property starts at its type's default.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ParadigmEngine
{
    public class MapEntityDesc
    {
        public string Name                      {   get;    set;    }

        public string ID                        {   get;    set;    }

        public string Type                      {   get;    set;    }

        public Color EditorColor                {   get;    set;    }

        public string SpriteTexture             {   get;    set;    }
        public string SpriteChecksum            {   get;    set;    }


        public bool HasTexture                  {   get;    set;    }

        public int Frames                       {   get;    set;    }

        public float FrameTime                  {   get;    set;    }
    }
}
