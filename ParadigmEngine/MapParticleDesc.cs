/*
 * Plain mutable description of a kind of map particle: a name, a type string, minimum and maximum
 * trajectory vectors, and a size range vector.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ParadigmEngine
{
    public class MapParticleDesc
    {
        public string Name              {   get;    set;    }

        public string Type              {   get;    set;    }

        public Vector2 TrajectoryMin    {   get;    set;    }

        public Vector2 TrajectoryMax   {   get;    set;    }

        public Vector2 SizeRange        {   get;    set;    }
    }
}
