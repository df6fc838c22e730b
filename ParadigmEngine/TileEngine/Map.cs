/*
 * Holds a tile map's serialized description (layer strings, object lists and lighting) and turns
 * it into a flat list of Tile objects. Initialize loads the tileset's color texture, tries the
 * matching normal and depth textures and generates flat ones when loading fails, then computes the
 * tileset's tile counts, builds one Tile per cell and attaches animated tiles. Tiles are stored
 * row by row, so cell (x, y) sits at index y * Width + x, and every lookup method depends on that
 * layout. Update and Draw forward to each tile in index order. Tile lookups index an empty list
 * until one of the Initialize overloads has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

using ParadigmEngine.DeferredRenderer;

using System.Xml.Serialization;
using System.IO;

namespace ParadigmEngine.TileEngine
{
    public class Map
    {
        /// <summary>
        /// Used by the editor
        /// </summary>
        public string AssetType { get; set; }

        /// <summary>
        /// Used by the editor
        /// </summary>
        public string ID { get; set; }

        public Color BgColor { get; set; }

        #region map initialize variables

        /// <summary>
        /// Set to true at the end of either Initialize overload; nothing in this class sets it back
        /// to false.
        /// </summary>
        private bool isInitialized = false;

        // File that contains texture info
        public string TileSet { get; set; }
        /// <summary>
        /// Divided by Tile_Size in FindTilesetDimensions, so it must be in the same units as
        /// Tile_Size; for example 256 / 32 gives 8 columns.
        /// </summary>
        public int TilesetWidth { get; set; }
        public int TilesetHeight { get; set; }
        /// <summary>
        /// Edge length of one square tile and the divisor in FindTilesetDimensions, so a value of
        /// zero makes Initialize throw DivideByZeroException.
        /// </summary>
        public int Tile_Size { get; set; } 

        // Set this using xml editor or file dialog
        public int Width { get; set; }
        /// <summary>
        /// Width and Height count tiles, not pixels; CreateTiles builds Width * Height tiles and
        /// reads that many values from every layer.
        /// </summary>
        public int Height { get; set; }

        // Lighting related variables
        public LightParams LightParams { get; set; }
        public List<PointLight> LightList { get; set; }

        /// <summary>
        /// Each entry's ID is used directly as an index into the tile list when the animated tiles
        /// are attached.
        /// </summary>
        public List<AnimatedTileInfo> AnimatedTileList {get;set;}

        public List<MapEntityInfo> SpawnList { get; set; }
        public List<ParticleEmitterInfo> ParticleEmitterList { get; set; }
        /// <summary>
        /// Read in index order by the portal methods below, which return positions in this list.
        /// </summary>
        public List<PortalInfo> PortalList { get; set; }
        public List<ShaderRegionInfo> ShaderRegionList { get; set; }
        public List<TerrainInfo> TerrainList { get; set; }
        public List<MapEventInfo> EventList { get; set; }

        /// <summary>
        /// Each inner list is one drawing layer given as rows of comma-separated tile indices;
        /// CreateTiles flattens it and hands value i of every layer to tile i.
        /// </summary>
        public List<List<string>> Layers
        {
            get { return layers; }
            set { layers = value; }
        }
       
        public List<bool> ForegroundLayers
        {
            get { return foregroundLayers; }
            set { foregroundLayers = value; }
        }

        /// <summary>
        /// Parsed like a drawing layer; each tile receives its hazard value right after its
        /// drawing-layer values.
        /// </summary>
        public List<string> HazardLayer
        {
            get { return hazardLayer; }
            set { hazardLayer = value; }
        }

        /// <summary>
        /// Parsed like the other layers; each tile receives its collision value second to last in
        /// its value list.
        /// </summary>
        public List<string> CollisionLayer
        {
            get { return collisionLayer; }
            set { collisionLayer = value; }
        }

        /// <summary>
        /// Parsed like the other layers; each tile receives its terrain value last in its value
        /// list.
        /// </summary>
        public List<string> TerrainLayer
        {
            get { return terrainLayer; }
            set { terrainLayer = value; }
        }
        
        #endregion

        private List<List<string>> layers = new List<List<string>>();
        private List<bool> foregroundLayers = new List<bool>();

        private List<string> hazardLayer = new List<string>();
        private List<string> collisionLayer = new List<string>();
        private List<string> terrainLayer = new List<string>();

        /// <summary>
        /// Row-major: index y * Width + x holds cell (x, y).
        /// </summary>
        private List<Tile> tileData = new List<Tile>(); // Holds each individual tile in the map

        #region map set functions

        /// <summary>
        /// Holds the color, normal and depth textures; Initialize fills all three, and the
        /// Set*Texture methods replace them one at a time.
        /// </summary>
        private MaterialResource tilesetTextures = new MaterialResource();
        [ContentSerializerIgnore]
        public MaterialResource TilesetTextures
        {
            get { return tilesetTextures; }
        }

        [XmlIgnore]
        [ContentSerializerIgnore]
        public List<Tile> Tiles 
        {
            get { return tileData; }
        }

        /// <summary>
        /// Derived by FindTilesetDimensions and excluded from XML and content serialization, so it
        /// is recomputed after loading.
        /// </summary>
        [XmlIgnore]
        [ContentSerializerIgnore]
        public int TilesetXCount { get; set; }

        [ContentSerializerIgnore]
        [XmlIgnore]
        public int TilesetYCount { get; set; }

        [ContentSerializerIgnore]
        [XmlIgnore]
        public bool IsInitialized
        {
            get { return isInitialized; }
        }

        /// <summary>
        /// For example, 40 tiles wide with 32-pixel tiles gives 1280.
        /// </summary>
        [ContentSerializerIgnore]
        public int WidthInPixels
        {
            get { return Width * Tile_Size; }
        }

        [ContentSerializerIgnore]
        public int HeightInPixels
        {
            get { return Height * Tile_Size; }
        }

        //Load the textures, etc from xml into the map.
        public void Initialize(ContentManager content, GraphicsDevice graphicsDevice)
        {
            // Load tile textures and store them in the MapData container
            Texture2D tileColor = content.Load<Texture2D>(TileSet);
            tilesetTextures.ColorMap = tileColor;
            Texture2D tileNormal = null;
            // Any exception from loading TileSet + "_Normal" is caught and replaced by a generated
            // texture the size of the color map; finally stores whichever texture resulted.
            try
            {
                tileNormal = content.Load<Texture2D>(TileSet + "_Normal");
            }
            catch (Exception e)
            {
                // Create a flat normal map texture
                tileNormal = new Texture2D(graphicsDevice, tileColor.Width, tileColor.Height, 1, TextureUsage.None, SurfaceFormat.Color);
                // One Color per texel; a 256 x 128 color map gives 32768 entries, all filled with
                // transparent black (0, 0, 0, 0).
                Color[] data = new Color[tileColor.Width * tileColor.Height];
                Color emptyData = new Color(0, 0, 0, 0);
                for (int i = 0; i < data.Length; i++)
                    data[i] = emptyData;
                tileNormal.SetData<Color>(data);
            }
            finally
            {
                tilesetTextures.NormalMap = tileNormal;
            }
            
            Texture2D tileDepth = null;
            // Same fallback as the normal map, but the generated depth texture is filled with
            // opaque black (0, 0, 0, 255).
            try
            {
                tileDepth = content.Load<Texture2D>(TileSet + "_Depth");
            }
            catch (Exception e)
            {
                // Create a flat height map texture
                tileDepth = new Texture2D(graphicsDevice, tileColor.Width, tileColor.Height, 1, TextureUsage.None, SurfaceFormat.Color);
                Color[] data = new Color[tileColor.Width * tileColor.Height];
                Color emptyData = new Color(0, 0, 0, 255);
                for (int i = 0; i < data.Length; i++)
                    data[i] = emptyData;
                tileDepth.SetData<Color>(data);
            }
            finally
            {
                tilesetTextures.DepthMap = tileDepth;
            }

            // Order matters: CreateTiles needs the tileset counts, and LoadAnimatedTiles indexes
            // into the tiles CreateTiles just added.
            FindTilesetDimensions();
            CreateTiles();
            LoadAnimatedTiles(content);

            isInitialized = true;            
        }

        /// <summary>
        /// Builds the tiles without loading any textures or animated tiles; textures can then be
        /// supplied through the Set*Texture methods. Each call appends another Width * Height tiles
        /// to the list.
        /// </summary>
        public void Initialize()
        {
            FindTilesetDimensions();
            CreateTiles();

            isInitialized = true;
        }

        public void SetColorTexture(Texture2D texture)
        {
            tilesetTextures.ColorMap = texture;
        }

        public void SetNormalTexture(Texture2D texture)
        {
            tilesetTextures.NormalMap = texture;
        }

        public void SetDepthTexture(Texture2D texture)
        {
            tilesetTextures.DepthMap = texture;
        }

        #endregion

        #region constructor

        /// <summary>
        /// Gives every object list and LightParams a fresh empty instance, so a map whose data
        /// lists none of these still has non-null collections; the layer lists are created at their
        /// field declarations.
        /// </summary>
        public Map() 
        {
            AnimatedTileList = new List<AnimatedTileInfo>();

            SpawnList = new List<MapEntityInfo>();
            ParticleEmitterList = new List<ParticleEmitterInfo>();
            PortalList = new List<PortalInfo>();
            ShaderRegionList = new List<ShaderRegionInfo>();
            TerrainList = new List<TerrainInfo>();
            EventList = new List<MapEventInfo>();

            LightParams = new LightParams();
            LightList = new List<PointLight>();
        }

        #endregion

        #region map functions

        public void Update(GameTime gameTime)
        {
            foreach (Tile tile in tileData)
            {
                tile.Update( gameTime);
            }
        }

        // Draw the map to the screen
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch, MapDraw mapDraw, MapTexture mapTexture)
        {
            // mapDraw and mapTexture are passed through unchanged to every tile, including tiles
            // off screen.
            foreach (Tile tile in tileData)
            {
                tile.Draw(gameTime, spriteBatch, mapDraw, mapTexture);
            }
        }

        // Draw the map to the screen, with a special hightlight on a certain layer
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch, 
            MapDraw mapDraw, MapTexture mapTexture, bool foregroundHighlight, int currentLayer)
        {
            // Same pass as the other Draw overload, with the highlight flag and layer index
            // forwarded to each tile.
            foreach (Tile tile in tileData)
            {
                tile.Draw(gameTime, spriteBatch, mapDraw, mapTexture, foregroundHighlight, currentLayer);
            }
        }

        // Returns the collision type of a location
        public TileCollision GetCollision(int x, int y)
        {
            // The entity could be outside the bounds, so you need to check for that
            if (x < 0 || x >= Width)
                return TileCollision.Passable;
            // Give the player a bigger chance of falling to there death
            if (y < 0 || y >= Height)
                return TileCollision.Passable;

            // Get the collision type from the tile in the specified location
            int tileIndex = y * Width + x;
            // Row-major lookup; with Width 40, cell (3, 2) is index 2 * 40 + 3 = 83. Any cell off
            // the map reads as Passable.
            return tileData[tileIndex].CollisionType;
        }

        // Returns whether a location is a hazard
        public bool GetHazardCollision(int x, int y)
        {
            // The entity could be outside the bounds, so you need to check for that
            if (x < 0 || x >= Width)
                return false;
            // Give the player a bigger chance of falling to there death
            if (y < 0 || y >= Height)
                return false;

            // Get the hazard flag from the tile in the specified location
            int tileIndex = y * Width + x;
            // Cells off the map are never hazards.
            return tileData[tileIndex].IsHazard;
        }

        // Returns the terrain type of a location, -1 if out of bounds
        public int GetTerrainType(int x, int y)
        {
            // The entity could be outside the bounds, so you need to check for that
            if (x < 0 || x >= Width)
                return -1;
            // Give the player a bigger chance of falling to there death
            if (y < 0 || y >= Height)
                return -1;

            // Get the terrain index from the tile in the specified location
            int tileIndex = y * Width + x;
            // Returns -1 for cells off the map; otherwise it returns whatever terrain value the
            // tile was built with.
            return tileData[tileIndex].TerrainIndex;
        }

        // Return an index for the portal that the player is ''''touching''''. If an index is not found, return -1.
        public int GetPortalCollision(Rectangle boundingBox)
        {
            // Portals are tested in list order and the first hit wins, so when portals overlap the
            // lowest index is returned. Each portal is reduced to a one-pixel strip along one edge
            // of its box, chosen by inDirection.
            for (int i = 0; i < PortalList.Count; i++)
            {
                Rectangle portalRectangle = new Rectangle();
                PortalInfo portal = PortalList[i];

                // A direction outside these four cases matches nothing, and that portal is
                // skipped.
                switch (portal.inDirection)
                {
                    case PortalDirection.Left:
                        // Rightmost pixel column: for X 100 and Width 32 the strip is at X 131.
                        portalRectangle.X = portal.boundingBox.X + portal.boundingBox.Width - 1;
                        portalRectangle.Y = portal.boundingBox.Y;
                        portalRectangle.Width = 1;
                        portalRectangle.Height = portal.boundingBox.Height;

                        if (boundingBox.Intersects(portalRectangle))
                            return i;
                        break;
                    case PortalDirection.Right:
                        // Second pixel column from the left: for X 100 the strip is at X 101.
                        portalRectangle.X = portal.boundingBox.X + 1;
                        portalRectangle.Y = portal.boundingBox.Y;
                        portalRectangle.Width = 1;
                        portalRectangle.Height = portal.boundingBox.Height;

                        if (boundingBox.Intersects(portalRectangle))
                            return i;
                        break;
                    case PortalDirection.Bottom:
                        portalRectangle.X = portal.boundingBox.X ;
                        // Second pixel row from the top: for Y 200 the strip is at Y 201.
                        portalRectangle.Y = portal.boundingBox.Y + 1;
                        portalRectangle.Width =  portal.boundingBox.Width;
                        portalRectangle.Height = 1;

                        if (boundingBox.Intersects(portalRectangle))
                            return i;
                        break;
                    case PortalDirection.Top:
                        portalRectangle.X = portal.boundingBox.X;
                        // Bottom pixel row: for Y 200 and Height 16 the strip is at Y 215.
                        portalRectangle.Y = portal.boundingBox.Y + portal.boundingBox.Height - 1;
                        portalRectangle.Width = portal.boundingBox.Width;
                        portalRectangle.Height = 1;

                        if (boundingBox.Intersects(portalRectangle))
                            return i;
                        break;
                }

            }

            // No portal strip intersects the given box.
            return -1;
        }

        /// <summary>
        /// Builds the same strips as GetPortalCollision, so the two switch statements must change
        /// together; an index outside the list gives Rectangle.Empty.
        /// </summary>
        public Rectangle GetPortalBounds(int portalIndex)
        {
            if (portalIndex < 0 || portalIndex >= PortalList.Count)
                return Rectangle.Empty;

            Rectangle portalRectangle = new Rectangle();
            PortalInfo portal = PortalList[portalIndex];

            switch (portal.inDirection)
            {
                case PortalDirection.Left:
                    portalRectangle.X = portal.boundingBox.X + portal.boundingBox.Width - 1;
                    portalRectangle.Y = portal.boundingBox.Y;
                    portalRectangle.Width = 1;
                    portalRectangle.Height = portal.boundingBox.Height;
                    return portalRectangle;
                case PortalDirection.Right:
                    portalRectangle.X = portal.boundingBox.X + 1;
                    portalRectangle.Y = portal.boundingBox.Y;
                    portalRectangle.Width = 1;
                    portalRectangle.Height = portal.boundingBox.Height;
                    return portalRectangle;
                case PortalDirection.Bottom:
                    portalRectangle.X = portal.boundingBox.X;
                    portalRectangle.Y = portal.boundingBox.Y + 1;
                    portalRectangle.Width = portal.boundingBox.Width;
                    portalRectangle.Height = 1;
                    return portalRectangle;
                case PortalDirection.Top:
                    portalRectangle.X = portal.boundingBox.X;
                    portalRectangle.Y = portal.boundingBox.Y + portal.boundingBox.Height - 1;
                    portalRectangle.Width = portal.boundingBox.Width;
                    portalRectangle.Height = 1;
                    return portalRectangle;
            }

            // Reached only when inDirection matches none of the four cases.
            return Rectangle.Empty;
        }

        // Returns the location on the map
        public Vector2 GetTileLocation(int x, int y)
        {
            // Nothing is bounds-checked here: x equal to Width wraps to the start of the next row,
            // and an index outside the list throws ArgumentOutOfRangeException.
            int tileIndex = y * Width + x;
            return tileData[tileIndex].Location;
        }

        // Return a rectangle at the point (x, y)
        public Rectangle GetBounds(int x, int y)
        {
            // Pixel rectangle of a cell, computed without touching tile data; with Tile_Size 32,
            // cell (2, 3) gives (64, 96, 32, 32).
            return new Rectangle(x * Tile_Size, y * Tile_Size, Tile_Size, Tile_Size);
        }

        // Returns the tile at the specified locations
        public Tile GetTile(int x, int y)
        {
            // x is checked so it cannot wrap into a neighbouring row; y is left to the list
            // indexer, whose ArgumentOutOfRangeException for a negative or too-large index is
            // turned into null.
            if (x < 0 || x >= Width)
                return null;
            int tileIndex = y * Width + x;
            try
            {
                return tileData[tileIndex];
            }
            catch (ArgumentOutOfRangeException)
            {
                return null;
            }
        }

        #endregion

        #region map privates

        // Given multiple rows of sprite indicies, return the list of indicies
        private List<int> ConvertSpawnLayer(List<string> layer)
        {
            List<int> convertedLayer = new List<int>();
            string[] splitLayer;
            foreach (string layerData in layer)
            {
                splitLayer = layerData.Split(',');
                for (int i = 0; i < splitLayer.Length; i++)
                {
                    convertedLayer.Add((int)Convert.ToDouble(splitLayer[i]));
                }
            }
            return convertedLayer;
        }

        // Given multiple rows of sprite indicies, return the list of indicies
        private List<int> ConvertSpriteLayer(List<string> layer)
        {
            // Used for the drawing, hazard and terrain layers; rows "1,2" and "3,4" give [1, 2, 3,
            // 4].
            List<int> convertedLayer = new List<int>();
            string[] splitLayer;
            foreach (string layerData in layer)
            {
                splitLayer = layerData.Split(',');
                for (int i = 0; i < splitLayer.Length; i++)
                {
                    convertedLayer.Add((int)Convert.ToDouble(splitLayer[i]));
                }
            }
            return convertedLayer;
        }

        // Given multiple rows of collision indicies, return the list of indicies
        private List<int> ConvertCollisionLayer(List<string> layer)
        {
            // Parses the collision rows the same way as the sprite layers.
            List<int> convertedLayer = new List<int>();
            string[] splitLayer;
            foreach (string layerData in layer)
            {
                splitLayer = layerData.Split(',');
                for (int i = 0; i < splitLayer.Length; i++)
                {
                    convertedLayer.Add((int)Convert.ToDouble(splitLayer[i]));
                }
            }
            return convertedLayer;
        }

        // Using the tileset's width and height, find the xCount and yCount it has 
        private void FindTilesetDimensions()
        {
            // Integer division drops partial tiles; a 100-pixel-wide tileset with 32-pixel tiles
            // gives 3 columns.
            TilesetXCount = TilesetWidth / Tile_Size;
            TilesetYCount = TilesetHeight / Tile_Size;
        }

        // Populate the tiles with the sprites info
        private void CreateTiles()
        {
            // The order here is the order of values each tile receives: drawing layers, then
            // hazard, collision and terrain. With two drawing layers each tile gets five values.
            List<List<int>> combinedLayers = new List<List<int>>();
            foreach (List<string> layerData in layers)
            {
                combinedLayers.Add(ConvertSpriteLayer(layerData));
            }

            combinedLayers.Add(ConvertSpriteLayer(hazardLayer));
            combinedLayers.Add(ConvertCollisionLayer(collisionLayer));
            combinedLayers.Add(ConvertSpriteLayer(terrainLayer));

            // Tile i takes value i from every layer, so a layer with fewer than Width * Height
            // values makes the indexer throw.
            for (int i = 0, count = Width * Height; i < count; i++)
            {
                // This local list hides the field of the same name inside the loop.
                List<int> layers = new List<int>();
                foreach (List<int> tempLayer in combinedLayers)
                {
                    layers.Add(tempLayer[i]);
                }

                // The tile receives its own row-major index and a reference back to this map.
                tileData.Add(new Tile(i, layers, this));
            }
        }

        // Load the animated tiles and attach them to their tiles
        private void LoadAnimatedTiles(ContentManager content)
        {
            AnimatedTileDesc desc;
            Texture2D animationTex;
            string aniResource = "";

            // For each entry, the description is loaded from "Animated Tiles/" plus the resource
            // name. Its Texture string then loses its first character and its last four
            // characters: a 10-character value keeps characters 1 through 5, and a value shorter
            // than 5 characters throws.
            for (int i = 0; i < AnimatedTileList.Count; i++)
            {
                aniResource = AnimatedTileList[i].TileResource;
                desc =  content.Load<AnimatedTileDesc>("Animated Tiles/"+ aniResource);
                animationTex = content.Load<Texture2D>(desc.Texture.Substring(1, desc.Texture.Length - 5));

                AnimatedTile newTile = new AnimatedTile();
                newTile.ResourcePath = aniResource;
                newTile.WorldPosition = AnimatedTileList[i].SpawnPoint;
                newTile.TilePosition = AnimatedTileList[i].SpawnTile;
                newTile.Layer = AnimatedTileList[i].Layer;
                newTile.Initialize(animationTex, desc);
                // The entry's ID is used as a tile index, so the tiles must already exist and the
                // ID must be below Width * Height.
                tileData[AnimatedTileList[i].ID].AddAnimatedTile(newTile);
            }
        }

        /// <summary>
        /// Hands the same description and texture to every tile.
        /// </summary>
        public void UpdateAnimatedTiles(AnimatedTileDesc tileDesc, Texture2D animationTex)
        {
            for (int i = 0; i < tileData.Count; i++)
            {
                 tileData[i].UpdateAnimatedTiles(tileDesc, animationTex);
            }
        }

        public void AddAnimatedTile(AnimatedTile tile)
        {
             // tile.ID indexes the tile list directly; an ID outside the list throws
             // ArgumentOutOfRangeException.
             tileData[tile.ID].AddAnimatedTile(tile);
        }


        /// <summary>
        /// Recomputes the tileset column and row counts before each tile recomputes its source
        /// rectangles, so changes to TilesetWidth, TilesetHeight or Tile_Size are used.
        /// </summary>
        public void UpdateTileRectangles()
        {
            FindTilesetDimensions();
            foreach (Tile tile in tileData)
            {
                tile.FindSourceRectangles();
            }
        }

        #endregion
    }
}
