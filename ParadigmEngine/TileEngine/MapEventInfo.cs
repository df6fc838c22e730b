/*
 * Value type bundling an event name, the rectangle it covers and an id; all fields are public and
 * mutable.
 */
using Microsoft.Xna.Framework;

namespace ParadigmEngine.TileEngine {
	public struct MapEventInfo
	{
		public string eventName;
		
		public Rectangle boundingBox;
		
		public string id;
		
		public MapEventInfo(string eventName, Rectangle boundingBox, string id)
		{
			this.eventName = eventName;
			this.boundingBox = boundingBox;
			this.id = id;
		}
	}
}
