/*
 * Value type describing a link between two rooms: the room names, a bounding rectangle, an id, and
 * the directions for entering and leaving. Fields are public and mutable, and because it is a
 * struct, each assignment copies them.
 */
using Microsoft.Xna.Framework;

namespace ParadigmEngine.TileEngine
{
    public struct PortalInfo
    {
        public string fromRoom;
        public string toRoom;
        public Rectangle boundingBox;
        public string id;
        public PortalDirection inDirection;
        public PortalDirection outDirection;

        public PortalInfo(string fromRoom, string toRoom, Rectangle boundingBox,
                            string id, PortalDirection inDirection, PortalDirection outDirection)
        {
            this.fromRoom = fromRoom;
            this.toRoom = toRoom;
            this.boundingBox = boundingBox;
            this.id = id;
            this.inDirection = inDirection;
            this.outDirection = outDirection;
        }
    }

}
