using System;
using Microsoft.Xna.Framework;

namespace ParadigmEngine.TileEngine
{
    /// <summary>
    /// Portals are the way in which maps can connect to each other
    /// </summary>
    public enum PortalDirection
    {
        /// <summary>
        /// The direction selects which one-pixel edge strip of a portal box Map.GetPortalCollision
        /// tests.
        /// </summary>
        Left,
        Right,
        Top,
        Bottom
    }

    /// <summary>
    /// Tile casts the collision layer's numbers straight to this enum, so these values are stored
    /// in map data and must not be renumbered. Impassable is 0, so default(TileCollision) is
    /// Impassable.
    /// </summary>
    public enum TileCollision
    {
        // A passable tile is one which does not hinder motion in anyway
        Passable = 1,

        // An impassable tile is one which does not allow an entity to pass
        Impassable = 0,

        // An platform tile is one which an entity can jump through,
        Platform = 2,

        // An slope tiles are a slopes which an entity can walk up
        SlopeDown = 3,

        SlopeUp = 4,

        // An abnormal one which an entity can do a specific action when collides with this tile
        Abnormal = 5,

        // An NPC one which an NPC cannot go through
        NPC = 6
    }

    public enum MapDraw
    {
        /// <summary>
        /// The upper-case names are aliases with the same values, so a check for Normal also
        /// matches BACKGROUND.
        /// </summary>
        Normal,
        Foreground,
        BACKGROUND = Normal,
        FOREGROUND = Foreground
    }

    public enum MapTexture
    {
        /// <summary>
        /// The upper-case names are aliases of the first three; NORMAL equals Normals.
        /// </summary>
        Color,
        Normals,
        Depth,
        COLOR = Color,
        NORMAL = Normals,
        DEPTH = Depth
    }
}

namespace ParadigmEngine
{
    public enum DrawableEntityType
    {
        /// <summary>
        /// Entity is an alias with the same value as Object.
        /// </summary>
        Object,
        Particle,
        Entity = Object
    }
}
