/*
 * Drives the map editor's dialogs on a MainForm opened with a tileset: map settings, layers,
 * terrain, events, shaders, entity IDs and lighting. Each test then checks the live map, the saved
 * Map or the options file they produce. Each Editor.Answer is given the dialog's actions before
 * the Editor.Menu call that opens that dialog. Paint places tiles through MapEditor.TileDraw, and
 * Press calls TextBox.OnKeyPress by reflection to see whether a NumericTextBox lets a key through.
 * The Manage forms are made through CreateInstance and shown without blocking, so the test can
 * click them and query MainForm in turn.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using ParadigmCommon;
using ParadigmEngine;
using ParadigmEngine.TileEngine;
using Paradigm.Shorty.Windows.Forms;
using Xunit;

namespace Paradigm.Tests
{
    // The dialogs for the map's own data, opened on a shown MainForm (Xvfb) as its menus open them.
    public class MapDataDialogTests
    {
        static void Click(Form form, string button)
        {
            Editor.Find<Button>(form, button).PerformClick();
        }

        static void Paint(MainForm mainForm, int x, int y, int layer, int tileID)
        {
            MapEditor.TileDraw(mainForm.Map, new Vector2(x, y), layer,
                new SelectedTile(tileID, Vector2.Zero, Rectangle.Empty), false, Vector2.Zero, Vector2.Zero);
        }

        [Fact]
        public void ConfigureMapResizesSavesDefaultsAndTheMapKeepsItsSettings()
        {
            MainForm mainForm = Editor.OpenWithTileset();
            // After the resize to 4 by 3, the tile at (1,1) survives as row 1 "-1,2,-1,-1", while
            // the one at (40,40) lies outside the new size and is gone.
            Paint(mainForm, 1, 1, 0, 2);
            Paint(mainForm, 40, 40, 0, 3);
            string options = FileHelper.GetAssemblyDirectory() + "/options.xml";
            try
            {
                Editor.Answer(dialog =>
                {
                    // A second settings dialog is not created while this one is open.
                    Assert.Null(MapSettingsForm.CreateInstance(mainForm));
                    Editor.Find<TextBox>(dialog, "mapIDText").Text = "cave";
                    Editor.Find<NumericUpDown>(dialog, "widthUpDown").Value = 4;
                    Editor.Find<NumericUpDown>(dialog, "heightUpDown").Value = 3;
                    // Writes MapTileWidth 4 to options.xml. The finally deletes that file so that
                    // later tests start from the defaults.
                    Click(dialog, "saveDefaultButton");
                    Click(dialog, "okButton");
                });
                Editor.Menu(mainForm, "configureMapToolStripMenuItem_Click");

                Assert.Equal(4, mainForm.Map.Width);
                // 4 tiles of 32 pixels gives 128.
                Assert.Equal(4 * 32, mainForm.MapPixelWidth);
                Assert.Equal(4, FileHelper.DeserializeXMLObject(options, new DefaultSettings()).MapTileWidth);

                Map saved = Editor.Save(mainForm);
                Assert.Equal("cave", saved.ID);
                Assert.Equal(new[] { "-1,-1,-1,-1", "-1,2,-1,-1", "-1,-1,-1,-1" }, saved.Layers[0]);

                // The new map takes its height of 3 from the saved defaults.
                Editor.Menu(mainForm, "newMapToolStripMenuItem_Click");
                Assert.Equal(3, mainForm.Map.Height);
            }
            finally
            {
                File.Delete(options);
                mainForm.Close();
            }
        }

        [Fact]
        public void ManageLayersAddsPaintsMarksForegroundAndRemoves()
        {
            MainForm mainForm = Editor.OpenWithTileset();
            ManageLayersForm dialog = ManageLayersForm.CreateInstance(mainForm);
            dialog.Show();
            ListBox layersList = Editor.Find<ListBox>(dialog, "layersList");

            // The added layer becomes index 3, which receives tile 1 at (0,0) and the foreground
            // mark.
            Click(dialog, "addLayerButton");
            Paint(mainForm, 0, 0, 3, 1);
            layersList.SelectedIndex = 3;
            Click(dialog, "foregroundButton");
            Assert.Equal("3 [Fore]", Editor.Field<ToolStripComboBox>(mainForm, "currentLayerBox").Items[3]);

            layersList.SelectedIndex = 0;
            // Removing layer 0 shifts the old layers 1, 2 and 3 down to 0, 1 and 2. The flags
            // false, true and true show that old layer 2 was already foreground and that the new
            // layer kept both its mark and its tile, since row 0 of the saved layer 2 starts with
            // 1.
            Click(dialog, "removeLayerButton");

            Assert.Equal(new object[] { "0", "1 [Fore]", "2 [Fore]" }, layersList.Items.Cast<object>());
            Map saved = Editor.Save(mainForm);
            Assert.Equal(new[] { false, true, true }, saved.ForegroundLayers);
            Assert.Equal(3, saved.Layers.Count);
            Assert.StartsWith("1,-1", saved.Layers[2][0]);
            dialog.Close();
            mainForm.Close();
        }

        // Two entries added, a region drawn on the first, the first renamed, the second deleted.
        static void AddUpdateDelete(Form dialog, string name, Action drawRegion)
        {
            dialog.Show();
            ListBox infoList = Editor.Find<ListBox>(dialog, "infoList");
            TextBox nameText = Editor.Find<TextBox>(dialog, "nameText");
            // One ID, "7", serves both added entries. drawRegion runs after both are added and
            // before the first is renamed, so its region must survive the update.
            Editor.Find<TextBox>(dialog, "idText").Text = "7";
            nameText.Text = "first";
            Click(dialog, "addButton");
            nameText.Text = "second";
            Click(dialog, "addButton");
            drawRegion();
            infoList.SelectedIndex = 0;
            nameText.Text = name;
            Click(dialog, "updateButton");
            infoList.SelectedIndex = 1;
            Click(dialog, "deleteButton");
            dialog.Close();
        }

        [Fact]
        public void TerrainEventsAndShadersAreAddedUpdatedDeletedAndPainted()
        {
            MainForm mainForm = Editor.OpenWithTileset();
            Rectangle region = new Rectangle(0, 0, 64, 32);

            AddUpdateDelete(ManageTerrainForm.CreateInstance(mainForm), "grass", () => { });
            AddUpdateDelete(ManageEventsForm.CreateInstance(mainForm), "gate",
                () => mainForm.EventInfoList[0] = new MapEventInfo("first", region, "7"));
            AddUpdateDelete(ManageShadersForm.CreateInstance(mainForm), "glow",
                () => mainForm.ShaderRegionInfoList[0] = new ShaderRegionInfo("first", region, "7"));

            // The terrain and shader lists show the ID and the name, while the event list shows
            // only the name.
            Assert.Equal(new[] { "7: grass" }, MapSelections.TerrainList);
            Assert.Equal(new[] { "gate" }, MapSelections.EventList);
            Assert.Equal(new[] { "7: glow" }, MapSelections.ShaderList);

            // Terrain set at (2,0) is cleared again, so only (1,0) holds terrain 0 and saved row 0
            // starts "-1,0,-1,".
            MapEditor.TerrainSet(mainForm.Map, new Vector2(2, 0), 0);
            MapEditor.TerrainNone(mainForm.Map, new Vector2(2, 0));
            MapEditor.TerrainSet(mainForm.Map, new Vector2(1, 0), 0);
            Map saved = Editor.Save(mainForm);
            Assert.Equal("grass", saved.TerrainList[0].Name);
            Assert.Equal(region, saved.EventList[0].boundingBox);
            Assert.Equal(region, saved.ShaderRegionList[0].boundingBox);
            Assert.StartsWith("-1,0,-1,", saved.TerrainLayer[0]);
            mainForm.Close();
        }

        [Fact]
        public void EditEntityIdChangesThePlacedEntitysIdInTheSavedMapAndRefusesAnEmptyOne()
        {
            MainForm mainForm = Editor.OpenWithTileset();
            MapEntity entity = new MapEntity(new MapEntityDesc { Name = "bat", EditorColor = Microsoft.Xna.Framework.Graphics.Color.White, Frames = 1, FrameTime = 0.1f });
            entity.ResourcePath = "bat";
            entity.Initialize(mainForm, 32);
            EntityLayer entityLayer = Editor.Field<EntityLayer>(mainForm, "entityLayer");
            entityLayer.Add(entity, new Vector2(48, 64), new Vector2(1, 1), "bat1");
            // Puts the placed entity's rectangle into the private selection bounds before the
            // context-menu handler runs.
            Editor.SetField(mainForm, "prevSelectionRectBounds", entityLayer.EntityList[0].BoundingRectangle);

            Editor.Answer(dialog =>
            {
                Assert.Equal("bat1", Editor.Find<TextBox>(dialog, "idText").Text);
                Editor.Find<TextBox>(dialog, "idText").Text = "boss";
                Click(dialog, "okButton");
            });
            Editor.Menu(mainForm, "editEntityIDCMItem_Click");
            Assert.Equal("boss", Editor.Save(mainForm).SpawnList[0].ID);

            // An empty ID is refused: MainForm shows what EntityID throws.
            string message = null;
            // The second callback receives the message box and keeps what Editor.Dismiss returns.
            Editor.Answer(dialog =>
            {
                Editor.Find<TextBox>(dialog, "idText").Text = "";
                Click(dialog, "okButton");
            }, box => message = Editor.Dismiss(box));
            Editor.Menu(mainForm, "editEntityIDCMItem_Click");
            Assert.Equal("The entity ID can not be empty.", message);
            // The refused ID leaves the earlier "boss" in place.
            Assert.Equal("boss", entityLayer.EntityList[0].ID);
            mainForm.Close();
        }

        static bool Press(NumericTextBox box, char key)
        {
            KeyPressEventArgs e = new KeyPressEventArgs(key);
            // Invoking the protected method through reflection still dispatches to
            // NumericTextBox's override. A key is accepted when the handler leaves Handled false.
            typeof(TextBox).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { e });
            return !e.Handled;
        }

        [Fact]
        public void WorldLightingAndLightsTakeTypedNumbersButNoLetters()
        {
            MainForm mainForm = Editor.OpenWithTileset();
            ManageWorldLightForm worldLight = ManageWorldLightForm.CreateInstance(mainForm, mainForm.Map.LightParams);
            worldLight.Show();
            NumericTextBox ambient = Editor.Find<NumericTextBox>(worldLight, "ambientBrightnessText");

            ambient.Text = "2.5";
            // Typing updates the map's light settings directly, with no OK step.
            Assert.Equal(2.5f, mainForm.Map.LightParams.AmbientBrightness);
            // With the caret at the end, '0' would make "2.50" and is accepted, while a letter is
            // refused.
            ambient.SelectionStart = ambient.Text.Length;
            Assert.False(Press(ambient, 'a'));
            Assert.True(Press(ambient, '0'));
            worldLight.Close();

            LightLayer lightLayer = Editor.Field<LightLayer>(mainForm, "lightLayer");
            lightLayer.AddLight(0, 0);
            lightLayer.SelectLight(0);
            ManageLightsForm lights = ManageLightsForm.CreateInstance(mainForm, lightLayer);
            lights.Show();
            Editor.Find<NumericTextBox>(lights, "radiusText").Text = "3";
            Assert.Equal(3f, lightLayer.LightList[0].Light.Radius);
            lights.Close();

            // The closed form no longer hears the layer; a light added after a removal takes an ID of its own.
            Assert.Null(Editor.Field<DataUpdatedEvent>(lightLayer, "LightsUpdated"));
            lightLayer.AddLight(5, 5);
            lightLayer.RemoveLight(0);
            lightLayer.AddLight(9, 9);
            // The first light got ID 0 and the second ID 1. After ID 0 is removed, the new light
            // takes 2 rather than reusing a number, so the IDs are 1 and 2.
            Assert.Equal(new[] { 1, 2 }, lightLayer.LightList.Select(light => light.Light.ID));
            mainForm.Close();
        }

        [Fact]
        public void LayerAddedAndRemovedKeepsTheReservedThreeAtTheEnd()
        {
            MainForm mainForm = Editor.OpenWithTileset();
            Tile tile = mainForm.Map.GetTile(0, 0);
            MapEditor.HazardDamage(mainForm.Map, Vector2.Zero);
            MapEditor.TerrainSet(mainForm.Map, Vector2.Zero, 5);
            tile.AddAnimatedTile(new AnimatedTile { Layer = 0 });
            tile.AddAnimatedTile(new AnimatedTile { Layer = 2 });
            // Skipping the three tile layers leaves the reserved values at the end, which hold the
            // hazard and terrain just set.
            int[] reserved = tile.Layers.Skip(3).ToArray();
            ManageLayersForm dialog = ManageLayersForm.CreateInstance(mainForm);
            dialog.Show();
            Assert.Null(ManageLayersForm.CreateInstance(mainForm));

            Click(dialog, "addLayerButton");
            // After the add, the same reserved values follow four tile layers, and there is one
            // source rectangle per tile layer.
            Assert.Equal(reserved, tile.Layers.Skip(4));
            Assert.Equal(4, tile.SourceRectangles.Count);

            Editor.Find<ListBox>(dialog, "layersList").SelectedIndex = 0;
            Click(dialog, "removeLayerButton");
            Click(dialog, "removeLayerButton");
            Assert.Equal(3, mainForm.LayerCount);
            Assert.Equal(reserved, tile.Layers.Skip(3));
            // The animated tile on layer 0 went with its layer, and the one on layer 2 moved down
            // to 1.
            Assert.Equal(new[] { 1 }, tile.AnimatedTiles.Select(animatedTile => animatedTile.Layer));
            dialog.Close();
            mainForm.Close();
        }

        [Fact]
        public void ResizeMapKeepsTilesInsideAndFillsNewOnesEmpty()
        {
            MainForm mainForm = Editor.OpenWithTileset();
            Paint(mainForm, 1, 1, 2, 3);
            MapEditor.HazardDamage(mainForm.Map, new Vector2(1, 1));

            mainForm.ResizeMap(60, 2);

            // Layers 0 and 1 are empty, layer 2 holds tile 3, and the first reserved value holds
            // the hazard mark 1.
            Assert.Equal(new[] { -1, -1, 3, 1 }, mainForm.Map.GetTile(1, 1).Layers.Take(4));
            // A tile added by widening the map matches an untouched tile. No tiles exist past the
            // new height of 2.
            Assert.Equal(mainForm.Map.GetTile(0, 0).Layers, mainForm.Map.GetTile(59, 0).Layers);
            Assert.Null(mainForm.Map.GetTile(0, 2));
            mainForm.Close();
        }

        [Fact]
        public void NumericTextBoxTakesOneDecimalPointAndMinusOnlyWhenAllowed()
        {
            // With the caret at 0, a minus is refused until AllowNegative is set. With the caret
            // at 3, the end of "1.5", a second decimal point and a letter are both refused.
            NumericTextBox box = new NumericTextBox { AllowNegative = false, Text = "1.5" };
            box.SelectionStart = 0;
            Assert.False(Press(box, '-'));
            box.AllowNegative = true;
            Assert.True(Press(box, '-'));
            box.SelectionStart = 3;
            Assert.False(Press(box, '.'));
            Assert.False(Press(box, 'x'));
            Assert.Equal(1.5m, box.NumericValue);
        }
    }
}
