/*
 * Holds default map settings (asset type, background colour, tile size and tile dimensions) as
 * settable properties. They are filled one by one after the empty constructor, or all at once
 * through the full constructor.
 */
using Microsoft.Xna.Framework.Graphics;
namespace Paradigm
{
    public class DefaultSettings
    {
        public string MapAssetType { get; set; }
        public Color MapBgColor { get; set; }
        public int MapTileSize { get; set; }
        public int MapTileWidth { get; set; }
        public int MapTileHeight { get; set; }

        public DefaultSettings()
        {
        }

        public DefaultSettings(string mapAssetType, Color mapBgColor, int mapTileSize, int mapTileWidth, int mapTileHeight)
        {
            MapAssetType = mapAssetType;
            MapBgColor = mapBgColor;
            MapTileSize = mapTileSize;
            MapTileWidth = mapTileWidth;
            MapTileHeight = mapTileHeight;
        }
    }
}
