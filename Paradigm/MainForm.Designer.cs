namespace Paradigm
{
    public partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newMapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadXMLMapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadTileTextureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showMapSelectionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showLayerShadingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showCollisionLayerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showHazardLayerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showTerrainLayerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showTerrainLabelsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showSpawnLayerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showEntityLabelsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showParticleEmittersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showParticleMarkersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showParticleLabelsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showPortalLayerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showEventRegionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showShaderLayerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showForegroundHighlightToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showTileGridToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showTileCoordinatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.showLightLayerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showLightLabelsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.zOrderEntitiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lightingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.useDeferredRendererToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.manageWorldLightingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manageLightsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mapSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configureMapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mapObjectsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manageLayersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manageAnimatedTilesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manageEntitiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manageParticleEmittersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.managePortalsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manageEventsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manageShadersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.manageTerrainTypesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pluginsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.xnaDisplay = new ParadigmCommon.XNADisplay();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
            this.tileSelectionBox = new System.Windows.Forms.PictureBox();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.currentBrushBox = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.currentLayerBox = new System.Windows.Forms.ToolStripComboBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.entityIDCM = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.editEntityIDCMItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.mouseCoordLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.tileCoordLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tileSelectionBox)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.entityIDCM.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.showToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.lightingToolStripMenuItem,
            this.mapSettingsToolStripMenuItem,
            this.mapObjectsToolStripMenuItem,
            this.pluginsToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1223, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newMapToolStripMenuItem,
            this.loadXMLMapToolStripMenuItem,
            this.loadTileTextureToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // newMapToolStripMenuItem
            // 
            this.newMapToolStripMenuItem.Name = "newMapToolStripMenuItem";
            this.newMapToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.newMapToolStripMenuItem.Text = "New";
            this.newMapToolStripMenuItem.Click += new System.EventHandler(this.newMapToolStripMenuItem_Click);
            // 
            // loadXMLMapToolStripMenuItem
            // 
            this.loadXMLMapToolStripMenuItem.Name = "loadXMLMapToolStripMenuItem";
            this.loadXMLMapToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.loadXMLMapToolStripMenuItem.Text = "Load XML Map";
            this.loadXMLMapToolStripMenuItem.Click += new System.EventHandler(this.loadXMLMapToolStripMenuItem_Click);
            // 
            // loadTileTextureToolStripMenuItem
            // 
            this.loadTileTextureToolStripMenuItem.Name = "loadTileTextureToolStripMenuItem";
            this.loadTileTextureToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.loadTileTextureToolStripMenuItem.Text = "Load Tile Texture";
            this.loadTileTextureToolStripMenuItem.Click += new System.EventHandler(this.loadTileTextureToolStripMenuItem_Click);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.saveToolStripMenuItem.Text = "Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(164, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // showToolStripMenuItem
            // 
            this.showToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showMapSelectionsToolStripMenuItem});
            this.showToolStripMenuItem.Name = "showToolStripMenuItem";
            this.showToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            this.showToolStripMenuItem.Text = "Show";
            // 
            // showMapSelectionsToolStripMenuItem
            // 
            this.showMapSelectionsToolStripMenuItem.Name = "showMapSelectionsToolStripMenuItem";
            this.showMapSelectionsToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.showMapSelectionsToolStripMenuItem.Text = "Show Selection Window";
            this.showMapSelectionsToolStripMenuItem.Click += new System.EventHandler(this.showMapSelectionsToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showLayerShadingToolStripMenuItem,
            this.showCollisionLayerToolStripMenuItem,
            this.showHazardLayerToolStripMenuItem,
            this.showTerrainLayerToolStripMenuItem,
            this.showSpawnLayerToolStripMenuItem,
            this.showParticleEmittersToolStripMenuItem,
            this.showPortalLayerToolStripMenuItem,
            this.showEventRegionsToolStripMenuItem,
            this.showShaderLayerToolStripMenuItem,
            this.showForegroundHighlightToolStripMenuItem,
            this.showTileGridToolStripMenuItem,
            this.toolStripSeparator3,
            this.showLightLayerToolStripMenuItem,
            this.toolStripSeparator2,
            this.zOrderEntitiesToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(116, 20);
            this.viewToolStripMenuItem.Text = "Map View Options";
            // 
            // showLayerShadingToolStripMenuItem
            // 
            this.showLayerShadingToolStripMenuItem.Checked = true;
            this.showLayerShadingToolStripMenuItem.CheckOnClick = true;
            this.showLayerShadingToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showLayerShadingToolStripMenuItem.Name = "showLayerShadingToolStripMenuItem";
            this.showLayerShadingToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.showLayerShadingToolStripMenuItem.Text = "Show Layer Shading";
            this.showLayerShadingToolStripMenuItem.ToolTipText = "Display shading on layers depending on the currently selected layer.";
            // 
            // showCollisionLayerToolStripMenuItem
            // 
            this.showCollisionLayerToolStripMenuItem.Checked = true;
            this.showCollisionLayerToolStripMenuItem.CheckOnClick = true;
            this.showCollisionLayerToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showCollisionLayerToolStripMenuItem.Name = "showCollisionLayerToolStripMenuItem";
            this.showCollisionLayerToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.showCollisionLayerToolStripMenuItem.Text = "Show Collision Mapping";
            this.showCollisionLayerToolStripMenuItem.ToolTipText = "Show all collision map data as an overlay.";
            // 
            // showHazardLayerToolStripMenuItem
            // 
            this.showHazardLayerToolStripMenuItem.Checked = true;
            this.showHazardLayerToolStripMenuItem.CheckOnClick = true;
            this.showHazardLayerToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showHazardLayerToolStripMenuItem.Name = "showHazardLayerToolStripMenuItem";
            this.showHazardLayerToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.showHazardLayerToolStripMenuItem.Text = "Show Hazard Mapping";
            this.showHazardLayerToolStripMenuItem.ToolTipText = "Show all hazard map data as an overlay.";
            // 
            // showTerrainLayerToolStripMenuItem
            // 
            this.showTerrainLayerToolStripMenuItem.Checked = true;
            this.showTerrainLayerToolStripMenuItem.CheckOnClick = true;
            this.showTerrainLayerToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showTerrainLayerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showTerrainLabelsToolStripMenuItem});
            this.showTerrainLayerToolStripMenuItem.Name = "showTerrainLayerToolStripMenuItem";
            this.showTerrainLayerToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.showTerrainLayerToolStripMenuItem.Text = "Show Terrain Mapping";
            this.showTerrainLayerToolStripMenuItem.ToolTipText = "Show all terrain map data as an overlay.";
            // 
            // showTerrainLabelsToolStripMenuItem
            // 
            this.showTerrainLabelsToolStripMenuItem.Checked = true;
            this.showTerrainLabelsToolStripMenuItem.CheckOnClick = true;
            this.showTerrainLabelsToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showTerrainLabelsToolStripMenuItem.Name = "showTerrainLabelsToolStripMenuItem";
            this.showTerrainLabelsToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.showTerrainLabelsToolStripMenuItem.Text = "Show Labels";
            // 
            // showSpawnLayerToolStripMenuItem
            // 
            this.showSpawnLayerToolStripMenuItem.Checked = true;
            this.showSpawnLayerToolStripMenuItem.CheckOnClick = true;
            this.showSpawnLayerToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showSpawnLayerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showEntityLabelsToolStripMenuItem});
            this.showSpawnLayerToolStripMenuItem.Name = "showSpawnLayerToolStripMenuItem";
            this.showSpawnLayerToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.showSpawnLayerToolStripMenuItem.Text = "Show Entities/Spawn Points";
            this.showSpawnLayerToolStripMenuItem.ToolTipText = "Display map entity / spawn markers on the map.";
            // 
            // showEntityLabelsToolStripMenuItem
            // 
            this.showEntityLabelsToolStripMenuItem.Checked = true;
            this.showEntityLabelsToolStripMenuItem.CheckOnClick = true;
            this.showEntityLabelsToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showEntityLabelsToolStripMenuItem.Name = "showEntityLabelsToolStripMenuItem";
            this.showEntityLabelsToolStripMenuItem.Size = new System.Drawing.Size(139, 22);
            this.showEntityLabelsToolStripMenuItem.Text = "Show Labels";
            this.showEntityLabelsToolStripMenuItem.ToolTipText = "Display entity labels on the map.";
            // 
            // showParticleEmittersToolStripMenuItem
            // 
            this.showParticleEmittersToolStripMenuItem.Checked = true;
            this.showParticleEmittersToolStripMenuItem.CheckOnClick = true;
            this.showParticleEmittersToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showParticleEmittersToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showParticleMarkersToolStripMenuItem,
            this.showParticleLabelsToolStripMenuItem});
            this.showParticleEmittersToolStripMenuItem.Name = "showParticleEmittersToolStripMenuItem";
            this.showParticleEmittersToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.showParticleEmittersToolStripMenuItem.Text = "Show Particle Emitters";
            this.showParticleEmittersToolStripMenuItem.ToolTipText = "Display particle emitters on the map.";
            // 
            // showParticleMarkersToolStripMenuItem
            // 
            this.showParticleMarkersToolStripMenuItem.Checked = true;
            this.showParticleMarkersToolStripMenuItem.CheckOnClick = true;
            this.showParticleMarkersToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showParticleMarkersToolStripMenuItem.Name = "showParticleMarkersToolStripMenuItem";
            this.showParticleMarkersToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.showParticleMarkersToolStripMenuItem.Text = "Show Markers";
            this.showParticleMarkersToolStripMenuItem.ToolTipText = "Display particle emitter markers on the map.";
            // 
            // showParticleLabelsToolStripMenuItem
            // 
            this.showParticleLabelsToolStripMenuItem.Checked = true;
            this.showParticleLabelsToolStripMenuItem.CheckOnClick = true;
            this.showParticleLabelsToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showParticleLabelsToolStripMenuItem.Name = "showParticleLabelsToolStripMenuItem";
            this.showParticleLabelsToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.showParticleLabelsToolStripMenuItem.Text = "Show Labels";
            this.showParticleLabelsToolStripMenuItem.ToolTipText = "Display particle emitter labelson the map.";
            // 
            // showPortalLayerToolStripMenuItem
            // 
            this.showPortalLayerToolStripMenuItem.Checked = true;
            this.showPortalLayerToolStripMenuItem.CheckOnClick = true;
            this.showPortalLayerToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showPortalLayerToolStripMenuItem.Name = "showPortalLayerToolStripMenuItem";
            this.showPortalLayerToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.showPortalLayerToolStripMenuItem.Text = "Show Portals";
            this.showPortalLayerToolStripMenuItem.ToolTipText = "Display portal regions as an overlay.";
            // 
            // showEventRegionsToolStripMenuItem
            // 
            this.showEventRegionsToolStripMenuItem.Checked = true;
            this.showEventRegionsToolStripMenuItem.CheckOnClick = true;
            this.showEventRegionsToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showEventRegionsToolStripMenuItem.Name = "showEventRegionsToolStripMenuItem";
            this.showEventRegionsToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.showEventRegionsToolStripMenuItem.Text = "Show Event Regions";
            this.showEventRegionsToolStripMenuItem.ToolTipText = "Display event regions as an overlay.";
            // 
            // showShaderLayerToolStripMenuItem
            // 
            this.showShaderLayerToolStripMenuItem.Checked = true;
            this.showShaderLayerToolStripMenuItem.CheckOnClick = true;
            this.showShaderLayerToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showShaderLayerToolStripMenuItem.Name = "showShaderLayerToolStripMenuItem";
            this.showShaderLayerToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.showShaderLayerToolStripMenuItem.Text = "Show Shader Regions";
            this.showShaderLayerToolStripMenuItem.ToolTipText = "Display shader regions as an overlay.";
            // 
            // showForegroundHighlightToolStripMenuItem
            // 
            this.showForegroundHighlightToolStripMenuItem.CheckOnClick = true;
            this.showForegroundHighlightToolStripMenuItem.Name = "showForegroundHighlightToolStripMenuItem";
            this.showForegroundHighlightToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.showForegroundHighlightToolStripMenuItem.Text = "Show Foreground Highlight";
            this.showForegroundHighlightToolStripMenuItem.ToolTipText = "Highlight foreground layers.";
            // 
            // showTileGridToolStripMenuItem
            // 
            this.showTileGridToolStripMenuItem.CheckOnClick = true;
            this.showTileGridToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showTileCoordinatesToolStripMenuItem});
            this.showTileGridToolStripMenuItem.Name = "showTileGridToolStripMenuItem";
            this.showTileGridToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.showTileGridToolStripMenuItem.Text = "Show Tile Grid";
            this.showTileGridToolStripMenuItem.ToolTipText = "Show a grid overlay over the map.";
            // 
            // showTileCoordinatesToolStripMenuItem
            // 
            this.showTileCoordinatesToolStripMenuItem.CheckOnClick = true;
            this.showTileCoordinatesToolStripMenuItem.Name = "showTileCoordinatesToolStripMenuItem";
            this.showTileCoordinatesToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.showTileCoordinatesToolStripMenuItem.Text = "Show Tile Coordinates";
            this.showTileCoordinatesToolStripMenuItem.ToolTipText = "Show tile coordinates as an overlay.";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(218, 6);
            // 
            // showLightLayerToolStripMenuItem
            // 
            this.showLightLayerToolStripMenuItem.CheckOnClick = true;
            this.showLightLayerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showLightLabelsToolStripMenuItem});
            this.showLightLayerToolStripMenuItem.Name = "showLightLayerToolStripMenuItem";
            this.showLightLayerToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.showLightLayerToolStripMenuItem.Text = "Show Light Controls";
            this.showLightLayerToolStripMenuItem.ToolTipText = "Show lighting controls.";
            // 
            // showLightLabelsToolStripMenuItem
            // 
            this.showLightLabelsToolStripMenuItem.CheckOnClick = true;
            this.showLightLabelsToolStripMenuItem.Name = "showLightLabelsToolStripMenuItem";
            this.showLightLabelsToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.showLightLabelsToolStripMenuItem.Text = "Show Light Labels";
            this.showLightLabelsToolStripMenuItem.ToolTipText = "Show light labels.";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(218, 6);
            // 
            // zOrderEntitiesToolStripMenuItem
            // 
            this.zOrderEntitiesToolStripMenuItem.Checked = true;
            this.zOrderEntitiesToolStripMenuItem.CheckOnClick = true;
            this.zOrderEntitiesToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.zOrderEntitiesToolStripMenuItem.Name = "zOrderEntitiesToolStripMenuItem";
            this.zOrderEntitiesToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.zOrderEntitiesToolStripMenuItem.Text = "Z Order Entities";
            this.zOrderEntitiesToolStripMenuItem.ToolTipText = "Use 2D Z-Orderring when rendering entities.  Uses entity Y coordinate for comparison.";
            // 
            // lightingToolStripMenuItem
            // 
            this.lightingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.useDeferredRendererToolStripMenuItem,
            this.toolStripSeparator1,
            this.manageWorldLightingToolStripMenuItem,
            this.manageLightsToolStripMenuItem});
            this.lightingToolStripMenuItem.Name = "lightingToolStripMenuItem";
            this.lightingToolStripMenuItem.Size = new System.Drawing.Size(63, 20);
            this.lightingToolStripMenuItem.Text = "Lighting";
            // 
            // useDeferredRendererToolStripMenuItem
            // 
            this.useDeferredRendererToolStripMenuItem.Checked = true;
            this.useDeferredRendererToolStripMenuItem.CheckOnClick = true;
            this.useDeferredRendererToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.useDeferredRendererToolStripMenuItem.Name = "useDeferredRendererToolStripMenuItem";
            this.useDeferredRendererToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.useDeferredRendererToolStripMenuItem.Text = "Use Deferred Renderer";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(196, 6);
            // 
            // manageWorldLightingToolStripMenuItem
            // 
            this.manageWorldLightingToolStripMenuItem.Name = "manageWorldLightingToolStripMenuItem";
            this.manageWorldLightingToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.manageWorldLightingToolStripMenuItem.Text = "Manage World Lighting";
            this.manageWorldLightingToolStripMenuItem.Click += new System.EventHandler(this.manageWorldLightingToolStripMenuItem_Click);
            // 
            // manageLightsToolStripMenuItem
            // 
            this.manageLightsToolStripMenuItem.Name = "manageLightsToolStripMenuItem";
            this.manageLightsToolStripMenuItem.Size = new System.Drawing.Size(199, 22);
            this.manageLightsToolStripMenuItem.Text = "Manage Lights";
            this.manageLightsToolStripMenuItem.Click += new System.EventHandler(this.manageLightsToolStripMenuItem_Click);
            // 
            // mapSettingsToolStripMenuItem
            // 
            this.mapSettingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.configureMapToolStripMenuItem});
            this.mapSettingsToolStripMenuItem.Name = "mapSettingsToolStripMenuItem";
            this.mapSettingsToolStripMenuItem.Size = new System.Drawing.Size(88, 20);
            this.mapSettingsToolStripMenuItem.Text = "Map Settings";
            // 
            // configureMapToolStripMenuItem
            // 
            this.configureMapToolStripMenuItem.Name = "configureMapToolStripMenuItem";
            this.configureMapToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.configureMapToolStripMenuItem.Text = "Configure";
            this.configureMapToolStripMenuItem.Click += new System.EventHandler(this.configureMapToolStripMenuItem_Click);
            // 
            // mapObjectsToolStripMenuItem
            // 
            this.mapObjectsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.manageLayersToolStripMenuItem,
            this.manageAnimatedTilesToolStripMenuItem,
            this.manageEntitiesToolStripMenuItem,
            this.manageParticleEmittersToolStripMenuItem,
            this.managePortalsToolStripMenuItem,
            this.manageEventsToolStripMenuItem,
            this.manageShadersToolStripMenuItem,
            this.manageTerrainTypesToolStripMenuItem});
            this.mapObjectsToolStripMenuItem.Name = "mapObjectsToolStripMenuItem";
            this.mapObjectsToolStripMenuItem.Size = new System.Drawing.Size(86, 20);
            this.mapObjectsToolStripMenuItem.Text = "Map Objects";
            // 
            // manageLayersToolStripMenuItem
            // 
            this.manageLayersToolStripMenuItem.Name = "manageLayersToolStripMenuItem";
            this.manageLayersToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.manageLayersToolStripMenuItem.Text = "Manage Layers";
            this.manageLayersToolStripMenuItem.Click += new System.EventHandler(this.manageLayersToolStripMenuItem_Click);
            // 
            // manageAnimatedTilesToolStripMenuItem
            // 
            this.manageAnimatedTilesToolStripMenuItem.Name = "manageAnimatedTilesToolStripMenuItem";
            this.manageAnimatedTilesToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.manageAnimatedTilesToolStripMenuItem.Text = "Manage Animated Tiles";
            this.manageAnimatedTilesToolStripMenuItem.Click += new System.EventHandler(this.manageAnimatedTilesToolStripMenuItem_Click);
            // 
            // manageEntitiesToolStripMenuItem
            // 
            this.manageEntitiesToolStripMenuItem.Name = "manageEntitiesToolStripMenuItem";
            this.manageEntitiesToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.manageEntitiesToolStripMenuItem.Text = "Manage Entities";
            this.manageEntitiesToolStripMenuItem.Click += new System.EventHandler(this.manageEntitiesToolStripMenuItem_Click);
            // 
            // manageParticleEmittersToolStripMenuItem
            // 
            this.manageParticleEmittersToolStripMenuItem.Name = "manageParticleEmittersToolStripMenuItem";
            this.manageParticleEmittersToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.manageParticleEmittersToolStripMenuItem.Text = "Manage Particle Emitters";
            this.manageParticleEmittersToolStripMenuItem.Click += new System.EventHandler(this.manageParticleEmittersToolStripMenuItem_Click);
            // 
            // managePortalsToolStripMenuItem
            // 
            this.managePortalsToolStripMenuItem.Name = "managePortalsToolStripMenuItem";
            this.managePortalsToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.managePortalsToolStripMenuItem.Text = "Manage Portals";
            this.managePortalsToolStripMenuItem.Click += new System.EventHandler(this.managePortalsToolStripMenuItem_Click);
            // 
            // manageEventsToolStripMenuItem
            // 
            this.manageEventsToolStripMenuItem.Name = "manageEventsToolStripMenuItem";
            this.manageEventsToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.manageEventsToolStripMenuItem.Text = "Manage Events";
            this.manageEventsToolStripMenuItem.Click += new System.EventHandler(this.manageEventsToolStripMenuItem_Click);
            // 
            // manageShadersToolStripMenuItem
            // 
            this.manageShadersToolStripMenuItem.Name = "manageShadersToolStripMenuItem";
            this.manageShadersToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.manageShadersToolStripMenuItem.Text = "Manage Shaders";
            this.manageShadersToolStripMenuItem.Click += new System.EventHandler(this.manageShadersToolStripMenuItem_Click);
            // 
            // manageTerrainTypesToolStripMenuItem
            // 
            this.manageTerrainTypesToolStripMenuItem.Name = "manageTerrainTypesToolStripMenuItem";
            this.manageTerrainTypesToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.manageTerrainTypesToolStripMenuItem.Text = "Manage Terrain Types";
            this.manageTerrainTypesToolStripMenuItem.Click += new System.EventHandler(this.manageTerrainTypesToolStripMenuItem_Click);
            // 
            // pluginsToolStripMenuItem
            // 
            this.pluginsToolStripMenuItem.Name = "pluginsToolStripMenuItem";
            this.pluginsToolStripMenuItem.Size = new System.Drawing.Size(58, 20);
            this.pluginsToolStripMenuItem.Text = "Plugins";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainer1.Location = new System.Drawing.Point(1, 52);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.xnaDisplay);
            this.splitContainer1.Panel1.Controls.Add(this.vScrollBar1);
            this.splitContainer1.Panel1.Controls.Add(this.hScrollBar1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.AutoScroll = true;
            this.splitContainer1.Panel2.Controls.Add(this.tileSelectionBox);
            this.splitContainer1.Size = new System.Drawing.Size(1222, 567);
            this.splitContainer1.SplitterDistance = 868;
            this.splitContainer1.TabIndex = 5;
            // 
            // xnaDisplay
            // 
            this.xnaDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.xnaDisplay.Location = new System.Drawing.Point(3, 5);
            this.xnaDisplay.Name = "xnaDisplay";
            this.xnaDisplay.Size = new System.Drawing.Size(845, 538);
            this.xnaDisplay.TabIndex = 0;
            this.xnaDisplay.Text = "xnaDisplay";
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.vScrollBar1.Location = new System.Drawing.Point(851, 0);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(17, 563);
            this.vScrollBar1.TabIndex = 3;
            // 
            // hScrollBar1
            // 
            this.hScrollBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.hScrollBar1.Location = new System.Drawing.Point(8, 546);
            this.hScrollBar1.Name = "hScrollBar1";
            this.hScrollBar1.Size = new System.Drawing.Size(843, 17);
            this.hScrollBar1.TabIndex = 2;
            // 
            // tileSelectionBox
            // 
            this.tileSelectionBox.Location = new System.Drawing.Point(3, 5);
            this.tileSelectionBox.Name = "tileSelectionBox";
            this.tileSelectionBox.Size = new System.Drawing.Size(590, 587);
            this.tileSelectionBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.tileSelectionBox.TabIndex = 0;
            this.tileSelectionBox.TabStop = false;
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(83, 22);
            this.toolStripLabel1.Text = "Current Brush:";
            // 
            // currentBrushBox
            // 
            this.currentBrushBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.currentBrushBox.Items.AddRange(new object[] {
            "None",
            "Tile Draw",
            "Tile Layer Fill",
            "Animated Tile Draw",
            "Animated Tile Layer Fill",
            "Erase Tiles",
            "Collision - None",
            "Collision - Impassible",
            "Collision - Slope Down",
            "Collision - Slope Up",
            "Collision - Platform",
            "Collision - Abnormal",
            "Collision - NPC",
            "Entity Draw",
            "Entity Erase",
            "Mass Entity Erase",
            "Particle Emitter Draw",
            "Particle Emitter Erase",
            "Portal Draw",
            "Event Region Draw",
            "Shader Region Draw",
            "Terrain Draw",
            "Terrain Erase",
            "Hazard - None",
            "Hazard - Damage",
            "Lighting"});
            this.currentBrushBox.Name = "currentBrushBox";
            this.currentBrushBox.Size = new System.Drawing.Size(181, 25);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(38, 22);
            this.toolStripLabel3.Text = "Layer:";
            // 
            // currentLayerBox
            // 
            this.currentLayerBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.currentLayerBox.Items.AddRange(new object[] {
            "Rear",
            "Mid",
            "Fore"});
            this.currentLayerBox.Name = "currentLayerBox";
            this.currentLayerBox.Size = new System.Drawing.Size(121, 25);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.currentBrushBox,
            this.toolStripLabel3,
            this.currentLayerBox});
            this.toolStrip1.Location = new System.Drawing.Point(1, 28);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(439, 25);
            this.toolStrip1.TabIndex = 6;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // entityIDCM
            // 
            this.entityIDCM.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.editEntityIDCMItem});
            this.entityIDCM.Name = "entityNameCM";
            this.entityIDCM.Size = new System.Drawing.Size(142, 26);
            // 
            // editEntityIDCMItem
            // 
            this.editEntityIDCMItem.Name = "editEntityIDCMItem";
            this.editEntityIDCMItem.Size = new System.Drawing.Size(141, 22);
            this.editEntityIDCMItem.Text = "Edit Entity ID";
            this.editEntityIDCMItem.Click += new System.EventHandler(this.editEntityIDCMItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mouseCoordLabel,
            this.tileCoordLabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 622);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1223, 22);
            this.statusStrip1.TabIndex = 7;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // mouseCoordLabel
            // 
            this.mouseCoordLabel.AutoSize = false;
            this.mouseCoordLabel.Name = "mouseCoordLabel";
            this.mouseCoordLabel.Size = new System.Drawing.Size(250, 17);
            this.mouseCoordLabel.Text = "Mouse Coordinates:";
            this.mouseCoordLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tileCoordLabel
            // 
            this.tileCoordLabel.AutoSize = false;
            this.tileCoordLabel.Name = "tileCoordLabel";
            this.tileCoordLabel.Size = new System.Drawing.Size(250, 17);
            this.tileCoordLabel.Text = "Tile Coordinates: ";
            this.tileCoordLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1223, 644);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.menuStrip1);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Paradigm 2D World Builder";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tileSelectionBox)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.entityIDCM.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ParadigmCommon.XNADisplay xnaDisplay;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadXMLMapToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadTileTextureToolStripMenuItem;
        private System.Windows.Forms.HScrollBar hScrollBar1;
        private System.Windows.Forms.VScrollBar vScrollBar1;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.PictureBox tileSelectionBox;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newMapToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mapSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showCollisionLayerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showHazardLayerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showPortalLayerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showSpawnLayerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem configureMapToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showShaderLayerToolStripMenuItem;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox currentBrushBox;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ToolStripComboBox currentLayerBox;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripMenuItem showForegroundHighlightToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mapObjectsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem manageShadersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem managePortalsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem manageEntitiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem manageLayersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showLayerShadingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pluginsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem manageAnimatedTilesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem manageParticleEmittersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showParticleEmittersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem manageTerrainTypesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showTerrainLayerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showParticleMarkersToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showParticleLabelsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showEntityLabelsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showTerrainLabelsToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip entityIDCM;
        private System.Windows.Forms.ToolStripMenuItem editEntityIDCMItem;
        private System.Windows.Forms.ToolStripMenuItem showToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showMapSelectionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem manageEventsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showEventRegionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showTileGridToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showTileCoordinatesToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel mouseCoordLabel;
        private System.Windows.Forms.ToolStripStatusLabel tileCoordLabel;
        private System.Windows.Forms.ToolStripMenuItem lightingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem useDeferredRendererToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem manageWorldLightingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem manageLightsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showLightLayerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showLightLabelsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zOrderEntitiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    }
}
