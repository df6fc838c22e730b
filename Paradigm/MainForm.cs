/*
 * Drives the main window of a 2D tile-map editor. At construction it builds the plugin list, the
 * content pipeline and a 15 ms redraw timer; when the display control creates its graphics device,
 * xnaDisplay_OnInitialize creates the sprite batch, the overlay layers and the render targets.
 * Each redraw calls Logic, which reads the XNA mouse, zoom and scroll bars and applies the
 * selected brush through MapEditor, and then Render, which draws color, normal and depth passes,
 * optionally lights them with the deferred renderer, and draws the enabled overlays on top. Map
 * settings are held both in the Map object and in mirrored fields (tile size, counts, region
 * lists, foreground flags), which LoadMap, GenerateNewMap and ResizeMap keep in step and which
 * ExportMap writes into a fresh Map before serialising it. Mouse.WindowHandle is switched among
 * the display, the tile palette and the tool strip, so one XNA mouse state serves all of them.
 */
namespace Paradigm
{
    using System;
    using System.IO;

    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;

    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Intermediate;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;
    using System.Xml;

    using ParadigmCommon;
    using ParadigmEngine;
    using ParadigmEngine.DeferredRenderer;
    using ParadigmEngine.ParticleSystem;
    using ParadigmEngine.TileEngine;

    using Color = Microsoft.Xna.Framework.Graphics.Color;
    using Rectangle = Microsoft.Xna.Framework.Rectangle;
    using Point = Microsoft.Xna.Framework.Point;
    using ButtonState = Microsoft.Xna.Framework.Input.ButtonState;

    public partial class MainForm : Form, IXnaGraphicsForm
    {
        /// <summary>
        /// Shared by every drawing pass and by the ParticleManager. It is created in
        /// xnaDisplay_OnInitialize, so nothing can draw before that handler has run.
        /// </summary>
        SpriteBatch spriteBatch;

        /// <summary>
        /// Mouse state from the previous input step. Logic stores it at the end of each frame, and
        /// the tile palette handlers overwrite it on press and release, so Entity_Erase and the
        /// palette's release test both read whichever of these wrote last.
        /// </summary>
        MouseState prevMouseState;
        #region Event Handling

        #endregion

        #region Initialize Plugins, Form, and XNA

        /// <summary>
        /// Static so that other forms can reach it through the ContentManager property.
        /// InitializeContentBuilder sets it, and it then builds and loads every map, texture, font
        /// and effect at run time.
        /// </summary>
        static WinFormsContentManager contentManager;

        /// <summary>
        /// Set at the end of xnaDisplay_OnInitialize. xnaDisplay_SizeChanged returns early until
        /// then, because the render targets and deferred renderer it disposes and updates do not
        /// exist yet.
        /// </summary>
        bool xnaInitialized = false;

        /// <summary>
        /// Pens for the tile palette overlay: a 1 px black grid line and a 3.5 px purple outline
        /// around the current tile selection.
        /// </summary>
        private Pen gridPen = new Pen(System.Drawing.Color.Black, 1);
        private Pen selectedPen = new Pen(System.Drawing.Color.Purple, 3.5f);

        /// <summary>
        /// Full paths of plugin assemblies. LoadPlugins gathers them and InitializeContentBuilder
        /// passes them to the content builder as references, which is why LoadPlugins runs first in
        /// the constructor.
        /// </summary>
        List<string> pluginAssemblies = new List<string>();

        /// <summary>
        /// Plugins instantiated by LoadPlugins; each one's index matches the index of its item in
        /// the Plugins menu.
        /// </summary>
        List<ParadigmPlugin> loadedPlugins = new List<ParadigmPlugin>();

        /// <summary>
        /// Created and given its three effects by InitializeDeferredRenderer; Render uses it only
        /// while Use Deferred Renderer is checked.
        /// </summary>
        private ParadigmEngine.DeferredRenderer.DeferredRenderer deferredRenderer;

        /// <summary>
        /// Offscreen targets for the color, normal and depth passes. They are sized to the screen's
        /// display mode rather than to the control, and xnaDisplay_SizeChanged recreates them when
        /// that mode changes.
        /// </summary>
        private RenderTarget2D colorTarget, normalTarget, depthTarget;
        /// <summary>
        /// Display mode resolution the targets were last built for; xnaDisplay_SizeChanged compares
        /// against it to skip rebuilding when nothing changed.
        /// </summary>
        private Vector2 prevRenderResolution;

        /// <summary>
        /// Editor-side copies of map settings. They start from the constants here and are
        /// overwritten by options.xml in LoadDefaultSettings, by a loaded map in LoadMap and by
        /// ResizeMap. ExportMap saves these fields, not the Map's own values.
        /// </summary>
        string mapAssetType = defaultMapAssetType;
        Color mapBgColor = Color.CornflowerBlue;
        int mapTileSize = 32;
        int mapTileWidth = 50;
        int mapTileHeight = 50;
        /// <summary>
        /// Pixel size of the map, derived as tile count times tile size. The constructor computes
        /// it after the defaults load: 50 tiles of 32 px give 1600.
        /// </summary>
        int mapPixelWidth = 0;
        int mapPixelHeight = 0;
        /// <summary>
        /// One flag per tile layer, true where the layer is foreground. UpdateLayers copies it into
        /// the Map and marks those layers in the layer box.
        /// </summary>
        List<bool> mapForegroundLayers = new List<bool>();
        /// <summary>
        /// Number of tile layers. GenerateNewMap resets it to minLayerCount and LoadMap takes it
        /// from the loaded map's layer list; ExportMap and ResizeMap iterate this many layers.
        /// </summary>
        int layerCount = minLayerCount;
        /// <summary>
        /// Foreground flags for a new map's three layers. Only the last one, index 2, is
        /// foreground, so the layer box reads 0, 1, 2 [Fore].
        /// </summary>
        bool[] defaultForegroundData = new bool[] { false, false, true };

        /// <summary>
        /// main constructor
        /// </summary>
        public MainForm()
        {
            // Runs first so that the designer-created controls exist before any handlers are
            // attached to them.
            InitializeComponent();

            // OnInitialize creates the graphics objects and layers; OnDraw runs the frame's logic
            // and rendering each time the control is invalidated.
            xnaDisplay.OnInitialize += new EventHandler(xnaDisplay_OnInitialize);
            xnaDisplay.OnDraw += new EventHandler(xnaDisplay_OnDraw);

            // These mouse handlers retarget Mouse.WindowHandle, which decides whose client
            // coordinates Mouse.GetState reports. Logic edits the map only while that handle is
            // the display's.
            xnaDisplay.MouseEnter += new EventHandler(xnaDisplay_MouseEnter);
            xnaDisplay.MouseLeave += new EventHandler(xnaDisplay_MouseLeave);
            xnaDisplay.MouseDown += new MouseEventHandler(xnaDisplay_MouseDown);
            xnaDisplay.MouseUp += new MouseEventHandler(xnaDisplay_MouseUp);

            // Layout is hooked rather than SizeChanged, so the render-target check runs whenever
            // the control lays out.
            xnaDisplay.Layout += new LayoutEventHandler(xnaDisplay_SizeChanged);

            // Brush and layer selections are copied into currentBrush and currentLayer, which
            // Logic and Render read every frame.
            currentBrushBox.SelectedIndexChanged += new EventHandler(currentBrushBox_SelectedIndexChanged);
            currentLayerBox.SelectedIndexChanged += new EventHandler(currentLayerBox_SelectedIndexChanged);

            // The palette paints its grid and selection outline over the tileset image and turns a
            // press and release into a single-tile or block selection.
            tileSelectionBox.Paint += new PaintEventHandler(tileSelectionBox_Paint);
            tileSelectionBox.MouseEnter += new EventHandler(tileSelectionBox_MouseEnter);
            tileSelectionBox.MouseLeave += new EventHandler(tileSelectionBox_MouseLeave);
            tileSelectionBox.MouseDown += new MouseEventHandler(tileSelectionBox_MouseDown);
            tileSelectionBox.MouseUp += new MouseEventHandler(tileSelectionBox_MouseUp);

            toolStrip1.MouseEnter += new EventHandler(toolStrip1_MouseEnter);

            // Mono opens the submenu of a clicked item without checking it, as Windows does.
            if (Type.GetType("Mono.Runtime") != null)
                foreach (ToolStripMenuItem item in new ToolStripMenuItem[] { showTerrainLayerToolStripMenuItem, showSpawnLayerToolStripMenuItem,
                    showParticleEmittersToolStripMenuItem, showTileGridToolStripMenuItem, showLightLayerToolStripMenuItem })
                    item.Click += (object sender, EventArgs e) => { ((ToolStripMenuItem)sender).Checked ^= true; };

            // Scrolling changes the display translation, so the display is repainted at once
            // rather than waiting for the timer.
            hScrollBar1.Scroll += (object sender, ScrollEventArgs e) => { xnaDisplay.Invalidate(); };
            vScrollBar1.Scroll += (object sender, ScrollEventArgs e) => { xnaDisplay.Invalidate(); };

            // A timer, not Application.Idle: under Mono an idle loop of invalidations starves the form's own painting.
            // It waits while a modal form is up, as Idle does in a Windows message box.
            Timer redrawTimer = new Timer();
            // About 66 ticks per second. Each tick invalidates the display, which raises OnDraw
            // and so paces both editing and rendering.
            redrawTimer.Interval = 15;
            redrawTimer.Tick += (object sender, EventArgs args) =>
            {
                foreach (Form form in Application.OpenForms)
                    if (form.Modal)
                        return;
                xnaDisplay.Invalidate();
            };
            // The palette is repainted on every tick, even while a modal form is open, because
            // only the first handler returns early.
            redrawTimer.Tick += (object sender, EventArgs args) => { tileSelectionBox.Invalidate(); };
            redrawTimer.Start();

            // LoadPlugins fills pluginAssemblies, which InitializeContentBuilder then passes on as
            // references, so these two calls must stay in this order.
            LoadPlugins();

            InitializeContentBuilder(FileHelper.GetAssemblyDirectory());

            // Overwrites the default tile size and counts from options.xml, or writes that file if
            // it is missing, before the pixel size below is derived from them.
            LoadDefaultSettings();

            mapPixelWidth = mapTileWidth * mapTileSize;
            mapPixelHeight = mapTileHeight * mapTileSize;

            // Seeds the foreground flags before any map exists; GenerateNewMap clears and refills
            // them when the form loads.
            mapForegroundLayers.AddRange(defaultForegroundData);

            // The stopwatch feeds OnDraw's GameTime, and lastUpdate keeps the elapsed time at the
            // previous draw so each frame's delta can be taken.
            timer = new Stopwatch();
            lastUpdate = new TimeSpan();

            // The engine and common assemblies each keep their own static Random, and each is
            // given a fresh instance here.
            ParadigmEngine.Rand.random = new Random();
            ParadigmCommon.Rand.random = new Random();

            // Hands this form to MapSelections, whose portal, event, shader and terrain selections
            // EditMap reads when those brushes draw.
            MapSelections.Initialize(this);

            timer.Start();
        }

        #region IXnaGraphicsForm Members

        /// <summary>
        /// Exposes the display control's device, so the layer classes, which are constructed with
        /// this form, can create graphics resources on it.
        /// </summary>
        public GraphicsDevice GraphicsDevice
        {
            get { return xnaDisplay.GraphicsDevice; }
        }

        public static WinFormsContentManager ContentManager
        {
            get { return contentManager; }
        }

        #endregion

        #region Properties

        /// <summary>
        /// The map being edited. LoadMap, GenerateNewMap, ExportMap and ResizeMap each replace it
        /// with a new object, so a reference taken before one of those calls goes stale.
        /// </summary>
        public Map Map
        {
            get { return map; }
        }

        public string MapAssetType
        {
            get { return mapAssetType; }
            set { mapAssetType = value; }
        }

        public string MapID
        {
            get { return mapID; }
            set { mapID = value; }
        }

        public Color MapBgColor
        {
            get { return mapBgColor; }
            set { mapBgColor = value; }
        }

        public int MapTileSize
        {
            get { return mapTileSize; }
            set { mapTileSize = value; }
        }

        public int MapTileWidth
        {
            get { return mapTileWidth; }
            set { mapTileWidth = value; }
        }

        public int MapTileHeight
        {
            get { return mapTileHeight; }
            set { mapTileHeight = value; }
        }

        public int MapPixelWidth
        {
            get { return mapPixelWidth; }
            set { mapPixelWidth = value; }
        }

        public int MapPixelHeight
        {
            get { return mapPixelHeight; }
            set { mapPixelHeight = value; }
        }

        /// <summary>
        /// The collection setters replace the list objects outright, whereas LoadMap and ResizeMap
        /// refill whatever list objects the fields hold at that time.
        /// </summary>
        public List<bool> MapForegroundLayers
        {
            get { return mapForegroundLayers; }
            set { mapForegroundLayers = value; }
        }

        public List<PortalInfo> PortalInfoList
        {
            get { return mapPortalInfoList; }
            set { mapPortalInfoList = value; }
        }

        public List<ShaderRegionInfo> ShaderRegionInfoList
        {
            get { return mapShaderRegionInfoList; }
            set { mapShaderRegionInfoList = value; }
        }

        public List<TerrainInfo> TerrainInfoList
        {
            get { return mapTerrainInfoList; }
            set { mapTerrainInfoList = value; }
        }

        public List<MapEventInfo> EventInfoList
        {
            get { return mapEventInfoList; }
            set { mapEventInfoList = value; }
        }

        /// <summary>
        /// Returns the display control's width and height in pixels.
        /// </summary>
        public Vector2 TileDisplayDimensions
        {
            get { return new Vector2(xnaDisplay.Width, xnaDisplay.Height); }
        }

        public bool LoadedTexture
        {
            get { return loadedTexture; }
        }

        /// <summary>
        /// Setting a selection attaches it to the cursor: Logic moves it to the mouse tile every
        /// frame, and Render previews it for the matching brush.
        /// </summary>
        public MapEntity SelectedEntity
        {
            get { return selectedEntity; }
            set { selectedEntity = value; }
        }

        public AnimatedTile SelectedAnimatedTile
        {
            get { return selectedAnimatedTile; }
            set { selectedAnimatedTile = value; }
        }

        public ParticleEmitter SelectedEmitter
        {
            get { return selectedEmitter; }
            set { selectedEmitter = value; }
        }

        public ParticleManager ParticleManager
        {
            get { return particleManager; }
        }

        public int LayerCount
        {
            get { return layerCount; }
            set { layerCount = value; }
        }

        /// <summary>
        /// Returns the constant minLayerCount, which is three.
        /// </summary>
        public int MinLayerCount
        {
            get { return minLayerCount; }
        }

        public SelectionReticle SelectionReticle
        {
            get { return selectionReticle; }
            set { selectionReticle = value; }
        }

        public Texture2D ParticleTexture
        {
            get { return particleTexture; }
        }

        /// <summary>
        /// Current zoom factor, which CalculateZoom keeps between 0.25 and 1.
        /// </summary>
        public float MapScale
        {
            get { return mapScale; }
        }

        #endregion

        /// <summary>
        /// Reads options.xml from the assembly directory into the asset type, background color and
        /// tile width, height and size fields. If the file is absent, the current field values are
        /// written out as a new options file, so the first run creates it from the constants above.
        /// </summary>
        void LoadDefaultSettings()
        {
            string optionsFile = FileHelper.GetAssemblyDirectory() + "/options.xml";

            if (File.Exists(optionsFile) == true)
            {
                DefaultSettings optionsOut = new DefaultSettings();

                optionsOut = FileHelper.DeserializeXMLObject(optionsFile, optionsOut);

                mapAssetType = optionsOut.MapAssetType;
                mapBgColor = optionsOut.MapBgColor;
                mapTileWidth = optionsOut.MapTileWidth;
                mapTileHeight = optionsOut.MapTileHeight;
                mapTileSize = optionsOut.MapTileSize;
            }
            else
            {
                SaveDefaultSettings();
            }
        }

        /// <summary>
        /// Writes the current asset type, background color, tile size and tile counts to
        /// options.xml, replacing the file. configureMapToolStripMenuItem_Click wires
        /// MapSettingsForm's SaveDefaultSettings event to this method.
        /// </summary>
        void SaveDefaultSettings()
        {
            string optionsFile = FileHelper.GetAssemblyDirectory() + "/options.xml";

            DefaultSettings settingsIn = new DefaultSettings(mapAssetType, mapBgColor, mapTileSize, mapTileWidth, mapTileHeight);

            FileHelper.SerializeXMLObject<DefaultSettings>(settingsIn, optionsFile);
        }

        /// <summary>
        /// Builds the runtime content pipeline. A ContentBuilder references the data, engine and
        /// common assemblies plus every plugin assembly, so their types can be processed; an XNA
        /// ContentManager reads the built assets from the builder's output directory through the
        /// display's services. Both are wrapped in the static WinFormsContentManager.
        /// </summary>
        private void InitializeContentBuilder(string assemblyLocation)
        {
            List<string> references = new List<string>();
            string dataPath = assemblyLocation + "/ParadigmData.dll";
            string enginePath = assemblyLocation + "/ParadigmEngine.dll";
            string commonPath = assemblyLocation + "/ParadigmCommon.dll";
            references.Add(Path.GetFullPath(dataPath));
            references.Add(Path.GetFullPath(enginePath));
            references.Add(Path.GetFullPath(commonPath));
            foreach (string plugin in pluginAssemblies)
                references.Add(plugin);

            ContentBuilder builder = new ContentBuilder(references);

            Microsoft.Xna.Framework.Content.ContentManager manager =
                new Microsoft.Xna.Framework.Content.ContentManager(
                xnaDisplay.Services, builder.OutputDirectory);

            contentManager = new WinFormsContentManager(builder, manager);
        }

        /// <summary>
        /// Initialize the deferred renderer instance.
        /// </summary>
        void InitializeDeferredRenderer()
        {
            // Creates the renderer on the display device and compiles its three effect files from
            // Content/Shaders at run time with the EffectProcessor. xnaDisplay_OnInitialize calls
            // this after the render targets exist.
            string error;
            string assemblyLocation = FileHelper.GetAssemblyDirectory();

            // initialize the differed renderer          
            deferredRenderer = new ParadigmEngine.DeferredRenderer.DeferredRenderer(GraphicsDevice, true);
            Effect deferredLighting = contentManager.LoadContent<Effect>(
                assemblyLocation + "/" + "Content/Shaders/DeferredLighting.fx", null, "EffectProcessor", out error, false, false);
            Effect combineLightMaps = contentManager.LoadContent<Effect>(
                assemblyLocation + "/" + "Content/Shaders/CombineLightMaps.fx", null, "EffectProcessor", out error, false, false);
            Effect combineLighting = contentManager.LoadContent<Effect>(
                assemblyLocation + "/" + "Content/Shaders/CombineLighting.fx", null, "EffectProcessor", out error, false, false);

            // Initialize receives the effects in this order: the lighting effect, the light-map
            // combine and the final combine.
            deferredRenderer.Initialize(deferredLighting, combineLightMaps, combineLighting);
        }


        #endregion

        #region Main Form

        #region Main Form Controls and Input

        /// <summary>
        /// The tileset as a GDI+ image for the palette. Only LoadTexture sets it, and ExportMap
        /// reads its pixel size for the saved tileset dimensions.
        /// </summary>
        Image tilesImage;

        // my map
        Map map = null;
        /// <summary>
        /// The tileset color texture. Only LoadTexture sets it, and OnDraw runs Logic and Render
        /// only once it is set.
        /// </summary>
        Texture2D mapTiles = null;

        String tileSet = null;
        String mapID = null;
        /// <summary>
        /// Region and terrain lists, edited through the manager forms and brushes. GenerateNewMap
        /// creates new list objects, while LoadMap and ResizeMap clear and refill the same objects
        /// in place.
        /// </summary>
        List<PortalInfo> mapPortalInfoList;
        List<ShaderRegionInfo> mapShaderRegionInfoList;
        List<MapEventInfo> mapEventInfoList;
        List<TerrainInfo> mapTerrainInfoList;

        /// <summary>
        /// Set when LoadTexture finishes; GenerateNewMap does not reset it.
        /// </summary>
        bool loadedTexture = false;

        /// <summary>
        /// Active brush, set from the brush box's text; Logic, EditMap and Render branch on it
        /// every frame.
        /// </summary>
        EditorBrush currentBrush = EditorBrush.None;

        /// <summary>
        /// Selected tile layer index, mirrored from currentLayerBox and passed to the layer-shaded
        /// draws and the animated tile brushes. The Tile_Draw, Tile_Layer_Fill and Tile_Erase
        /// brushes read the box's SelectedIndex directly instead.
        /// </summary>
        int currentLayer = 0;

        /// <summary>
        /// Objects held on the cursor. Logic moves each one to the tile under the mouse every frame
        /// so that it previews where it will be placed.
        /// </summary>
        MapEntity selectedEntity = null;
        AnimatedTile selectedAnimatedTile = null;

        /// <summary>
        /// Tracks the drag rectangle for the portal, event and shader region brushes; Logic updates
        /// it and Render draws it.
        /// </summary>
        MouseSelectionHandler mouseSelectionHandler;

        LightLayerInputHandler lightLayerInputHandler;

        /// <summary>
        /// Tileset size in whole tiles, from the image size divided by the tile size in
        /// LoadTexture. tilesetXCount is the row stride for palette tile IDs.
        /// </summary>
        int tilesetXCount = 0;
        int tilesetYCount = 0;

        /// <summary>
        /// Overlay layers created in xnaDisplay_OnInitialize with this form and the device. Each
        /// draws one kind of map data and is toggled by a View menu item.
        /// </summary>
        CollisionLayer collisionLayer;
        HazardLayer hazardLayer;
        EntityLayer entityLayer;
        ParticleLayer particleLayer;
        PortalLayer portalLayer;
        ShaderEffectLayer shaderEffectLayer;
        TerrainLayer terrainLayer;
        EventLayer eventLayer;
        TileCoordLayer tileCoordLayer;
        LightLayer lightLayer;

        /// <summary>
        /// Zoom factor applied after the scroll translation; the mouse wheel changes it in quarter
        /// steps.
        /// </summary>
        float mapScale = 1.0f;

        SpriteFont spriteFont;

        /// <summary>
        /// Tile-sized cursor marker, moved to the mouse tile every frame. Entity erasing and the
        /// right-click entity lookup use its bounds to find what lies under it.
        /// </summary>
        SelectionReticle selectionReticle;
        /// <summary>
        /// Reticle bounds saved at the right-click that opened the entity menu, so the menu command
        /// acts on that spot even after the reticle has moved.
        /// </summary>
        Rectangle prevSelectionRectBounds = new Rectangle();
        /// <summary>
        /// Translucent tile-sized square used for region highlighting; it is rebuilt when the tile
        /// size changes.
        /// </summary>
        Texture2D xnaBorder;

        ParticleEmitter selectedEmitter;
        Texture2D particleTexture;
        ParticleManager particleManager;

        /// <summary>
        /// Palette selection. SourceRect is the tileset pixel rectangle, selectedStartTile and
        /// selectedTileRange give a block's origin and extent in tiles, and selectedMultipleTiles
        /// tells the draw brush and the preview whether a block or a single tile was picked.
        /// </summary>
        SelectedTile selectedTile;
        bool selectedMultipleTiles;
        Vector2 selectedStartTile;
        Vector2 selectedEndTile;
        Vector2 selectedTileRange;

        /// <summary>
        /// Cumulative wheel value at the last zoom check; the difference from the current value
        /// gives the notches turned since then.
        /// </summary>
        int prevWheelValue = 0;

        /// <summary>
        /// Draws the control.
        /// </summary>
        void xnaDisplay_OnDraw(object sender, EventArgs e)
        {
            // Total elapsed time and the time since the previous draw become a GameTime, using the
            // same pair for game and real time. With the 15 ms timer the delta is usually about 15
            // ms, but it grows while redraws are paused.
            TimeSpan elapsed = timer.Elapsed;
            TimeSpan delta = elapsed - lastUpdate;

            GameTime time = new GameTime(elapsed, delta, elapsed, delta);

            // The display is cleared even when no map is drawn, so it shows the background color
            // until a tileset has been loaded.
            xnaDisplay.GraphicsDevice.Clear(mapBgColor);

            // Both conditions must hold. map.IsInitialized comes from map.Initialize, which
            // LoadTexture, ExportMap and ResizeMap call, and mapTiles is set only by LoadTexture.
            if (map != null && map.IsInitialized == true)
                if (mapTiles != null)
                {
                    // Allow the editor to update.
                    Logic(time);

                    // Will only draw if the tileset has been loaded.
                    Render(time);
                }


            // Recorded after drawing, so the next delta spans from this frame to the next one.
            lastUpdate = elapsed;
        }

        /// <summary>
        /// Per-frame editor update. It sets the scroll ranges and zoom, finds the tile under the
        /// mouse and moves the cursor objects onto it, and applies the brush while the left button
        /// is held over the display. It then feeds the region and light input handlers, advances
        /// particles, rebuilds the entity draw list and updates the map. Scrolling uses the Map's
        /// own size and Tile_Size, while the editable area comes from the mirrored fields.
        /// </summary>
        void Logic(GameTime gameTime)
        {
            // The scroll ranges leave a margin of bufferTiles (five) tiles around the map. With an
            // 845 px wide display and 32 px tiles, the minimum is 422 − 160 = 262; at that value
            // CreateDisplayTranslation gives −262 + 422 = 160, so at zoom 1 the map's left edge
            // sits five tiles in from the display's left edge.
            hScrollBar1.Minimum = xnaDisplay.Width / 2 - (map.Tile_Size * bufferTiles);
            vScrollBar1.Minimum = xnaDisplay.Height / 2 - (map.Tile_Size * bufferTiles);

            // The maximum uses the zoomed map width: a 50-tile map with 32 px tiles at zoom 1
            // gives 1600 − 262 + 160 = 1498.
            hScrollBar1.Maximum = (int)(map.Width * map.Tile_Size * mapScale) - hScrollBar1.Minimum + (map.Tile_Size * bufferTiles);
            vScrollBar1.Maximum = (int)(map.Height * map.Tile_Size * mapScale) - vScrollBar1.Minimum + (map.Tile_Size * bufferTiles);

            // One mouse snapshot serves every brush decision in this frame; Render takes its own.
            MouseState mouseState = Mouse.GetState();

            // Zoom is updated before the mouse tile is computed, so both use the same mapScale.
            CalculateZoom();

            // Holds the map's pixel area from the mirrored tile counts, with its origin at the
            // map's top left (50 × 32 = 1600 px square by default). The brushes test against it to
            // stay on the map.
            Rectangle viewportRect;
            viewportRect.X = 0;
            viewportRect.Y = 0;
            viewportRect.Width = mapTileSize * mapTileWidth;
            viewportRect.Height = mapTileSize * mapTileHeight;

            // Get mouse tile position.
            Vector2 mouseTile = XnaMouseTileLocation(mouseState);

            // Pixel position of the tile's top-left corner rather than the raw mouse position:
            // with 32 px tiles, tile (3, 4) shows as mouse coordinates 96, 128.
            Point mousePoint;
            mousePoint.X = (int)(mouseTile.X * mapTileSize);
            mousePoint.Y = (int)(mouseTile.Y * mapTileSize);

            tileCoordLabel.Text = "Tile Coordinates: " + mouseTile.X + ", " + mouseTile.Y;
            mouseCoordLabel.Text = "Mouse Coordinates: " + mousePoint.X + ", " + mousePoint.Y;

            // The brush anchor is the world-pixel corner of the mouse tile, so placed objects snap
            // to the tile grid.
            Vector2 brushWorldPosition = new Vector2(mouseTile.X * mapTileSize, mouseTile.Y * mapTileSize);

            // The reticle follows the same tile corner, so its bounds always cover the tile under
            // the mouse.
            selectionReticle.UpdatePosition(new Vector2(mouseTile.X * mapTileSize, mouseTile.Y * mapTileSize));

            if (selectedEntity != null)
            {
                // The entity is placed at the tile corner plus its sprite origin's X offset, with
                // Y kept at the tile's top edge.
                selectedEntity.WorldPosition = new Vector2(
                    brushWorldPosition.X + selectedEntity.Sprite.Origin.X,
                    brushWorldPosition.Y);
            }

            // Animated tiles sit exactly on the tile corner.
            if (selectedAnimatedTile != null)
                selectedAnimatedTile.WorldPosition = brushWorldPosition;

            // Emitters sit at the tile centre: with 32 px tiles, tile (2, 1) puts the emitter at
            // (80, 48).
            if (selectedEmitter != null)
            {
                selectedEmitter.WorldPosition = new Vector2(
                    brushWorldPosition.X + (mapTileSize / 2),
                    brushWorldPosition.Y + (mapTileSize / 2));
            }



            // While the emitter brush is active, the held emitter creates particles every frame,
            // so its effect shows at the cursor.
            if (currentBrush == EditorBrush.Particle_Emitter_Draw)
            {
                if (selectedEmitter != null)
                    selectedEmitter.CreateParticles();
            }

            // There are three placement tests. An entity can be drawn when its bounding rectangle
            // touches the map area at all, erasing is not bounds-tested here, and every other
            // brush needs the mouse tile's corner inside the map area. Each also needs the left
            // button down and the mouse routed to the display.
            if (currentBrush == EditorBrush.Entity_Draw)
            {
                if (selectedEntity != null)
                {
                    if ((selectedEntity.BoundingRectangle.Intersects(viewportRect) && mouseState.LeftButton == ButtonState.Pressed) && Mouse.WindowHandle == xnaDisplay.Handle)
                    {
                        EditMap(mouseState, viewportRect);
                    }
                }
            }
            else if (currentBrush == EditorBrush.Entity_Erase)
            {
                if (mouseState.LeftButton == ButtonState.Pressed && Mouse.WindowHandle == xnaDisplay.Handle)
                {
                    EditMap(mouseState, viewportRect);
                }
            }
            else
            {
                if ((viewportRect.Contains(mousePoint) && mouseState.LeftButton == ButtonState.Pressed) && Mouse.WindowHandle == xnaDisplay.Handle)
                    EditMap(mouseState, viewportRect);
            }

            // The region brushes pass every frame's mouse state to the selection handler, whether
            // the button is up or down; EditMap then reads its rectangle while the button is held.
            if ((currentBrush == EditorBrush.Portal_Draw || currentBrush == EditorBrush.Shader_Region_Draw || currentBrush == EditorBrush.Event_Region_Draw) && Mouse.WindowHandle == xnaDisplay.Handle)
                mouseSelectionHandler.Update(mouseState);

            // The lighting brush sends mouse input to the light layer's handler, since EditMap has
            // no Lighting case.
            if (currentBrush == EditorBrush.Lighting && Mouse.WindowHandle == xnaDisplay.Handle)
                lightLayerInputHandler.Update(mouseState);

            // Taken after EditMap, so prevMouseState still holds the previous frame's state while
            // EditMap runs; Entity_Erase relies on that to erase once per press.
            prevMouseState = Mouse.GetState();

            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            // The particle simulation advances by the real seconds elapsed since the last draw.
            particleManager.UpdateParticles(elapsed);
            // Rebuilt after the particles move, so the renderer gets this frame's positions.
            UpdateEntityRenderer();

            map.Update(gameTime);
        }

        /// <summary>
        /// Refills the static EntityRenderer with this frame's drawables. It adds every entity when
        /// the spawn layer is shown, and every live particle when emitters are shown, after first
        /// asking the particle layer to create particles. Z ordering follows the View menu item.
        /// Because the renderer is cleared on each call, hiding a layer removes its objects from
        /// the color and normal passes at the next frame.
        /// </summary>
        void UpdateEntityRenderer()
        {
            EntityRenderer.ClearEntities();
            List<DrawableWorldEntity> worldEntityList = new List<DrawableWorldEntity>();

            if (showSpawnLayerToolStripMenuItem.Checked)
            {
                for (int i = 0; i < entityLayer.EntityList.Count; i++)
                {
                    worldEntityList.Add(entityLayer.EntityList[i]);
                }
            }

            if (showParticleEmittersToolStripMenuItem.Checked)
            {
                particleLayer.CreateParticles();

                // Particle slots can be null; only filled slots are handed to the renderer.
                for (int i = 0; i < particleManager.ParticleCount; i++)
                {
                    if (particleManager.Particle[i] != null)
                    {
                        worldEntityList.Add(particleManager.Particle[i]);
                    }
                }
            }

            EntityRenderer.UseZOrdering = zOrderEntitiesToolStripMenuItem.Checked;
            EntityRenderer.AddEntities(worldEntityList);
        }

        /// <summary>
        /// Applies the current brush at the mouse tile. It is called each frame while the button is
        /// held, so the drawing brushes paint continuously as the mouse drags. Most cases first
        /// check that the tile is left of mapTileWidth and above mapTileHeight, then call the
        /// matching MapEditor operation.
        /// </summary>
        void EditMap(MouseState mouseState, Rectangle viewportRect)
        {
            Vector2 mouseTileLocation = XnaMouseTileLocation(mouseState);

            if (map != null)
            {
                switch (currentBrush)
                {
                    // All seven collision brushes make the same call; MapEditor.SetCollision
                    // receives the brush itself, which is how the kinds are told apart.
                    case EditorBrush.Collision_Passable:
                        if (mouseTileLocation.X < mapTileWidth &&
                            mouseTileLocation.Y < mapTileHeight)
                            MapEditor.SetCollision(map, mouseTileLocation, currentBrush);
                        break;
                    case EditorBrush.Collision_Impassable:
                        if (mouseTileLocation.X < mapTileWidth &&
                            mouseTileLocation.Y < mapTileHeight)
                            MapEditor.SetCollision(map, mouseTileLocation, currentBrush);
                        break;
                    case EditorBrush.Collision_Platform:
                        if (mouseTileLocation.X < mapTileWidth &&
                            mouseTileLocation.Y < mapTileHeight)
                            MapEditor.SetCollision(map, mouseTileLocation, currentBrush);
                        break;
                    case EditorBrush.Collision_SlopeDown:
                        if (mouseTileLocation.X < mapTileWidth &&
                            mouseTileLocation.Y < mapTileHeight)
                            MapEditor.SetCollision(map, mouseTileLocation, currentBrush);
                        break;
                    case EditorBrush.Collision_SlopeUp:
                        if (mouseTileLocation.X < mapTileWidth &&
                            mouseTileLocation.Y < mapTileHeight)
                            MapEditor.SetCollision(map, mouseTileLocation, currentBrush);
                        break;
                    case EditorBrush.Collision_Abnormal:
                        if (mouseTileLocation.X < mapTileWidth &&
                            mouseTileLocation.Y < mapTileHeight)
                            MapEditor.SetCollision(map, mouseTileLocation, currentBrush);
                        break;
                    case EditorBrush.Collision_NPC:
                        if (mouseTileLocation.X < mapTileWidth &&
                            mouseTileLocation.Y < mapTileHeight)
                            MapEditor.SetCollision(map, mouseTileLocation, currentBrush);
                        break;
                    // Tile drawing takes the layer from the box's SelectedIndex and the palette
                    // selection, including the block origin and extent when several tiles were
                    // picked.
                    case EditorBrush.Tile_Draw:
                        if (mouseTileLocation.X < mapTileWidth &&
                            mouseTileLocation.Y < mapTileHeight)
                            MapEditor.TileDraw(map, mouseTileLocation, currentLayerBox.SelectedIndex, selectedTile, selectedMultipleTiles, selectedStartTile, selectedTileRange);
                        break;
                    // The animated tile brushes use currentLayer. The layer fill is given the
                    // whole map size rather than the mouse tile, so the click only has to land on
                    // the map.
                    case EditorBrush.Animated_Tile_Draw:
                        if (mouseTileLocation.X < mapTileWidth &&
                            mouseTileLocation.Y < mapTileHeight)
                            MapEditor.AnimatedTileDraw(map, currentLayer, selectedAnimatedTile, mouseTileLocation);
                        break;
                    case EditorBrush.Animated_Tile_Layer_Fill:
                        if (mouseTileLocation.X < mapTileWidth &&
                            mouseTileLocation.Y < mapTileHeight)
                            MapEditor.AnimatedTileLayerFill(map, currentLayer, selectedAnimatedTile, mapTileWidth, mapTileHeight);
                        break;
                    // The fill uses the mouse tile only for the bounds check and fills the
                    // selected layer with the palette's tile.
                    case EditorBrush.Tile_Layer_Fill:
                        if (mouseTileLocation.X < mapTileWidth &&
                            mouseTileLocation.Y < mapTileHeight)
                            MapEditor.TileLayerFill(map, currentLayerBox.SelectedIndex, selectedTile);
                        break;
                    case EditorBrush.Tile_Erase:
                        if (mouseTileLocation.X < mapTileWidth &&
                            mouseTileLocation.Y < mapTileHeight)
                            MapEditor.TileErase(map, mouseTileLocation, currentLayerBox.SelectedIndex);
                        break;
                    // Entity drawing uses the same intersection test as Logic, so an entity that
                    // overhangs the map edge can still be placed.
                    case EditorBrush.Entity_Draw:
                        if (selectedEntity.BoundingRectangle.Intersects(viewportRect))
                        {
                            MapEditor.EntityDraw(map, entityLayer, selectedEntity, mouseTileLocation);
                        }
                        break;
                    // Erases only on the frame the button goes down, when the previous state was
                    // released, so holding the button does not keep erasing. Mass erase, below,
                    // has no such test and erases under the reticle on every frame the button is
                    // held.
                    case EditorBrush.Entity_Erase:
                        if (prevMouseState.LeftButton == ButtonState.Released)
                        {
                            MapEditor.EntityErase(entityLayer, selectionReticle);
                        }
                        break;
                    case EditorBrush.Mass_Entity_Erase:
                        MapEditor.EntityErase(entityLayer, selectionReticle);
                        break;
                    // Emitter draw and erase both act at the mouse tile, and only while that tile
                    // is on the map.
                    case EditorBrush.Particle_Emitter_Draw:
                        if (mouseTileLocation.X < mapTileWidth && mouseTileLocation.Y < mapTileHeight)
                            MapEditor.ParticleEmitterDraw(map, particleLayer, selectedEmitter, mouseTileLocation);
                        break;
                    case EditorBrush.Particle_Emitter_Erase:
                        if (mouseTileLocation.X < mapTileWidth && mouseTileLocation.Y < mapTileHeight)
                            MapEditor.ParticleEmitterErase(map, particleLayer, mouseTileLocation);
                        break;
                    // The region brushes need an entry chosen in the selection window. The drag
                    // handler and the selected index are passed with the list; with nothing
                    // selected (index −1) a warning box is shown and nothing is drawn.
                    case EditorBrush.Portal_Draw:
                        if (MapSelections.PortalSelection > -1)
                        {
                            if (mouseTileLocation.X < mapTileWidth && mouseTileLocation.Y < mapTileHeight)
                                MapEditor.PortalDraw(map, mouseSelectionHandler, mapPortalInfoList, MapSelections.PortalSelection);
                        }
                        else
                        {
                            MessageBox.Show("Please select a portal from the portals dropdown within the selection window before attempting to draw.", "No portal selected", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        break;
                    case EditorBrush.Event_Region_Draw:
                        if (MapSelections.EventSelection > -1)
                        {
                            if (mouseTileLocation.X < mapTileWidth && mouseTileLocation.Y < mapTileHeight)
                                MapEditor.EventRegionDraw(map, mouseSelectionHandler, mapEventInfoList, MapSelections.EventSelection);
                        }
                        else
                        {
                            MessageBox.Show("Please select an event from the shader dropdown within the selection window before attempting to draw.", "No event selected", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        break;
                    case EditorBrush.Shader_Region_Draw:
                        if (MapSelections.ShaderSelection > -1)
                        {
                            if (mouseTileLocation.X < mapTileWidth && mouseTileLocation.Y < mapTileHeight)
                                MapEditor.ShaderRegionDraw(map, mouseSelectionHandler, mapShaderRegionInfoList, MapSelections.ShaderSelection);
                        }
                        else
                        {
                            MessageBox.Show("Please select a shader from the shader dropdown within the selection window before attempting to draw.", "No shader selected", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        break;
                    // Terrain drawing is skipped without a message when no terrain type is
                    // selected.
                    case EditorBrush.Terrain_Draw:
                        if (mouseTileLocation.X < mapTileWidth && mouseTileLocation.Y < mapTileHeight)
                                                        if (MapSelections.TerrainSelection > -1)
                                MapEditor.TerrainSet(map, mouseTileLocation, MapSelections.TerrainSelection);
                        break;
                    // The terrain erase and hazard brushes act on the single mouse tile, and only
                    // within the map.
                    case EditorBrush.Terrain_Erase:
                        if (mouseTileLocation.X < mapTileWidth && mouseTileLocation.Y < mapTileHeight)
                           MapEditor.TerrainNone(map, mouseTileLocation);
                        break;
                    case EditorBrush.Hazard_Damage:
                        if (mouseTileLocation.X < mapTileWidth && mouseTileLocation.Y < mapTileHeight)
                           MapEditor.HazardDamage(map, mouseTileLocation);
                        break;
                    case EditorBrush.Hazard_None:
                        if (mouseTileLocation.X < mapTileWidth && mouseTileLocation.Y < mapTileHeight)
                           MapEditor.HazardNone(map, mouseTileLocation);
                        break;
                }
            }
        }

        /// <summary>
        /// Draws one frame. The color pass goes into colorTarget, and then either the deferred-lit
        /// result of the color, normal and depth passes or the bare color image is copied to the
        /// back buffer in screen space. Every enabled overlay and the brush cursor are then drawn
        /// in world space with the same transform as the map.
        /// </summary>
        void Render(GameTime gameTime)
        {
            // World-to-screen transform: the scroll translation comes first and the zoom second,
            // so a world point p lands at (p + t) × mapScale.
            Matrix transformMatrix = CreateDisplayTranslation();
            transformMatrix *= Matrix.CreateScale(mapScale);

            // The back buffer is bound and cleared before the passes; each pass binds its own
            // target and unbinds it before returning.
            GraphicsDevice.SetRenderTarget(0, null);
            GraphicsDevice.Clear(Color.Black);

            Texture2D colorMap = GetColorMap(gameTime, transformMatrix);

            if (useDeferredRendererToolStripMenuItem.Checked)
            {
                // The normal and depth passes are drawn only when lighting is on, so turning it
                // off skips two of the three scene passes.
                Texture2D normalMap = GetNormalMap(gameTime, transformMatrix);
                Texture2D depthMap = GetDepthMap(gameTime, transformMatrix);

                List<PointLight> lights = new List<PointLight>();
                // Each light is built through the PointLight constructor from the map light and
                // moved into screen space with the same translate-then-scale as the sprites. At
                // translation (160, 0) and zoom 0.5, a light at (100, 40) goes to (130, 20); its
                // Z, brightness and flicker are scaled by the zoom too.
                foreach (MapLight mapLight in lightLayer.LightList)
                {
                    PointLight light = new PointLight(mapLight.Light);
                    Vector3 position = light.Position;
                    position.X += TranslationVector().X;
                    position.Y += TranslationVector().Y;
                    position.X *= mapScale;
                    position.Y *= mapScale;
                    position.Z *= mapScale;
                    light.Position = position;
                    light.Brightness *= mapScale;
                    light.Flicker *= mapScale;
                    lights.Add(light);
                }

                // The renderer combines the three maps, the converted lights and the map's world
                // light parameters into one lit image.
                Texture2D colorLightMap = deferredRenderer.Draw(spriteBatch, colorMap, normalMap, depthMap, lights, map.LightParams, transformMatrix);

                // Blend mode None copies the image opaquely over the cleared back buffer. No
                // transform is given because the image is already in screen space.
                spriteBatch.Begin(SpriteBlendMode.None, SpriteSortMode.Deferred, SaveStateMode.None);
                spriteBatch.Draw(colorLightMap, Vector2.Zero, Color.White);
                spriteBatch.End();
            }
            else
            {
                spriteBatch.Begin(SpriteBlendMode.None, SpriteSortMode.Deferred, SaveStateMode.None);
                spriteBatch.Draw(colorMap, Vector2.Zero, Color.White);
                spriteBatch.End();
            }

            // Overlays are drawn in world coordinates through transformMatrix and alpha blended
            // over the scene in this order, so later overlays paint over earlier ones.
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None, transformMatrix);

            if (showCollisionLayerToolStripMenuItem.Checked)
                collisionLayer.Draw(spriteBatch);

            if (showHazardLayerToolStripMenuItem.Checked)
                hazardLayer.Draw(spriteBatch);

            if (showTerrainLayerToolStripMenuItem.Checked)
                terrainLayer.Draw(spriteBatch);

            // Each label toggle is checked on its own, without its parent layer item, so labels
            // can show while the layer itself is hidden.
            if (showTerrainLabelsToolStripMenuItem.Checked)
                terrainLayer.DrawLabels(gameTime, spriteBatch, spriteFont);

            if (showEntityLabelsToolStripMenuItem.Checked)
                entityLayer.DrawLabels(gameTime, spriteBatch, spriteFont);

            if (showParticleLabelsToolStripMenuItem.Checked)
                particleLayer.DrawLabels(gameTime, spriteBatch, spriteFont);

            if (showPortalLayerToolStripMenuItem.Checked)
                portalLayer.Draw(mapPortalInfoList, spriteBatch, spriteFont);

            if (showEventRegionsToolStripMenuItem.Checked)
                eventLayer.Draw(mapEventInfoList, spriteBatch, spriteFont);

            if (showShaderLayerToolStripMenuItem.Checked)
                shaderEffectLayer.Draw(mapShaderRegionInfoList, spriteBatch, spriteFont);

            if (showTileCoordinatesToolStripMenuItem.Checked)
                tileCoordLayer.DrawLabels(spriteBatch, spriteFont);

            if (showTileGridToolStripMenuItem.Checked)
                tileCoordLayer.DrawGrid(spriteBatch);

            if (showLightLayerToolStripMenuItem.Checked)
                lightLayer.Draw(spriteBatch);

            if (showLightLabelsToolStripMenuItem.Checked)
                lightLayer.DrawLabels(spriteBatch, spriteFont);

            // The brush cursor is drawn only while the mouse is routed to the display, using a
            // fresh mouse state rather than Logic's.
            if (Mouse.WindowHandle == xnaDisplay.Handle)
            {
                Vector2 mouseTile = XnaMouseTileLocation(Mouse.GetState());

                // A multi-tile palette selection is previewed as its whole source rectangle at the
                // mouse tile, at alpha 100 of 255. A single-tile selection falls through to the
                // last branch and shows only the reticle.
                if (currentBrush == EditorBrush.Tile_Draw && selectedMultipleTiles == true)
                {
                    spriteBatch.Draw(
                        map.TilesetTextures.ColorMap,
                        new Vector2(
                        mouseTile.X * mapTileSize,
                        mouseTile.Y * mapTileSize),
                        selectedTile.SourceRect,
                        new Color(255, 255, 255, 100));
                }
                else if (selectedEntity != null && currentBrush == EditorBrush.Entity_Draw)
                {
                    // The held entity or animated tile is drawn at the position Logic gave it this
                    // frame.
                    selectedEntity.Draw(gameTime, spriteBatch, true);
                }
                else if (selectedAnimatedTile != null && (currentBrush == EditorBrush.Animated_Tile_Draw || currentBrush == EditorBrush.Animated_Tile_Layer_Fill))
                {
                    selectedAnimatedTile.Draw(gameTime, spriteBatch, true);
                }
                else if (currentBrush == EditorBrush.Portal_Draw || currentBrush == EditorBrush.Shader_Region_Draw || currentBrush == EditorBrush.Event_Region_Draw)
                {
                    // The region brushes first highlight the tiles whose centres fall inside the
                    // drag rectangle, then draw the rectangle itself.
                    HighlightSelectedTiles(spriteBatch);
                    mouseSelectionHandler.Draw(spriteBatch);
                }

                else if (currentBrush == EditorBrush.Lighting)
                {
                }
                else
                {
                    // The Lighting branch above draws no cursor; the remaining brushes, including
                    // a single-tile selection, show the reticle.
                    selectionReticle.Draw(spriteBatch);
                }
            }

            spriteBatch.End();
        }

        /// <summary>
        /// Renders the scene's color into colorTarget in three batches: background tiles with the
        /// particle markers, then entities and particles through EntityRenderer, then foreground
        /// tiles, so foreground tiles cover entities. With layer shading on, the current layer is
        /// passed to Map.Draw; otherwise −1 is passed in its place. The foreground-highlight item
        /// sets Map.Draw's fifth argument.
        /// </summary>
        Texture2D GetColorMap(GameTime gameTime, Matrix transformMatrix)
        {
            GraphicsDevice.SetRenderTarget(0, colorTarget);
            try
            {
                // Cleared to the map's own background color, with depth 1 and stencil 0.
                GraphicsDevice.Clear(ClearOptions.Target | ClearOptions.DepthBuffer, map.BgColor, 1, 0);
            }
            catch (InvalidOperationException)
            {
                // There seems to be a problem with first render target not containing a depth buffer with many video cards. Drawing the
                // map will generate an exception if this is the case. Exception: "This render target format requires a depth stencil buffer"
                // Reassign depth buffer is a hack for this problem.
                GraphicsDevice.DepthStencilBuffer = RenderHelper.CreateDepthStencil(colorTarget);
                GraphicsDevice.Clear(ClearOptions.Target | ClearOptions.DepthBuffer, map.BgColor, 1, 0);
            }
            if (showLayerShadingToolStripMenuItem.Checked)
            {
                // draw the map color to the buffer (at alpha blend for background transparency)
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None, transformMatrix);
                map.Draw(gameTime, spriteBatch, MapDraw.BACKGROUND, MapTexture.COLOR, false, currentLayer);
                if (showParticleMarkersToolStripMenuItem.Checked)
                    particleLayer.DrawMarkers(spriteBatch);
                spriteBatch.End();

                // draw entity color map
                EntityRenderer.Draw(gameTime, spriteBatch, particleTexture, transformMatrix, true);

                // draw the foreground color to the buffer (at alpha blend for foreground transparency)
                if (showForegroundHighlightToolStripMenuItem.Checked)
                {
                    spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None, transformMatrix);
                    map.Draw(gameTime, spriteBatch, MapDraw.FOREGROUND, MapTexture.COLOR, true, currentLayer);
                    spriteBatch.End();
                }
                else
                {
                    spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None, transformMatrix);
                    map.Draw(gameTime, spriteBatch, MapDraw.FOREGROUND, MapTexture.COLOR, false, currentLayer);
                    spriteBatch.End();
                }
            }
            else
            {
                // draw the map color to the buffer (at alpha blend for background transparency)
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None, transformMatrix);
                map.Draw(gameTime, spriteBatch, MapDraw.BACKGROUND, MapTexture.COLOR, false, -1);
                if (showParticleMarkersToolStripMenuItem.Checked)
                    particleLayer.DrawMarkers(spriteBatch);
                spriteBatch.End();

                // draw entity color map
                EntityRenderer.Draw(gameTime, spriteBatch, particleTexture, transformMatrix, true);

                // draw the foreground color to the buffer (at alpha blend for foreground transparency)
                if (showForegroundHighlightToolStripMenuItem.Checked)
                {
                    spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None, transformMatrix);
                    map.Draw(gameTime, spriteBatch, MapDraw.FOREGROUND, MapTexture.COLOR, true, -1);
                    spriteBatch.End();
                }
                else
                {
                    spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None, transformMatrix);
                    map.Draw(gameTime, spriteBatch, MapDraw.FOREGROUND, MapTexture.COLOR, false, -1);
                    spriteBatch.End();
                }
            }

            // The target is unbound before GetTexture, as XNA resolves a render target's contents
            // into its texture when it is unbound.
            GraphicsDevice.SetRenderTarget(0, null);
            return colorTarget.GetTexture();
        }

        /// <summary>
        /// Draws the same background, entity and foreground sequence as GetColorMap, but with the
        /// normal textures and EntityRenderer's normals, into a target cleared to transparent
        /// white. Layer shading and the foreground highlight choose the arguments exactly as in the
        /// color pass, so the two images line up pixel for pixel.
        /// </summary>
        Texture2D GetNormalMap(GameTime gameTime, Matrix transformMatrix)
        {
            GraphicsDevice.SetRenderTarget(0, normalTarget);
            GraphicsDevice.Clear(ClearOptions.Target | ClearOptions.DepthBuffer, Color.TransparentWhite, 1, 0);
            if (showLayerShadingToolStripMenuItem.Checked)
            {
                // draw the normal map for terrain
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None, transformMatrix);
                map.Draw(gameTime, spriteBatch, MapDraw.BACKGROUND, MapTexture.NORMAL, false, currentLayer);
                if (showParticleMarkersToolStripMenuItem.Checked)
                    particleLayer.DrawMarkers(spriteBatch);
                spriteBatch.End();

                // draw normal maps for entities
                EntityRenderer.DrawNormals(gameTime, spriteBatch, particleTexture, transformMatrix, true);

                if (showForegroundHighlightToolStripMenuItem.Checked)
                {
                    spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None, transformMatrix);
                    map.Draw(gameTime, spriteBatch, MapDraw.FOREGROUND, MapTexture.NORMAL, true, currentLayer);
                    spriteBatch.End();
                }
                else
                {
                    spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None, transformMatrix);
                    map.Draw(gameTime, spriteBatch, MapDraw.FOREGROUND, MapTexture.NORMAL, false, currentLayer);
                    spriteBatch.End();
                }
            }
            else
            {
                // draw the normal map for terrain
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None, transformMatrix);
                map.Draw(gameTime, spriteBatch, MapDraw.BACKGROUND, MapTexture.NORMAL, false, -1);
                if (showParticleMarkersToolStripMenuItem.Checked)
                    particleLayer.DrawMarkers(spriteBatch);
                spriteBatch.End();

                // draw normal maps for entities
                EntityRenderer.DrawNormals(gameTime, spriteBatch, particleTexture, transformMatrix, true);

                if (showForegroundHighlightToolStripMenuItem.Checked)
                {
                    spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None, transformMatrix);
                    map.Draw(gameTime, spriteBatch, MapDraw.FOREGROUND, MapTexture.NORMAL, true, -1);
                    spriteBatch.End();
                }
                else
                {
                    spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None, transformMatrix);
                    map.Draw(gameTime, spriteBatch, MapDraw.FOREGROUND, MapTexture.NORMAL, false, -1);
                    spriteBatch.End();
                }
            }

            GraphicsDevice.SetRenderTarget(0, null);
            return normalTarget.GetTexture();
        }

        /// <summary>
        /// Depth pass, built like the other two but cleared to black and with no EntityRenderer
        /// batch, so entities and particles add nothing to it and the black remains wherever no
        /// tile or marker is drawn.
        /// </summary>
        Texture2D GetDepthMap(GameTime gameTime, Matrix transformMatrix)
        {
            GraphicsDevice.SetRenderTarget(0, depthTarget);
            GraphicsDevice.Clear(ClearOptions.Target | ClearOptions.DepthBuffer, Color.Black, 1, 0);
            if (showLayerShadingToolStripMenuItem.Checked)
            {
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None, transformMatrix);
                map.Draw(gameTime, spriteBatch, MapDraw.BACKGROUND, MapTexture.DEPTH, false, currentLayer);
                if (showParticleMarkersToolStripMenuItem.Checked)
                    particleLayer.DrawMarkers(spriteBatch);
                spriteBatch.End();

                if (showForegroundHighlightToolStripMenuItem.Checked)
                {
                    spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None, transformMatrix);
                    map.Draw(gameTime, spriteBatch, MapDraw.FOREGROUND, MapTexture.DEPTH, true, currentLayer);
                    spriteBatch.End();
                }
                else
                {
                    spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None, transformMatrix);
                    map.Draw(gameTime, spriteBatch, MapDraw.FOREGROUND, MapTexture.DEPTH, false, currentLayer);
                    spriteBatch.End();
                }
            }
            else
            {
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None, transformMatrix);
                map.Draw(gameTime, spriteBatch, MapDraw.BACKGROUND, MapTexture.DEPTH, false, -1);
                if (showParticleMarkersToolStripMenuItem.Checked)
                    particleLayer.DrawMarkers(spriteBatch);
                spriteBatch.End();

                if (showForegroundHighlightToolStripMenuItem.Checked)
                {
                    spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None, transformMatrix);
                    map.Draw(gameTime, spriteBatch, MapDraw.FOREGROUND, MapTexture.DEPTH, true, -1);
                    spriteBatch.End();
                }
                else
                {
                    spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None, transformMatrix);
                    map.Draw(gameTime, spriteBatch, MapDraw.FOREGROUND, MapTexture.DEPTH, false, -1);
                    spriteBatch.End();
                }
            }

            GraphicsDevice.SetRenderTarget(0, null);
            return depthTarget.GetTexture();
        }

        /// <summary>
        /// Tests every map tile on each call, so the cost grows with width × height; a tile is
        /// highlighted when its centre lies inside the handler's mouse rectangle. The highlight
        /// texture is recreated only when it is missing or its width no longer matches the tile
        /// size.
        /// </summary>
        void HighlightSelectedTiles(SpriteBatch spriteBatch)
        {
            if (xnaBorder == null || xnaBorder.Width != mapTileSize)
                xnaBorder = RuntimeTexture.CreateRectangle(GraphicsDevice, mapTileSize, mapTileSize, new Color(0, 169, 235, 100));
            for (int y = 0; y < mapTileHeight; y++)
            {
                for (int x = 0; x < mapTileWidth; x++)
                {
                    Tile tile = map.GetTile(x, y);
                    Rectangle mouseTileRect = mouseSelectionHandler.MouseRec;
                    if (mouseTileRect.Contains(tile.MapRectangle.Center))
                    {
                        spriteBatch.Draw(xnaBorder, tile.Location, Color.White);
                    }
                }
            }
        }

        /// <summary>
        /// Loads a Map from an XML file through the content manager and copies its settings,
        /// lights, region lists and layer count into this form's fields, refilling the existing
        /// lists in place. It then rebuilds the entity and particle layers from the spawn and
        /// emitter lists, refreshes the selection window and the layer box, and reports the load
        /// time. The load menu handler loads the tileset and animated tiles afterwards, since
        /// LoadTexture is what initializes the map.
        /// </summary>
        void LoadMap(String fileName)
        {
            DateTime start = DateTime.Now;
            this.Cursor = Cursors.WaitCursor;
            string error;
            // load the map
            map = contentManager.LoadContent<Map>(fileName, null, null, out error, true, false);

            // A map without an ID gets an empty string, so mapID is not null after a load.
            if (map.ID != null)
                mapID = map.ID;
            else
                mapID = "";

            mapAssetType = map.AssetType;
            mapBgColor = map.BgColor;
            tileSet = map.TileSet;
            mapForegroundLayers.Clear();
            mapForegroundLayers.AddRange(map.ForegroundLayers);
            mapTileSize = map.Tile_Size;
            mapTileWidth = map.Width;
            mapTileHeight = map.Height;
            mapPixelWidth = map.WidthInPixels;
            mapPixelHeight = map.HeightInPixels;
            lightLayer.AddList(map.LightList);
            mapPortalInfoList.Clear();
            mapPortalInfoList.AddRange(map.PortalList);

            mapShaderRegionInfoList.Clear();
            mapShaderRegionInfoList.AddRange(map.ShaderRegionList);

            mapTerrainInfoList.Clear();
            mapTerrainInfoList.AddRange(map.TerrainList);

            mapEventInfoList.Clear();
            mapEventInfoList.AddRange(map.EventList);

            layerCount = map.Layers.Count;

            entityLayer.Clear();
            particleLayer.Clear();

            MapEntityDesc entityDesc = new MapEntityDesc();
            string entityDescFile;
            string prevSpawnFile = "";

            // Load entities.
            for (int spawnNum = 0; spawnNum < map.SpawnList.Count; spawnNum++)
            {
                // A description file is loaded only when the spawn's resource differs from the
                // last one that produced an entity. ExportMap sorts spawns by resource, so equal
                // resources arrive together and the later ones pass the entity last added to the
                // layer.
                MapEntity tempEntity = new MapEntity();

                // The description path is Entities/<resource>.xml under the assembly directory.
                entityDescFile = FileHelper.GetAssemblyDirectory() + "/Entities/" +
                    map.SpawnList[spawnNum].EntityResource + ".xml";

                if (entityDescFile != prevSpawnFile)
                {

                    if (File.Exists(entityDescFile))
                    {
                        entityDesc = contentManager.LoadContent<MapEntityDesc>(entityDescFile, null, null, out error, false, true);

                        tempEntity = new MapEntity(entityDesc);
                        tempEntity.ResourcePath = map.SpawnList[spawnNum].EntityResource;
                        tempEntity.Initialize(this, mapTileSize);
                    }
                }
                else
                {
                    int lastEntity = entityLayer.EntityList.Count - 1;
                    if (entityLayer.EntityList[lastEntity] != null && entityLayer.EntityList[lastEntity].Animation != null)
                        tempEntity = entityLayer.EntityList[lastEntity];
                }

                // A spawn is added only when the result has an animation. prevSpawnFile advances
                // only then, so a missing file is looked for again at the next spawn that names
                // it.
                if (tempEntity != null && tempEntity.Animation != null)
                {
                    entityLayer.Add(tempEntity, map.SpawnList[spawnNum].SpawnPoint, map.SpawnList[spawnNum].SpawnTile, map.SpawnList[spawnNum].ID);
                    prevSpawnFile = entityDescFile;
                }
            }

            // Sorted once, after all spawns are added; EntityLayer.Sort decides the order.
            entityLayer.Sort();

            // Load particle emitters.
            MapParticleDesc particleDesc = new MapParticleDesc();
            string particleDescFile;
            string prevParticleFile = "";

            for (int emitterNum = 0; emitterNum < map.ParticleEmitterList.Count; emitterNum++)
            {
                // Emitters follow the same pattern: a new description file builds a fresh emitter,
                // and a repeat of the previous resource clones the emitter at the previous index
                // of the layer's list.
                ParticleEmitter tempEmitter = new ParticleEmitter();

                particleDescFile = FileHelper.GetAssemblyDirectory() + "/Particles/" +
                    map.ParticleEmitterList[emitterNum].EmitterResource + ".xml";

                if (particleDescFile != prevParticleFile)
                {
                    if (File.Exists(particleDescFile))
                    {
                        particleDesc = contentManager.LoadContent<MapParticleDesc>(particleDescFile, null, null, out error, false, true);

                        tempEmitter = new ParticleEmitter(particleManager, map.ParticleEmitterList[emitterNum].SpawnPoint, particleDesc);
                        tempEmitter.ResourcePath = map.ParticleEmitterList[emitterNum].EmitterResource;
                    }
                }
                else
                {
                    if (particleLayer.EmitterList[emitterNum - 1] != null)
                        tempEmitter = particleLayer.EmitterList[emitterNum - 1].Clone();
                }

                if (tempEmitter != null)
                {
                    particleLayer.Add(tempEmitter, map.ParticleEmitterList[emitterNum].SpawnPoint, map.ParticleEmitterList[emitterNum].SpawnTile);
                    prevParticleFile = particleDescFile;
                }
            }

            // Both refreshes run after the lists are filled: the selection window works from the
            // region lists, and UpdateLayers needs the layerCount and foreground flags set above.
            MapSelections.UpdateAll();

            UpdateLayers();

            this.Cursor = Cursors.Arrow;

            DateTime stop = DateTime.Now;

            TimeSpan elapsedTime = stop - start;

            MessageBox.Show("Loading took " + elapsedTime, "Map Load Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);

            // The reticle is resized to the loaded map's tile size.
            selectionReticle.SetSize(mapTileSize);
        }

        /// <summary>
        /// Turns the map's saved animated-tile entries into AnimatedTile objects and adds them to
        /// the map. A new resource loads Animated Tiles/&lt;resource&gt;.xml and the texture it
        /// names; a repeat of the last built resource clones the last tile. ID −1 marks an entry
        /// that could not be built, and such entries are skipped. ExportMap, ResizeMap and the load
        /// handler each call this after the map has been initialized.
        /// </summary>
        void LoadAnimatedTiles()
        {
            List<AnimatedTile> animatedTileList = new List<AnimatedTile>();
            AnimatedTileDesc aniTileDesc;
            Texture2D tempTexture;
            string error;
            string animatedTileFile;
            string prevTileFile = "";
            string tileFile = "";
            for (int tileNum = 0; tileNum < map.AnimatedTileList.Count; tileNum++)
            {
                AnimatedTile tempTile = new AnimatedTile();
                tempTile.ID = -1;

                tileFile = map.AnimatedTileList[tileNum].TileResource;

                if (tileFile != prevTileFile)
                {
                    animatedTileFile = FileHelper.GetAssemblyDirectory() + "/Animated Tiles/"
                        + tileFile + ".xml";

                    if (File.Exists(animatedTileFile))
                    {
                        aniTileDesc = contentManager.LoadContent<AnimatedTileDesc>(animatedTileFile, null, null, out error, false, true);
                        // The description's Texture value is appended to the assembly directory
                        // with no separator inserted, so it has to supply its own leading one.
                        string textureFile = FileHelper.GetAssemblyDirectory() + aniTileDesc.Texture;

                        if (File.Exists(textureFile))
                        {
                            tempTexture = contentManager.LoadContent<Texture2D>(textureFile, null, null, out error, false, true);

                            tempTile = new AnimatedTile();
                            tempTile.ResourcePath = tileFile;
                            tempTile.WorldPosition = map.AnimatedTileList[tileNum].SpawnPoint;
                            tempTile.TilePosition = map.AnimatedTileList[tileNum].SpawnTile;
                            tempTile.ID = map.AnimatedTileList[tileNum].ID;
                            tempTile.Layer = map.AnimatedTileList[tileNum].Layer;
                            tempTile.Initialize(tempTexture, aniTileDesc);
                        }
                    }
                }
                else
                {
                    // Reuses the last tile built, taking its animation and replacing the resource,
                    // position, ID and layer with this entry's values.
                    if (animatedTileList[animatedTileList.Count - 1] != null)
                    {
                        tempTile = animatedTileList[animatedTileList.Count - 1].Clone();
                        tempTile.ResourcePath = tileFile;
                        tempTile.WorldPosition = map.AnimatedTileList[tileNum].SpawnPoint;
                        tempTile.TilePosition = map.AnimatedTileList[tileNum].SpawnTile;
                        tempTile.ID = map.AnimatedTileList[tileNum].ID;
                        tempTile.Layer = map.AnimatedTileList[tileNum].Layer;
                    }
                }

                if (tempTile.ID != -1)
                {
                    animatedTileList.Add(tempTile);
                    map.AddAnimatedTile(tempTile);

                    prevTileFile = tileFile;
                }
            }
        }

        /// <summary>
        /// Loads a tileset PNG as both the palette image and the map's color texture, then tries
        /// the _Normal and _Depth files beside it: for tiles/grass.png these are
        /// tiles//grass_Normal.png and tiles//grass_Depth.png. A texture that fails to load is
        /// replaced by a transparent black one the size of the tileset, so the map always gets all
        /// three. Finally it initializes the map and derives the tileset's tile counts.
        /// </summary>
        void LoadTexture(String fileName)
        {
            this.Cursor = Cursors.WaitCursor;
            string error;

            String textureDirectory = Path.GetDirectoryName(fileName);
            String textureName = Path.GetFileNameWithoutExtension(fileName);
            String extension = Path.GetExtension(fileName);

            string normalMapName, depthMapName;

            // Try to load normal and depth maps.
            normalMapName = textureDirectory + "//" + textureName + "_Normal" + extension;
            depthMapName = textureDirectory + "//" + textureName + "_Depth" + extension;

            // Stored as Tiles/<name>; the load handler turns this back into <assembly
            // directory>/Tiles/<name>.png.
            tileSet = "Tiles/" + textureName;

            tilesImage = Image.FromFile(fileName);

            tileSelectionBox.Image = tilesImage;

            mapTiles = contentManager.LoadContent<Texture2D>(fileName, null, null, out error, true, true);

            map.SetColorTexture(mapTiles);

            map.TilesetWidth = map.TilesetTextures.Width;
            map.TilesetHeight = map.TilesetTextures.Height;

            // Cleared so that the check below reflects only the normal map load.
            error = null;

            Texture2D normalMapTexture = contentManager.LoadContent<Texture2D>(normalMapName, null, null, out error, true, true);

            if (error != null)
            {
                normalMapTexture = RuntimeTexture.CreateRectangle(GraphicsDevice, map.TilesetTextures.Width, map.TilesetTextures.Height,
                    Color.TransparentBlack);
            }

            map.SetNormalTexture(normalMapTexture);

            Texture2D depthMapTexture = contentManager.LoadContent<Texture2D>(depthMapName, null, null, out error, true, true);

            if (error != null)
            {
                depthMapTexture = RuntimeTexture.CreateRectangle(GraphicsDevice, map.TilesetTextures.Width, map.TilesetTextures.Height,
                    Color.TransparentBlack);
            }

            map.SetDepthTexture(depthMapTexture);

            // Initialize runs only after all three textures have been set on the map.
            map.Initialize();

            // Counts whole tiles only: a 500 px wide image with 32 px tiles gives 15 columns, and
            // the remaining 20 px are ignored.
            tilesetXCount = tilesImage.Width / mapTileSize;
            tilesetYCount = tilesImage.Height / mapTileSize;

            this.Cursor = Cursors.Arrow;

            loadedTexture = true;
        }

        /// <summary>
        /// Saves the map by building a new Map from this form's state: entities and emitters from
        /// their layers, the region, terrain and event lists, the foreground flags, the lights, and
        /// every tile layer, animated tile and data layer read from the current map's tiles. It
        /// writes this to indented XML with XNA's IntermediateSerializer, adopts it as the current
        /// map with the existing textures, reinitializes it and rebuilds its animated tiles.
        /// </summary>
        void ExportMap(String fileName)
        {
            Map tempMap = new Map();
            List<MapEntityInfo> spawnList = new List<MapEntityInfo>();
            List<AnimatedTileInfo> animatedTileList = new List<AnimatedTileInfo>();
            List<ParticleEmitterInfo> emitterList = new List<ParticleEmitterInfo>();

            for (int entityNum = 0; entityNum < entityLayer.EntityList.Count; entityNum++)
            {
                MapEntityInfo tempEntity = new MapEntityInfo();
                tempEntity.ID = entityLayer.EntityList[entityNum].ID;
                tempEntity.EntityResource = entityLayer.EntityList[entityNum].ResourcePath;
                tempEntity.SpawnPoint = entityLayer.EntityList[entityNum].WorldPosition;
                tempEntity.SpawnTile = entityLayer.EntityList[entityNum].TilePosition;
                spawnList.Add(tempEntity);
            }

            // Sorting by resource puts equal resources next to each other, which lets LoadMap
            // reuse one loaded description for consecutive entries; emitters and animated tiles
            // are sorted the same way.
            spawnList.Sort(delegate(MapEntityInfo spawn1, MapEntityInfo spawn2)
            { return spawn1.EntityResource.CompareTo(spawn2.EntityResource); });

            for (int emitterNum = 0; emitterNum < particleLayer.EmitterList.Count; emitterNum++)
            {
                ParticleEmitterInfo tempEmitter = new ParticleEmitterInfo();
                tempEmitter.EmitterResource = particleLayer.EmitterList[emitterNum].ResourcePath;
                tempEmitter.SpawnPoint = particleLayer.EmitterList[emitterNum].WorldPosition;
                tempEmitter.SpawnTile = particleLayer.EmitterList[emitterNum].TilePosition;
                // Every emitter is saved with IsForeground false.
                tempEmitter.IsForeground = false;
                emitterList.Add(tempEmitter);
            }

            emitterList.Sort(delegate(ParticleEmitterInfo emitter1, ParticleEmitterInfo emitter2)
            { return emitter1.EmitterResource.CompareTo(emitter2.EmitterResource); });

            tempMap.AssetType = mapAssetType;
            tempMap.ID = mapID;
            tempMap.BgColor = mapBgColor;
            tempMap.TileSet = tileSet;
            tempMap.TilesetXCount = tilesetXCount;
            tempMap.TilesetYCount = tilesetYCount;
            tempMap.Tile_Size = mapTileSize;
            tempMap.Width = mapTileWidth;
            tempMap.Height = mapTileHeight;
            // The tileset pixel size comes from the palette image, which only LoadTexture sets.
            tempMap.TilesetWidth = tilesImage.Width;
            tempMap.TilesetHeight = tilesImage.Height;
            tempMap.SpawnList = new List<MapEntityInfo>();
            tempMap.SpawnList.AddRange(spawnList);
            tempMap.ParticleEmitterList = new List<ParticleEmitterInfo>();
            tempMap.ParticleEmitterList.AddRange(emitterList);
            tempMap.PortalList = new List<PortalInfo>();
            tempMap.PortalList.AddRange(mapPortalInfoList);
            tempMap.ShaderRegionList = new List<ShaderRegionInfo>();
            tempMap.ShaderRegionList.AddRange(mapShaderRegionInfoList);
            tempMap.TerrainList = new List<TerrainInfo>();
            tempMap.TerrainList.AddRange(mapTerrainInfoList);
            tempMap.EventList = new List<MapEventInfo>();
            tempMap.EventList.AddRange(mapEventInfoList);
            tempMap.ForegroundLayers.Clear();
            tempMap.ForegroundLayers.AddRange(mapForegroundLayers);
            tempMap.LightParams = new LightParams(map.LightParams);

            tempMap.LightList = new List<PointLight>();
            
            foreach (MapLight mapLight in lightLayer.LightList)
                tempMap.LightList.Add(mapLight.Light);

            AnimatedTileInfo animatedTileInfo = new AnimatedTileInfo();

            // Each layer becomes one comma-separated string per row: a 3-tile row holding 5, −1
            // and 7 is saved as "5,-1,7". Appending to a null string yields just the appended
            // text, which is why each row starts from null.
            for (int layerNum = 0; layerNum < layerCount; layerNum++)
            {
                tempMap.Layers.Add(new List<string>());

                for (int rowNum = 0; rowNum < mapTileHeight; rowNum++)
                {
                    tempMap.Layers[layerNum].Add(null);

                    for (int columnNum = 0; columnNum < mapTileWidth; columnNum++)
                    {
                        Tile tile = map.GetTile(columnNum, rowNum);
                        tempMap.Layers[layerNum][rowNum] += tile.Layers[layerNum] + ",";

                        // Save animated tiles.
                        for (int aniTileNum = 0; layerNum == 0 && aniTileNum < tile.AnimatedTiles.Count; aniTileNum++)
                        {
                            // Animated tiles are gathered only during the first layer's pass, so
                            // each is saved once; each entry takes its tile's ID.
                            animatedTileInfo = new AnimatedTileInfo();
                            animatedTileInfo.ID = tile.ID;
                            animatedTileInfo.Layer = tile.AnimatedTiles[aniTileNum].Layer;
                            animatedTileInfo.SpawnPoint = tile.AnimatedTiles[aniTileNum].WorldPosition;
                            animatedTileInfo.SpawnTile = tile.AnimatedTiles[aniTileNum].TilePosition;
                            animatedTileInfo.TileResource = tile.AnimatedTiles[aniTileNum].ResourcePath;
                            animatedTileList.Add(animatedTileInfo);
                        }
                    }
                    // Removes the trailing comma left after the last column.
                    tempMap.Layers[layerNum][rowNum] = tempMap.Layers[layerNum][rowNum].TrimEnd(',');
                }
            }

            animatedTileList.Sort(delegate(AnimatedTileInfo tile1, AnimatedTileInfo tile2)
            { return tile1.TileResource.CompareTo(tile2.TileResource); });
            tempMap.AnimatedTileList = animatedTileList;

            // The last three entries of each tile's Layers list hold the hazard, collision and
            // terrain values, in that order, and each is saved as its own list of row strings.
            for (int rowNum = 0; rowNum < map.Height; rowNum++)
            {
                string tempHazLayer = null;
                string tempCollLayer = null;
                string tempTerrLayer = null;

                for (int columnNum = 0; columnNum < map.Width; columnNum++)
                {
                    Tile tile = map.GetTile(columnNum, rowNum);
                    tempHazLayer += tile.Layers[tile.Layers.Count - 3] + ",";
                    tempCollLayer += tile.Layers[tile.Layers.Count - 2] + ",";
                    tempTerrLayer += tile.Layers[tile.Layers.Count - 1] + ",";
                }

                tempHazLayer = tempHazLayer.TrimEnd(',');
                tempCollLayer = tempCollLayer.TrimEnd(',');
                tempTerrLayer = tempTerrLayer.TrimEnd(',');

                tempMap.HazardLayer.Add(tempHazLayer);
                tempMap.CollisionLayer.Add(tempCollLayer);
                tempMap.TerrainLayer.Add(tempTerrLayer);
            }

            // The writer is closed in finally, so the file is released even when serialising
            // throws.
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            XmlWriter writer = XmlWriter.Create(fileName, settings);
            try
            {
                IntermediateSerializer.Serialize(writer, tempMap, null);
            }
            finally
            {
                writer.Close();
            }

            // The saved map becomes the live map, so the current tileset textures are handed to it
            // before Initialize.
            tempMap.SetColorTexture(map.TilesetTextures.ColorMap);
            tempMap.SetNormalTexture(map.TilesetTextures.NormalMap);
            tempMap.SetDepthTexture(map.TilesetTextures.DepthMap);
            map = tempMap;
            map.Initialize();

            // The new map carries its animated tiles only as saved entries, which
            // LoadAnimatedTiles turns back into tile objects.
            LoadAnimatedTiles();
        }

        /// <summary>
        /// Replaces the map with a blank one sized from the default settings: minLayerCount tile
        /// layers plus hazard and terrain layers filled with −1, and a collision layer filled with
        /// the Passable value. It also creates new region lists, clears lights, entities and
        /// emitters, restores the default foreground flags and removes the palette image.
        /// map.Initialize is not called here; LoadTexture does that.
        /// </summary>
        void GenerateNewMap()
        {
            // Reloads options.xml, so a new map picks up defaults saved since start-up.
            LoadDefaultSettings();

            map = new Map();

            string dataLayer;

            for (int layerNum = 0; layerNum < minLayerCount; layerNum++)
            {
                map.Layers.Add(new List<string>());

                for (int rowNum = 0; rowNum < mapTileHeight; rowNum++)
                {
                    map.Layers[layerNum].Add(null);

                    for (int columnNum = 0; columnNum < mapTileWidth; columnNum++)
                    {
                        // With a width of 3, each row becomes "-1,-1,-1" once the trailing comma
                        // is trimmed.
                        map.Layers[layerNum][rowNum] += newTile + ",";
                    }
                    map.Layers[layerNum][rowNum] = map.Layers[layerNum][rowNum].TrimEnd(',');
                }
            }

            for (int rowNum = 0; rowNum < mapTileHeight; rowNum++)
            {
                dataLayer = null;
                for (int columnNum = 0; columnNum < mapTileWidth; columnNum++)
                {
                    dataLayer += newTile + ",";
                }
                dataLayer = dataLayer.TrimEnd(',');
                map.HazardLayer.Add(dataLayer);
            }

            for (int rowNum = 0; rowNum < mapTileHeight; rowNum++)
            {
                dataLayer = null;
                for (int columnNum = 0; columnNum < mapTileWidth; columnNum++)
                {
                    dataLayer += newTile + ",";
                }
                dataLayer = dataLayer.TrimEnd(',');
                map.TerrainLayer.Add(dataLayer);
            }

            for (int rowNum = 0; rowNum < mapTileHeight; rowNum++)
            {
                dataLayer = null;
                for (int columnNum = 0; columnNum < mapTileWidth; columnNum++)
                {
                    // Collision rows store the numeric value of TileCollision.Passable rather than
                    // −1.
                    dataLayer += (int)TileCollision.Passable + ",";
                }
                dataLayer = dataLayer.TrimEnd(',');
                map.CollisionLayer.Add(dataLayer);
            }

            // These are new list objects, so any form still holding the previous lists keeps the
            // old ones.
            mapPortalInfoList = new List<PortalInfo>();
            mapShaderRegionInfoList = new List<ShaderRegionInfo>();
            mapTerrainInfoList = new List<TerrainInfo>();
            mapEventInfoList = new List<MapEventInfo>();

            map.BgColor = mapBgColor;
            map.Tile_Size = mapTileSize;
            map.Width = mapTileWidth;
            map.Height = mapTileHeight;

            lightLayer.ClearLights();

            layerCount = minLayerCount;
            mapForegroundLayers.Clear();
            mapForegroundLayers.AddRange(defaultForegroundData);

            map.ForegroundLayers.Clear();
            map.ForegroundLayers.AddRange(defaultForegroundData);
            
            entityLayer.Clear();
            particleLayer.Clear();

            tileSelectionBox.Image = null;

            MapSelections.UpdateAll();

            UpdateLayers();
        }

        /// <summary>
        /// Rebuilds the map at a new tile width and height, keeping the area that old and new share
        /// and filling added cells with −1, or Passable for collision. Entities that touch the new
        /// area and emitters whose position lies inside it are kept. Portal, shader and event
        /// entries outside it stay in their lists but lose their region. Animated-tile entries
        /// inside the new bounds get IDs for the new width, and the new map is initialized and its
        /// animated tiles rebuilt.
        /// </summary>
        public void ResizeMap(int width, int height)
        {
            Map newMap = new Map();

            string tempLayer;
            string tempHaz, tempColl, tempTerr;

            Tile oldTile;
            int prevWidth = mapTileWidth;
            int prevHeight = mapTileHeight;
            // Resize tile layers.
            for (int layerNum = 0; layerNum < layerCount; layerNum++)
            {
                newMap.Layers.Add(new List<string>());

                for (int rowNum = 0; rowNum < height; rowNum++)
                {
                    newMap.Layers[layerNum].Add(null);
                    tempLayer = null;
                    // Old rows are copied cell by cell up to the new width, and columns past the
                    // old width get −1; shrinking from 50 to 40 columns stops copying at column
                    // 39.
                    if (rowNum < prevHeight)
                    {
                        for (int columnNum = 0; columnNum < width; columnNum++)
                        {
                            if (columnNum < prevWidth)
                            {
                                oldTile = map.GetTile(columnNum, rowNum);
                                newMap.Layers[layerNum][rowNum] += oldTile.Layers[layerNum] + ",";
                            }
                            else
                            {
                                newMap.Layers[layerNum][rowNum] += newTile + ",";
                            }
                        }
                        newMap.Layers[layerNum][rowNum] = newMap.Layers[layerNum][rowNum].TrimEnd(',');
                    }
                    // Rows added below the old height are filled entirely with −1.
                    if (height > prevHeight && rowNum >= prevHeight)
                    {
                        for (int columnNum = 0; columnNum < width; columnNum++)
                        {
                            tempLayer += newTile + ",";
                        }
                        tempLayer = tempLayer.TrimEnd(',');
                        newMap.Layers[layerNum][rowNum] = tempLayer;
                    }
                }
            }

            // Resize tile data layers.
            for (int rowNum = 0; rowNum < height; rowNum++)
            {
                tempLayer = null;
                tempHaz = null;
                tempTerr = null;
                tempColl = null;
                // Null placeholders are added first, so each row can then be built by appending at
                // its index.
                newMap.HazardLayer.Add(tempHaz);
                newMap.CollisionLayer.Add(tempColl);
                newMap.TerrainLayer.Add(tempTerr);
                if (rowNum < prevHeight)
                {
                    for (int columnNum = 0; columnNum < width; columnNum++)
                    {
                        if (columnNum < prevWidth)
                        {
                            oldTile = map.GetTile(columnNum, rowNum);
                            newMap.HazardLayer[rowNum] += oldTile.Layers[oldTile.Layers.Count - 3] + ",";
                            newMap.CollisionLayer[rowNum] += oldTile.Layers[oldTile.Layers.Count - 2] + ",";
                            newMap.TerrainLayer[rowNum] += oldTile.Layers[oldTile.Layers.Count - 1] + ",";
                        }
                        else
                        {
                            newMap.HazardLayer[rowNum] += newTile + ",";
                            newMap.CollisionLayer[rowNum] += (int)TileCollision.Passable + ",";
                            newMap.TerrainLayer[rowNum] += newTile + ",";
                        }
                    }
                    newMap.HazardLayer[rowNum] = newMap.HazardLayer[rowNum].TrimEnd(',');
                    newMap.CollisionLayer[rowNum] = newMap.CollisionLayer[rowNum].TrimEnd(',');
                    newMap.TerrainLayer[rowNum] = newMap.TerrainLayer[rowNum].TrimEnd(',');
                }

                // The added rows share one −1 string for hazard and terrain and use a Passable
                // string for collision.
                if (height > prevHeight && rowNum >= prevHeight)
                {
                    for (int columnNum = 0; columnNum < width; columnNum++)
                    {
                        tempLayer += newTile + ",";
                        tempColl += (int)TileCollision.Passable + ",";
                    }
                    tempLayer = tempLayer.TrimEnd(',');
                    tempColl = tempColl.TrimEnd(',');

                    newMap.HazardLayer[rowNum] = tempLayer;
                    newMap.CollisionLayer[rowNum] = tempColl;
                    newMap.TerrainLayer[rowNum] = tempLayer;

                }
            }

            // Copy over unchanged map related items.
            newMap.BgColor = map.BgColor;
            newMap.ForegroundLayers.Clear();
            newMap.ForegroundLayers.AddRange(map.ForegroundLayers);
            newMap.LightParams = new LightParams(map.LightParams);
            newMap.TerrainList = new List<TerrainInfo>();
            newMap.TerrainList.AddRange(map.TerrainList);
            newMap.Tile_Size = map.Tile_Size;
            newMap.TilesetHeight = map.TilesetHeight;
            newMap.TilesetWidth = map.TilesetWidth;
            newMap.SetColorTexture(map.TilesetTextures.ColorMap);
            newMap.SetNormalTexture(map.TilesetTextures.NormalMap);
            newMap.SetDepthTexture(map.TilesetTextures.DepthMap);
            
            newMap.Width = width;
            newMap.Height = height;

            // Adjust new map size variables
            mapTileWidth = newMap.Width;
            mapTileHeight = newMap.Height;
            mapTileSize = newMap.Tile_Size;

            // Entities
            Rectangle viewport = new Rectangle();
            // Bounds for the tests that decide which objects are kept: the new map in pixels, for
            // example 40 × 32 = 1280 px wide.
            viewport.X = 0;
            viewport.Y = 0;
            viewport.Width = mapTileSize * mapTileWidth;
            viewport.Height = mapTileSize * mapTileHeight;

            // Remove entities that were outside of the map's bounds.
            List<MapEntity> tempEntities = new List<MapEntity>();
            for (int entityNum = 0; entityNum < entityLayer.EntityList.Count; entityNum++)
            {
                // An entity is kept when its bounding rectangle touches the new map at all, even
                // if it overhangs the edge.
                if (entityLayer.EntityList[entityNum].BoundingRectangle.Intersects(viewport))
                    tempEntities.Add(entityLayer.EntityList[entityNum]);
            }
            entityLayer.Replace(tempEntities);

            // Update Spawn list.
            newMap.SpawnList.Clear();
            // The spawn list is copied unchanged; ExportMap rebuilds spawns from the entity layer,
            // so removed entities are not saved.
            newMap.SpawnList.AddRange(map.SpawnList);

            // Portals
            List<PortalInfo> tempPortals = new List<PortalInfo>();
            for (int portalNum = 0; portalNum < mapPortalInfoList.Count; portalNum++)
            {
                PortalInfo tempPortal = mapPortalInfoList[portalNum];
                // Regions not wholly inside the new map are emptied but kept, so every entry keeps
                // its list position and the selection indices that refer to it.
                if (!viewport.Contains(tempPortal.boundingBox))
                    tempPortal.boundingBox = Rectangle.Empty;
                tempPortals.Add(tempPortal);
            }
            mapPortalInfoList.Clear();
            mapPortalInfoList.AddRange(tempPortals);

            newMap.PortalList.Clear();
            newMap.PortalList.AddRange(tempPortals);

            // lights
            newMap.LightList.Clear();
            newMap.LightList.AddRange(map.LightList);

            // Animated Tiles
            List<AnimatedTileInfo> tempAniTiles = new List<AnimatedTileInfo>();
            // Bounds in tile units. An entry at tile (3, 2) is kept when the new size exceeds 3
            // columns and 2 rows, and with a new width of 60 it gets ID 2 × 60 + 3 = 123.
            Rectangle tileBounds = new Rectangle(0, 0, width, height);
            for (int tileNum = 0; tileNum < map.AnimatedTileList.Count; tileNum++)
            {
                AnimatedTileInfo tempTile = map.AnimatedTileList[tileNum];
                Point tilePoint = new Point((int)tempTile.SpawnTile.X, (int)tempTile.SpawnTile.Y);
                if (tileBounds.Contains(tilePoint))
                {
                    // Its tile's number in the new width
                    tempTile.ID = tilePoint.Y * width + tilePoint.X;
                    tempAniTiles.Add(tempTile);
                }
            }

            newMap.AnimatedTileList = new List<AnimatedTileInfo>();
            newMap.AnimatedTileList.AddRange(tempAniTiles);

            // Particle Emitters.
            List<ParticleEmitter> tempEmitters = new List<ParticleEmitter>();
            for (int emitterNum = 0; emitterNum < particleLayer.EmitterList.Count; emitterNum++)
            {
                ParticleEmitter tempEmitter = particleLayer.EmitterList[emitterNum];
                Point emitterPosition = new Point((int)tempEmitter.WorldPosition.X, (int)tempEmitter.WorldPosition.Y);
                // Emitters are tested by their world position as a single point, not as a
                // rectangle.
                if (viewport.Contains(emitterPosition))
                    tempEmitters.Add(tempEmitter);
            }

            particleLayer.Replace(tempEmitters);

            newMap.ParticleEmitterList.Clear();
            // The emitter info list is copied unchanged; ExportMap rebuilds emitters from the
            // particle layer.
            newMap.ParticleEmitterList.AddRange(map.ParticleEmitterList);

            // Shader Regions.
            List<ShaderRegionInfo> tempShaders = new List<ShaderRegionInfo>();
            for (int shaderNum = 0; shaderNum < mapShaderRegionInfoList.Count; shaderNum++)
            {
                ShaderRegionInfo tempShader = mapShaderRegionInfoList[shaderNum];
                if (!viewport.Contains(tempShader.boundingBox))
                    tempShader.boundingBox = Rectangle.Empty;
                tempShaders.Add(tempShader);
            }

            mapShaderRegionInfoList.Clear();
            mapShaderRegionInfoList.AddRange(tempShaders);

            newMap.ShaderRegionList.Clear();
            newMap.ShaderRegionList.AddRange(tempShaders);

            // Events
            List<MapEventInfo> tempEvents = new List<MapEventInfo>();
            for (int eventNum = 0; eventNum < mapEventInfoList.Count; eventNum++)
            {
                MapEventInfo tempEvent = mapEventInfoList[eventNum];
                if (!viewport.Contains(tempEvent.boundingBox))
                    tempEvent.boundingBox = Rectangle.Empty;
                tempEvents.Add(tempEvent);
            }

            mapEventInfoList.Clear();
            mapEventInfoList.AddRange(tempEvents);

            newMap.EventList.Clear();
            newMap.EventList.AddRange(tempEvents);

            // Initialize runs before the swap, and LoadAnimatedTiles runs after it because it
            // reads the map field.
            newMap.Initialize();

            map = newMap;

            LoadAnimatedTiles();
        }
        #endregion

        #region Main Form Control Event Handling

        private void newMapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GenerateNewMap();

        }

        /// <summary>
        /// Asks for a map XML file, starting in the Maps folder beside the executable, and loads
        /// it. It then loads the tileset from &lt;assembly directory&gt;/&lt;TileSet&gt;.png or, if
        /// that file is missing, asks the user for one. Animated tiles are loaded last, and only
        /// once the map is initialized.
        /// </summary>
        private void loadXMLMapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();

            string pathAssembly = Assembly.GetExecutingAssembly().Location;
            // Combining the assembly's file path with ../Maps steps out of the file name, so
            // GetFullPath yields the Maps folder in the assembly directory.
            string path = System.IO.Path.Combine(pathAssembly, "../" + mapDirectory);
            string absolutePath = Path.GetFullPath(path);

            dialog.InitialDirectory = absolutePath;

            dialog.Title = "Load XML Map";
            dialog.Filter = "XML (*.xml)|*.xml|All Files (*.*)|*.*";

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                LoadMap(dialog.FileName);

                if (map.TileSet != null)
                {
                    string tileTexture = FileHelper.GetAssemblyDirectory() + "/" + map.TileSet + ".png";
                    if (File.Exists(tileTexture))
                    {
                        LoadTexture(tileTexture);
                    }
                    else
                    {
                        // Reuses the tileset menu handler to ask the user for the file.
                        loadTileTextureToolStripMenuItem_Click(null, null);
                    }
                }

                if (map.IsInitialized == true)
                    LoadAnimatedTiles();
            }
        }

        /// <summary>
        /// Asks for a PNG tileset, starting in the Tiles folder beside the executable, and loads it
        /// into the current map.
        /// </summary>
        private void loadTileTextureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();

            string pathAssembly = Assembly.GetExecutingAssembly().Location;
            string path = System.IO.Path.Combine(pathAssembly, "../" + tileDirectory);
            string absolutePath = Path.GetFullPath(path);

            dialog.InitialDirectory = absolutePath;

            dialog.Title = "Load Tile Set";
            dialog.Filter = "PNG (*.png)|*.png|All Files (*.*)|*.*";

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                LoadTexture(dialog.FileName);
            }
        }

        /// <summary>
        /// Asks for a target file in the Maps folder and exports there; ExportMap also replaces the
        /// live map with the saved one.
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();

            string pathAssembly = Assembly.GetExecutingAssembly().Location;
            string path = System.IO.Path.Combine(pathAssembly, "../" + mapDirectory);
            string absolutePath = Path.GetFullPath(path);

            dialog.InitialDirectory = absolutePath;

            dialog.Title = "Export Map";
            dialog.Filter = "XML (*.xml)|*.xml|All Files (*.*)|*.*";

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                ExportMap(dialog.FileName);
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The manager forms come from CreateInstance, and the null check skips showing when none
        /// is returned; each form is shown modeless and kept on top. The handlers below follow the
        /// same pattern.
        /// </summary>
        private void manageLayersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ManageLayersForm manageLayers = ManageLayersForm.CreateInstance(this);

            if (manageLayers != null)
            {
                manageLayers.Show();
                manageLayers.TopMost = true;
                manageLayers.Activate();
            }
        }

        private void manageAnimatedTilesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ManageAnimatedTilesForm manageTiles = ManageAnimatedTilesForm.CreateInstance(this);

            if (manageTiles != null)
            {
                manageTiles.Show();
                manageTiles.TopMost = true;
                manageTiles.Activate();
            }
        }

        private void managePortalsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ManagePortalsForm manageTiles = ManagePortalsForm.CreateInstance(this);

            if (manageTiles != null)
            {
                manageTiles.Show();
                manageTiles.TopMost = true;
                manageTiles.Activate();
            }
        }

        /// <summary>
        /// Map settings is shown modally, with its SaveDefaultSettings event wired to write
        /// options.xml. The TopMost and Activate calls run only after the dialog closes.
        /// </summary>
        private void configureMapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MapSettingsForm configureMap = MapSettingsForm.CreateInstance(this);

            if (configureMap != null)
            {
                configureMap.SaveDefaultSettings += (object sender2) => { SaveDefaultSettings(); };
                configureMap.ShowDialog();
                configureMap.TopMost = true;
                configureMap.Activate();

            }
        }

        private void manageShadersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ManageShadersForm manageShaders = ManageShadersForm.CreateInstance(this);

            if (manageShaders != null)
            {
                manageShaders.Show();
                manageShaders.TopMost = true;
                manageShaders.Activate();
            }
        }

        private void manageEntitiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ManageEntitiesForm manageEntities = ManageEntitiesForm.CreateInstance(this);

            if (manageEntities != null)
            {
                manageEntities.Show();
                manageEntities.TopMost = true;
                manageEntities.Activate();
            }
        }

        private void manageParticleEmittersToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ManageParticlesForm manageParticles = ManageParticlesForm.CreateInstance(this);

            if (manageParticles != null)
            {
                manageParticles.Show();
                manageParticles.TopMost = true;
                manageParticles.Activate();
            }
        }

        private void manageTerrainTypesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ManageTerrainForm manageTerrain = ManageTerrainForm.CreateInstance(this);

            if (manageTerrain != null)
            {
                manageTerrain.Show();
                manageTerrain.TopMost = true;
                manageTerrain.Activate();
            }
        }

        private void showMapSelectionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MapSelectionsForm mapSelectionsForm = MapSelectionsForm.CreateInstance(this);

            if (mapSelectionsForm != null)
            {
                mapSelectionsForm.Show();
                mapSelectionsForm.TopMost = true;
                mapSelectionsForm.Activate();
            }
        }


        private void manageEventsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ManageEventsForm manageEvents = ManageEventsForm.CreateInstance(this);

            if (manageEvents != null)
            {
                manageEvents.Show();
                manageEvents.TopMost = true;
                manageEvents.Activate();
            }

        }

        /// <summary>
        /// The world lighting form is handed the current map's LightParams.
        /// </summary>
        private void manageWorldLightingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ManageWorldLightForm manageWorldLightForm = ManageWorldLightForm.CreateInstance(this, map.LightParams);

            if (manageWorldLightForm != null)
            {
                manageWorldLightForm.Show();
                manageWorldLightForm.TopMost = true;
                manageWorldLightForm.Activate();
            }
        }

        /// <summary>
        /// The light management form is handed the light layer itself.
        /// </summary>
        private void manageLightsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ManageLightsForm manageLightForm = ManageLightsForm.CreateInstance(this, lightLayer);

            if (manageLightForm != null)
            {
                manageLightForm.Show();
                manageLightForm.TopMost = true;
                manageLightForm.Activate();
            }
        }

        #endregion

        #region Main Form Plugin Loading
        /// <summary>
        /// Scans the Plugins folder for DLLs, loads each one, and instantiates every type that
        /// implements IParadigmPlugin and carries exactly one display-name and one description
        /// attribute. Any failure within a file, including a missing attribute, shows one error box
        /// and skips that file's remaining types, while plugins already taken from it stay loaded.
        /// Each plugin then gets a Plugins menu item that activates it with the shared content
        /// manager.
        /// </summary>
        void LoadPlugins()
        {
            string pluginDirectory = FileHelper.GetAssemblyDirectory() + "/Plugins";
            string[] pluginFiles = Directory.Exists(pluginDirectory) ? Directory.GetFiles(pluginDirectory, "*.dll") : new string[0];

            foreach (string file in pluginFiles)
            {
                Assembly assembly = null;

                try
                {
                    assembly = Assembly.LoadFrom(file);
                    Type[] types = assembly.GetTypes();
                    foreach (Type type in types)
                    {
                        // The interface is matched by name through GetInterface.
                        if (type.GetInterface("IParadigmPlugin") != null)
                        {
                            if (type.GetCustomAttributes(typeof(ParadigmPluginDisplayNameAttribute), false).Length != 1)
                                throw new PluginNotValidException(type, "Plugin display name is not supported!");
                            if (type.GetCustomAttributes(typeof(ParadigmPluginDescriptionAttribute), false).Length != 1)
                                throw new PluginNotValidException(type, "Plugin description is not supported");

                            // The attribute objects' ToString supplies the name and description
                            // text.
                            string displayName = type.GetCustomAttributes(typeof(ParadigmPluginDisplayNameAttribute), false)[0].ToString();
                            string description = type.GetCustomAttributes(typeof(ParadigmPluginDescriptionAttribute), false)[0].ToString();

                            object plugin = Activator.CreateInstance(type);

                            ParadigmPlugin tempPlugin = new ParadigmPlugin(plugin as IParadigmPlugin, displayName, description);

                            pluginAssemblies.Add(System.IO.Path.GetFullPath(file));

                            loadedPlugins.Add(tempPlugin);
                        }
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, "Plugin Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // The indices line up because the menu starts with no items and one item is added per
            // plugin, in order. thePlugin is declared inside the loop body, so each click handler
            // captures its own plugin.
            for (int x = 0; x < loadedPlugins.Count; x++)
            {
                ParadigmPlugin thePlugin = loadedPlugins[x];

                pluginsToolStripMenuItem.DropDownItems.Add(thePlugin.Name);
                pluginsToolStripMenuItem.DropDownItems[x].Click += (object sender, EventArgs e) =>
                    {
                        thePlugin.Activate(contentManager);
                    };
                pluginsToolStripMenuItem.DropDownItems[x].Text = thePlugin.Name;
                pluginsToolStripMenuItem.DropDownItems[x].ToolTipText = thePlugin.Description;
            }
        }
        #endregion

        #region Main Form Internal class methods
        /// <summary>
        /// Refills the layer box with one entry per layer, marks the foreground ones, copies the
        /// foreground flags into the map and selects layer 0. With three layers flagged false,
        /// false, true the entries are "0", "1" and "2 [Fore]". mapForegroundLayers needs at least
        /// layerCount entries.
        /// </summary>
        public void UpdateLayers()
        {
            currentLayerBox.Items.Clear();

            for (int layerNum = 0; layerNum < layerCount; layerNum++)
            {
                currentLayerBox.Items.Add(Convert.ToString(layerNum));
                if (mapForegroundLayers[layerNum] == true)
                    currentLayerBox.Items[layerNum] += " [Fore]";
            }
            map.ForegroundLayers.Clear();
            map.ForegroundLayers.AddRange(mapForegroundLayers);
            currentLayerBox.SelectedIndex = 0;
            currentLayer = 0;
        }

        /// <summary>
        /// Turns the scroll values into a translation that puts the scrolled-to point at the
        /// display centre: with scroll value 500 and an 845 px wide display, X is −500 + 422 = −78.
        /// The matrix is decomposed and rebuilt from its translation alone with a Z of 1, which
        /// gives the same translation.
        /// </summary>
        public Matrix CreateDisplayTranslation()
        {
            Vector3 scale, translation;
            Quaternion rotation;

            Matrix transform = Matrix.CreateTranslation(-hScrollBar1.Value + xnaDisplay.Width / 2, -vScrollBar1.Value + xnaDisplay.Height / 2, 1f);

            transform.Decompose(out scale, out rotation, out translation);

            return Matrix.CreateTranslation(new Vector3(translation.X, translation.Y, 1f));
        }

        /// <summary>
        /// Returns just the X and Y of that translation; Render uses it to move lights and
        /// XnaMouseTileLocation uses it to undo the translation for mouse picking.
        /// </summary>
        public Vector2 TranslationVector()
        {
            Matrix translationMatrix = CreateDisplayTranslation();
            Vector3 scale, translation;
            Quaternion rotation;
            translationMatrix.Decompose(out scale, out rotation, out translation);

            return new Vector2(translation.X, translation.Y);
        }

        /// <summary>
        /// Standard wheels report 120 per notch, so each notch changes the zoom by 0.25: two
        /// notches forward from 0.5 give 1.0, and further turns stay clamped at 1. Partial notches
        /// are dropped by the integer division, while prevWheelValue still moves to the new value.
        /// </summary>
        private void CalculateZoom()
        {
            // Calculate Display Map Scale after Mouse wheel Data.
            int wheelValue = Mouse.GetState().ScrollWheelValue;
            int wheelTicks = (wheelValue - prevWheelValue) / 120;
            mapScale += wheelTicks * 0.25f;
            mapScale = (float)Math.Round(mapScale, 2);
            mapScale = MathHelper.Clamp(mapScale, 0.25f, 1f);

            prevWheelValue = wheelValue;

        }

        /// <summary>
        /// Palette tile under the mouse, with coordinates relative to whichever window
        /// Mouse.WindowHandle names; the palette's MouseEnter points that at the picture box.
        /// Integer division gives the tile: (70, 40) with 32 px tiles is (2, 1).
        /// </summary>
        Vector2 FormMouseTileLocation()
        {
            int mouseCurrentX = Mouse.GetState().X;
            int mouseCurrentY = Mouse.GetState().Y;

            return new Vector2(mouseCurrentX / mapTileSize, mouseCurrentY / mapTileSize);

        }

        /// <summary>
        /// Inverts the render transform to find the map tile under the mouse. The position is
        /// clamped to the display, shifted back by the scaled translation and divided by the zoomed
        /// tile size. At zoom 0.5, translation (100, 0) and mouse X 400, X becomes 400 − 50 = 350
        /// and the tile is 350 / 16 = 21, the same as world X 700 / 32. Division truncates toward
        /// zero, so points up to one tile left of or above the map also give 0.
        /// </summary>
        Vector2 XnaMouseTileLocation(MouseState mouseState)
        {
            int mouseCurrentX = (int)MathHelper.Clamp(mouseState.X, 0, xnaDisplay.Width);
            int mouseCurrentY = (int)MathHelper.Clamp(mouseState.Y, 0, xnaDisplay.Height);

            mouseCurrentX += (int)(-TranslationVector().X * mapScale);
            mouseCurrentY += (int)(-TranslationVector().Y * mapScale);

            int mouseTileX = (int)(mouseCurrentX / (mapTileSize * mapScale));
            int mouseTileY = (int)(mouseCurrentY / (mapTileSize * mapScale));

            return new Vector2(mouseTileX, mouseTileY);
        }

        public void UpdateSpawnLayer(MapEntityDesc entityDesc)
        {
            entityLayer.Update(entityDesc);
        }

        public void UpdateParticleLayer(MapParticleDesc particleDesc)
        {
            particleLayer.Update(particleDesc);
        }

        #endregion

        #region Tile Selection Box Events
        /// <summary>
        /// The grid is drawn first and the selection outline second, both over the tileset image.
        /// </summary>
        void tileSelectionBox_Paint(object sender, PaintEventArgs e)
        {
            DrawGrid(e.Graphics);
            DrawSelection(e.Graphics);
        }

        /// <summary>
        /// Points the XNA mouse at the picture box, so FormMouseTileLocation reads palette pixels.
        /// </summary>
        void tileSelectionBox_MouseEnter(object sender, EventArgs e)
        {
            Mouse.WindowHandle = tileSelectionBox.Handle;

        }

        void tileSelectionBox_MouseLeave(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Records the tile pressed and the button state; MouseUp finishes a selection only when
        /// this saved state shows the left button down.
        /// </summary>
        void tileSelectionBox_MouseDown(object sender, MouseEventArgs e)
        {
            Vector2 tileLocationOnForm = FormMouseTileLocation();

            selectedStartTile = tileLocationOnForm;
            prevMouseState = Mouse.GetState();
        }

        /// <summary>
        /// Completes a palette selection. Pressing and releasing on the same tile picks that tile
        /// alone; otherwise the block runs from the start tile to the end tile inclusive. Start (2,
        /// 3) and end (4, 5) give range (2, 2) and source rectangle (64, 96, 96, 96) with 32 px
        /// tiles. The range is end minus start, with no reordering.
        /// </summary>
        void tileSelectionBox_MouseUp(object sender, MouseEventArgs e)
        {
            if (prevMouseState.LeftButton == ButtonState.Pressed)
            {
                Vector2 tileLocationOnForm = FormMouseTileLocation();

                selectedEndTile = tileLocationOnForm;

                if (selectedStartTile == selectedEndTile)
                {
                    selectedMultipleTiles = false;
                    selectedTile.Position = tileLocationOnForm;
                    selectedTile.SourceRect = new Rectangle(
                        (int)tileLocationOnForm.X * mapTileSize,
                        (int)tileLocationOnForm.Y * mapTileSize,
                        mapTileSize,
                        mapTileSize);

                    // Tile IDs count row by row across the tileset: with 16 columns, tile (3, 2)
                    // is 2 × 16 + 3 = 35.
                    selectedTile.ID = (int)(tileLocationOnForm.Y * tilesetXCount + tileLocationOnForm.X);
                }
                else
                {
                    int rangeX = (int)(selectedEndTile.X - selectedStartTile.X);
                    int rangeY = (int)(selectedEndTile.Y - selectedStartTile.Y);
                    selectedTileRange = new Vector2(rangeX, rangeY);

                    selectedMultipleTiles = true;
                    selectedTile.Position = selectedStartTile;
                    selectedTile.SourceRect = new Rectangle(
                        (int)selectedStartTile.X * mapTileSize,
                        (int)selectedStartTile.Y * mapTileSize,
                        rangeX * mapTileSize + mapTileSize,
                        rangeY * mapTileSize + mapTileSize);

                    // For a block, the ID is taken from the tile where the button was released.
                    selectedTile.ID = (int)(tileLocationOnForm.Y * tilesetXCount + tileLocationOnForm.X);
                }
            }

            // Stored for the next MouseUp test; Logic also reads and overwrites this field.
            prevMouseState = Mouse.GetState();
        }

        /// <summary>
        /// Outlines the selection's tileset pixel rectangle; nothing is drawn while the palette has
        /// no image.
        /// </summary>
        void DrawSelection(Graphics g)
        {
            if (tileSelectionBox.Image != null)
            {

                g.DrawRectangle(selectedPen,
                    selectedTile.SourceRect.X,
                    selectedTile.SourceRect.Y,
                    selectedTile.SourceRect.Width,
                    selectedTile.SourceRect.Height);

            }
        }

        /// <summary>
        /// Draws grid lines at tile boundaries measured from the image's left and top edges, at
        /// multiples of the tile size below the image size in tiles: 0 to 480 for a 512 px image
        /// with 32 px tiles. Each vertical line is redrawn once per row.
        /// </summary>
        void DrawGrid(Graphics g)
        {
            if (tileSelectionBox.Image != null)
            {
                for (int rowNum = 0; rowNum < tileSelectionBox.Image.Height / mapTileSize; rowNum++)
                {
                    for (int columnNum = 0; columnNum < tileSelectionBox.Image.Width / mapTileSize; columnNum++)
                    {
                        g.DrawLine(gridPen, columnNum * mapTileSize, 0, columnNum * mapTileSize, tileSelectionBox.Image.Height);
                    }
                    g.DrawLine(gridPen, 0, rowNum * mapTileSize, tileSelectionBox.Image.Width, rowNum * mapTileSize);
                }
            }
        }
        #endregion
        #endregion

        #region Updates Form Tool Handling

        #endregion
        #region Events

        /// <summary>
        /// Maps the brush box's display text to a brush. The strings have to match the designer's
        /// item list exactly, and text with no match leaves the brush unchanged. "Collision - None"
        /// selects Collision_Passable.
        /// </summary>
        private void currentBrushBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (Convert.ToString(currentBrushBox.SelectedItem))
            {
                case "None":
                    currentBrush = EditorBrush.None;
                    break;
                case "Tile Draw":
                    currentBrush = EditorBrush.Tile_Draw;
                    break;
                case "Tile Layer Fill":
                    currentBrush = EditorBrush.Tile_Layer_Fill;
                    break;
                case "Animated Tile Draw":
                    currentBrush = EditorBrush.Animated_Tile_Draw;
                    break;
                case "Animated Tile Layer Fill":
                    currentBrush = EditorBrush.Animated_Tile_Layer_Fill;
                    break;
                case "Erase Tiles":
                    currentBrush = EditorBrush.Tile_Erase;
                    break;
                case "Collision - None":
                    currentBrush = EditorBrush.Collision_Passable;
                    break;
                case "Collision - Impassible":
                    currentBrush = EditorBrush.Collision_Impassable;
                    break;
                case "Collision - Slope Down":
                    currentBrush = EditorBrush.Collision_SlopeDown;
                    break;
                case "Collision - Slope Up":
                    currentBrush = EditorBrush.Collision_SlopeUp;
                    break;
                case "Collision - Platform":
                    currentBrush = EditorBrush.Collision_Platform;
                    break;
                case "Collision - Abnormal":
                    currentBrush = EditorBrush.Collision_Abnormal;
                    break;
                case "Collision - NPC":
                    currentBrush = EditorBrush.Collision_NPC;
                    break;
                case "Entity Draw":
                    currentBrush = EditorBrush.Entity_Draw;
                    break;
                case "Entity Erase":
                    currentBrush = EditorBrush.Entity_Erase;
                    break;
                case "Mass Entity Erase":
                    currentBrush = EditorBrush.Mass_Entity_Erase;
                    break;
                case "Particle Emitter Draw":
                    currentBrush = EditorBrush.Particle_Emitter_Draw;
                    break;
                case "Particle Emitter Erase":
                    currentBrush = EditorBrush.Particle_Emitter_Erase;
                    break;
                case "Portal Draw":
                    currentBrush = EditorBrush.Portal_Draw;
                    break;
                case "Event Region Draw":
                    currentBrush = EditorBrush.Event_Region_Draw;
                    break;
                case "Shader Region Draw":
                    currentBrush = EditorBrush.Shader_Region_Draw;
                    break;
                case "Terrain Draw":
                    currentBrush = EditorBrush.Terrain_Draw;
                    break;
                case "Terrain Erase":
                    currentBrush = EditorBrush.Terrain_Erase;
                    break;
                case "Hazard - None":
                    currentBrush = EditorBrush.Hazard_None;
                    break;
                case "Hazard - Damage":
                    currentBrush = EditorBrush.Hazard_Damage;
                    break;
                case "Lighting":
                    currentBrush = EditorBrush.Lighting;
                    break;
            }
        }

        private void currentLayerBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            currentLayer = currentLayerBox.SelectedIndex;
        }

        #endregion
        /// <summary>
        /// Retargets only while this form is active. Pointing the XNA mouse at the tool strip makes
        /// the display-handle tests in Logic and Render fail, so moving onto the toolbar stops
        /// editing and hides the brush cursor.
        /// </summary>
        private void toolStrip1_MouseEnter(object sender, EventArgs e)
        {
            if (MainForm.ActiveForm == this)
                Mouse.WindowHandle = toolStrip1.Handle;
        }

        /// <summary>
        /// Leaving the display points the XNA mouse at the form itself, which likewise stops edits
        /// and hides the brush cursor.
        /// </summary>
        private void xnaDisplay_MouseLeave(object sender, EventArgs e)
        {
            if (MainForm.ActiveForm == this)
                Mouse.WindowHandle = this.Handle;
        }

        /// <summary>
        /// Entering the display while this form is active gives it focus and routes the XNA mouse
        /// to it, which enables editing in Logic.
        /// </summary>
        private void xnaDisplay_MouseEnter(object sender, EventArgs e)
        {
            if (MainForm.ActiveForm == this)
            {
                xnaDisplay.Focus();
                Mouse.WindowHandle = xnaDisplay.Handle;
            }
        }
        /// <summary>
        /// Unlike MouseEnter, a press routes the mouse to the display without checking which form
        /// is active.
        /// </summary>
        private void xnaDisplay_MouseDown(object sender, MouseEventArgs e)
        {
            Mouse.WindowHandle = xnaDisplay.Handle;
        }

        /// <summary>
        /// On a right-click with the entity brush, finds the entity under the reticle, searching
        /// from the end of the list so the last-added overlapping entity is chosen. It then saves
        /// the reticle bounds and opens the ID menu at the click point. Other brushes ignore
        /// right-clicks.
        /// </summary>
        private void xnaDisplay_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                System.Drawing.Point point = new System.Drawing.Point(e.X, e.Y);
                switch (currentBrush)
                {
                    case EditorBrush.Entity_Draw:
                        MapEntity entity = null;

                        for (int i = entityLayer.EntityList.Count - 1; i >= 0; i--)
                        {
                            if (entityLayer.EntityList[i].BoundingRectangle.Intersects(selectionReticle.BoundingRectangle))
                            {
                                entity = entityLayer.EntityList[i];
                                break;
                            }
                        }

                        if (entity != null)
                        {
                            prevSelectionRectBounds = selectionReticle.BoundingRectangle;
                            entityIDCM.Show(xnaDisplay, point);
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Rebuilds the three render targets when the screen's display mode changes. The targets
        /// match the display mode rather than the control, so ordinary resizing keeps them. The
        /// deferred renderer is told the new resolution only after it has been initialized.
        /// </summary>
        private void xnaDisplay_SizeChanged(object sender, EventArgs e)
        {
            if (!xnaInitialized)
                return;

            int resolutionWidth = GraphicsDevice.DisplayMode.Width;
            int resolutionHeight = GraphicsDevice.DisplayMode.Height;
            Vector2 curRenderResolution = new Vector2(resolutionWidth, resolutionHeight);

            // No need to update the matrices if the resolution hasn't changed
            if (curRenderResolution == prevRenderResolution)
                return;

            // resolution has changed, need to update render targets to new resolution!
            colorTarget.Dispose();
            normalTarget.Dispose();
            depthTarget.Dispose();

            // Create a new color target, to which the original image gets rendered
            colorTarget = new RenderTarget2D(GraphicsDevice, resolutionWidth, resolutionHeight, 1, GraphicsDevice.PresentationParameters.BackBufferFormat);
            normalTarget = new RenderTarget2D(GraphicsDevice, resolutionWidth, resolutionHeight, 1, GraphicsDevice.PresentationParameters.BackBufferFormat);
            depthTarget = new RenderTarget2D(GraphicsDevice, resolutionWidth, resolutionHeight, 1, GraphicsDevice.PresentationParameters.BackBufferFormat);

            if (deferredRenderer.IsInitialized) deferredRenderer.UpdateResolution(GraphicsDevice);

            prevRenderResolution = curRenderResolution;

        }

        /// <summary>
        /// GenerateNewMap uses the layers that xnaDisplay_OnInitialize creates, so that handler has
        /// to run before the form loads. The palette selection then starts with ID −1 at the origin
        /// and an empty source rectangle.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            GenerateNewMap();
            UpdateLayers();

            selectedTile = new SelectedTile(-1, Vector2.Zero, Rectangle.Empty);
        }

        /// <summary>
        /// Finds the entity again from the bounds saved at the right-click, asks for a new ID in a
        /// modal dialog and assigns it when confirmed. Any exception from the assignment is shown
        /// in a message box.
        /// </summary>
        private void editEntityIDCMItem_Click(object sender, EventArgs e)
        {
            MapEntity entity = null;

            for (int i = entityLayer.EntityList.Count - 1; i >= 0; i--)
            {
                if (entityLayer.EntityList[i].BoundingRectangle.Intersects(prevSelectionRectBounds))
                {
                    entity = entityLayer.EntityList[i];
                    break;
                }
            }

            if (entity != null)
            {

                EntityIDForm editForm = new EntityIDForm(entity.ID);
                editForm.TopMost = true;
                editForm.ShowDialog();

                if (editForm.DialogResult == DialogResult.OK)
                {
                    try
                    {
                        entity.ID = editForm.EntityID;
                    }
                    catch (Exception exception)
                    {
                        MessageBox.Show(exception.Message);
                    }
                }
            }
        }
        

        /// <summary>
        /// Runs once the display has a graphics device. It creates the sprite batch, every overlay
        /// layer and input handler, and loads the font, reticle and particle textures through the
        /// runtime content manager. Render targets are made at the screen's display-mode size, then
        /// the deferred renderer is built, and only then is xnaInitialized set, so layout events
        /// can start rebuilding the targets.
        /// </summary>
        private void xnaDisplay_OnInitialize(object sender, EventArgs e)
        {
            spriteBatch = new SpriteBatch(xnaDisplay.GraphicsDevice);

            collisionLayer = new CollisionLayer(this, GraphicsDevice);
            hazardLayer = new HazardLayer(this, GraphicsDevice);
            entityLayer = new EntityLayer(this, GraphicsDevice);
            particleLayer = new ParticleLayer(this, GraphicsDevice);
            portalLayer = new PortalLayer(this, GraphicsDevice);
            shaderEffectLayer = new ShaderEffectLayer(this, GraphicsDevice);
            terrainLayer = new TerrainLayer(this, GraphicsDevice);
            eventLayer = new EventLayer(this, GraphicsDevice);
            tileCoordLayer = new TileCoordLayer(this, GraphicsDevice);
            lightLayer = new LightLayer(this, GraphicsDevice);

            mouseSelectionHandler = new MouseSelectionHandler(this, GraphicsDevice);
            // The light input handler is given the light layer created just above, so it must be
            // created after that layer.
            lightLayerInputHandler = new LightLayerInputHandler(this, lightLayer);
            
            // Load texture content.
            string assemblyLocation = FileHelper.GetAssemblyDirectory();
            string error;
            // Load spritefont.
            spriteFont = contentManager.LoadContent<SpriteFont>(
                assemblyLocation + "/" + fontLocation, null, "FontDescriptionProcessor", out error, false, false);

            //Load selection Reticule.
            Texture2D reticleTexture = contentManager.LoadContent<Texture2D>(
                assemblyLocation + "/" + selectTexture,
                null, null, out error, false, false);

            // The reticle starts at the default tile size; LoadMap resizes it to match each loaded
            // map.
            selectionReticle = new SelectionReticle(reticleTexture, mapTileSize);

            //Load particle texture.
            particleTexture = 
                contentManager.LoadContent<Texture2D>(
                assemblyLocation + "/" + particleTextureFile, 
                null, null, out error, false, false);

            // Initialize particle manager.
            particleManager = new ParticleManager(spriteBatch);
            // EntityRenderer is static and is initialized here once, before any frame calls
            // UpdateEntityRenderer.
            EntityRenderer.Initialize();

            int resolutionWidth = GraphicsDevice.DisplayMode.Width;
            int resolutionHeight = GraphicsDevice.DisplayMode.Height;
            prevRenderResolution = new Vector2(resolutionWidth, resolutionHeight);

           
            // Create a new color target, to which the original image gets rendered
            colorTarget = new RenderTarget2D(GraphicsDevice, resolutionWidth, resolutionHeight, 1, GraphicsDevice.PresentationParameters.BackBufferFormat);
            normalTarget = new RenderTarget2D(GraphicsDevice, resolutionWidth, resolutionHeight, 1, GraphicsDevice.PresentationParameters.BackBufferFormat);
            depthTarget = new RenderTarget2D(GraphicsDevice, resolutionWidth, resolutionHeight, 1, GraphicsDevice.PresentationParameters.BackBufferFormat);

            // Initialize Deferred Renderer content.
            InitializeDeferredRenderer();

            this.xnaInitialized = true;
        }

        /// <summary>
        /// Asset type a map gets unless options.xml gives another.
        /// </summary>
        const string defaultMapAssetType = "ParadigmEngine.TileEngine.Map";
        /// <summary>
        /// Number of tile layers in a new map; defaultForegroundData holds one flag for each.
        /// </summary>
        const int minLayerCount = 3;
        /// <summary>
        /// Margin, in tiles, that Logic's scroll ranges add around the map.
        /// </summary>
        const int bufferTiles = 5;
        /// <summary>
        /// Cell value for new or padded tiles and for the hazard and terrain cells of a new map or
        /// of added rows and columns.
        /// </summary>
        const string newTile = "-1";
        /// <summary>
        /// Folder names the file dialogs resolve against the assembly directory.
        /// </summary>
        const string mapDirectory = "Maps";
        const string tileDirectory = "Tiles";
        /// <summary>
        /// Content paths relative to the assembly directory, loaded in xnaDisplay_OnInitialize.
        /// </summary>
        const string fontLocation = "Content/font.spritefont";
        const string selectTexture = "Content/reticle.png";
        const string particleTextureFile = "Content/paradigm_particles.png";
        /// <summary>
        /// Started in the constructor and read by OnDraw to build each frame's GameTime.
        /// </summary>
        Stopwatch timer;
        TimeSpan lastUpdate;
    }
}
