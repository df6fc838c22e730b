/*
 * Tests the tile engine's Map and Tile. SampleMap builds a small map in code, and WriteMap
 * serializes it with the XNA IntermediateSerializer so that a ContentManager can load it back and
 * initialize it with textures. The other tests call Initialize without arguments and query
 * collision, hazard, terrain, tile and portal data, including coordinates outside the map. Layers
 * are kept as one comma-separated string per map row, three values wide here.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Intermediate;
using Microsoft.Xna.Framework.Graphics;
using ParadigmEngine.TileEngine;
using Xunit;

namespace Paradigm.Tests
{
    public class EngineTests
    {
        // A 3x2 map with one tile layer, as the editor's serializer writes it, and a 64x32 tileset.
        internal static Map SampleMap()
        {
            Map map = new Map();
            map.AssetType = "ParadigmEngine.TileEngine.Map";
            map.TileSet = "Tiles/sample";
            map.TilesetWidth = 64;
            map.TilesetHeight = 32;
            map.Tile_Size = 32;
            map.Width = 3;
            map.Height = 2;
            // Two row strings of three values each, matching Width 3 and Height 2.
            map.Layers.Add(new List<string> { "0,1,-1", "-1,0,1" });
            map.ForegroundLayers.Add(false);
            map.HazardLayer.AddRange(new[] { "-1,1,-1", "-1,-1,-1" });
            // Read with x along a row and y down the rows: (1,0) holds 0 and is expected to be
            // Impassable, and (2,1) holds 6 and is expected to be NPC.
            map.CollisionLayer.AddRange(new[] { "1,0,1", "2,1,6" });
            map.TerrainLayer.AddRange(new[] { "-1,-1,3", "-1,-1,-1" });
            // The expected bounds (31,0,1,64) follow the Left rule traced in
            // PortalEdgeDependsOnItsDirection: 0+32-1 gives x 31.
            map.PortalList.Add(new PortalInfo("a", "b", new Rectangle(0, 0, 32, 64), "p0", PortalDirection.Left, PortalDirection.Right));
            return map;
        }

        internal static void WriteMap(Map map, string file)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            using (XmlWriter writer = XmlWriter.Create(file, settings))
                IntermediateSerializer.Serialize(writer, map, null);
        }

        [Fact]
        public void GameLoadsMapThroughContentManagerAndQueriesIt()
        {
            // A new GUID folder per run keeps repeated or parallel runs from reading each other's
            // files.
            string root = Path.Combine(Path.GetTempPath(), "paradigm-engine-" + Guid.NewGuid());
            WriteMap(SampleMap(), Path.Combine(root, "Maps", "sample.xml"));
            Directory.CreateDirectory(Path.Combine(root, "Tiles"));
            // A blank PNG the same size as TilesetWidth and TilesetHeight, for Initialize to load
            // as the tileset.
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(64, 32))
                bitmap.Save(Path.Combine(root, "Tiles", "sample.png"), System.Drawing.Imaging.ImageFormat.Png);

            ContentManager content = new ContentManager(new System.ComponentModel.Design.ServiceContainer(), root);
            Map map = content.Load<Map>("Maps/sample");
            map.Initialize(content, new GraphicsDevice(800, 600));

            Assert.True(map.IsInitialized);
            // 3 by 2 tiles gives 6.
            Assert.Equal(6, map.Tiles.Count);
            Assert.Equal(64, map.TilesetTextures.NormalMap.Width);
            Assert.Equal(32, map.TilesetTextures.DepthMap.Height);
            Assert.Equal(TileCollision.Impassable, map.GetCollision(1, 0));
            Assert.Equal(TileCollision.NPC, map.GetCollision(2, 1));
            Assert.True(map.GetHazardCollision(1, 0));
            Assert.False(map.GetHazardCollision(0, 0));
            // Terrain row 0 is "-1,-1,3", so (2,0) reads 3.
            Assert.Equal(3, map.GetTerrainType(2, 0));
            // Tile (2,1) times the 32-pixel tile size gives (64,32).
            Assert.Equal(new Vector2(64, 32), map.GetTileLocation(2, 1));
            // The rectangle spans x 20 to 40 and covers the portal strip at x 31, so it hits
            // portal 0. The next one spans x 0 to 10, misses, and gives -1.
            Assert.Equal(0, map.GetPortalCollision(new Rectangle(20, 10, 20, 5)));
            Assert.Equal(-1, map.GetPortalCollision(new Rectangle(0, 10, 10, 5)));
            Assert.Equal(new Rectangle(31, 0, 1, 64), map.GetPortalBounds(0));
        }

        [Fact]
        public void QueriesOutsideTheMapAnswerEmpty()
        {
            Map map = SampleMap();
            // Initialize without content or a device is enough for the queries below.
            map.Initialize();

            // Coordinates outside the map answer Passable, false, -1 or null instead of throwing,
            // and a portal index outside the one-entry list gives Rectangle.Empty.
            Assert.Equal(TileCollision.Passable, map.GetCollision(-1, 0));
            Assert.Equal(TileCollision.Passable, map.GetCollision(0, 2));
            Assert.False(map.GetHazardCollision(3, 0));
            Assert.Equal(-1, map.GetTerrainType(0, -1));
            Assert.Null(map.GetTile(0, 5));
            Assert.Equal(Rectangle.Empty, map.GetPortalBounds(1));
            Assert.Equal(Rectangle.Empty, map.GetPortalBounds(-1));
        }

        /// <summary>
        /// The bounds are a one-pixel strip at an edge of the portal rectangle (10,20,32,30). Left
        /// takes x 10+32-1 = 41, Right takes x 10+1 = 11, Top takes y 20+30-1 = 49, and Bottom
        /// takes y 20+1 = 21. Each strip must also count as colliding with portal 0.
        /// </summary>
        [Theory]
        [InlineData(PortalDirection.Left, 41, 20, 1, 30)]
        [InlineData(PortalDirection.Right, 11, 20, 1, 30)]
        [InlineData(PortalDirection.Top, 10, 49, 32, 1)]
        [InlineData(PortalDirection.Bottom, 10, 21, 32, 1)]
        public void PortalEdgeDependsOnItsDirection(PortalDirection direction, int x, int y, int width, int height)
        {
            Map map = new Map();
            map.PortalList.Add(new PortalInfo("a", "b", new Rectangle(10, 20, 32, 30), "p", direction, direction));

            Rectangle edge = new Rectangle(x, y, width, height);
            Assert.Equal(edge, map.GetPortalBounds(0));
            Assert.Equal(0, map.GetPortalCollision(edge));
        }

        [Fact]
        public void TileKeepsTheLastThreeLayersForHazardCollisionAndTerrain()
        {
            Map map = SampleMap();
            map.Initialize();

            // Index 4 on a 3-wide map is column 1, row 1, so the location is (32,32). The last
            // three of the five values are the hazard, collision and terrain values (1, 4 and 2),
            // which leaves two tile layers. Tile 1 in the 64-wide tileset is at column 1, giving
            // the source rectangle (32,0,32,32).
            Tile tile = new Tile(4, new List<int> { 1, 0, 1, 4, 2 }, map);

            Assert.Equal(2, tile.SourceRectangles.Count);
            Assert.Equal(new Rectangle(32, 0, 32, 32), tile.SourceRectangles[0]);
            Assert.True(tile.IsHazard);
            Assert.Equal(TileCollision.SlopeUp, tile.CollisionType);
            Assert.Equal(2, tile.TerrainIndex);
            Assert.Equal(new Vector2(32, 32), tile.Location);
        }
    }
}
