/*
 * Drives a shown MainForm as a user would, through the Editor helpers. Private handlers are
 * invoked by reflection, and private fields are set directly in place of picks made in other
 * windows. Mouse states are built from map tiles. Most tests open an editor with a 64x64 tileset,
 * paint or edit, then check the map saved to XML and read back, and close the form. A modal
 * message box is answered by registering Editor.Answer before the call that shows it, since that
 * call does not return until the box closes.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using ParadigmEngine.DeferredRenderer;
using ButtonState = Microsoft.Xna.Framework.Input.ButtonState;
using Point = Microsoft.Xna.Framework.Point;
using ParadigmEngine.TileEngine;
using Xunit;

namespace Paradigm.Tests
{
    // The editor's own jobs, through MainForm as the program joins its parts (Xvfb).
    public class EditorTests
    {
        // The mouse over map tile (x, y), as XNA reads it in the map view.
        static MouseState At(MainForm mainForm, int x, int y, ButtonState left = ButtonState.Pressed)
        {
            // Each tile is 32 pixels and the point sits 5 pixels inside it, shifted by the view's
            // translation and scaled by MapScale; tile (3, 2) at scale 1 with no translation is
            // pixel (101, 69).
            Vector2 translation = mainForm.TranslationVector();
            return new MouseState((int)((x * 32 + 5 + translation.X) * mainForm.MapScale), (int)((y * 32 + 5 + translation.Y) * mainForm.MapScale), 0,
                left, ButtonState.Released, ButtonState.Released, ButtonState.Released, ButtonState.Released);
        }

        static void Wheel(MainForm mainForm, int delta)
        {
            Control display = Editor.Field<Control>(mainForm, "xnaDisplay");
            // OnMouseWheel is protected, so reflection delivers the wheel event; delta follows the
            // Windows convention of 120 per notch.
            display.GetType().GetMethod("OnMouseWheel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(display, new object[] { new MouseEventArgs(MouseButtons.None, 0, 0, 0, delta) });
            Draw(mainForm);
        }

        static void Brush(MainForm mainForm, string brush, params Point[] tiles)
        {
            // The first combo box on the tool strip picks the brush; the last one picks the layer
            // painted.
            Editor.Find<ToolStrip>(mainForm, "toolStrip1").Items.OfType<ToolStripComboBox>().First().SelectedItem = brush;
            foreach (Point tile in tiles)
                Editor.Call(mainForm, "EditMap", At(mainForm, tile.X, tile.Y), Rectangle.Empty);
        }

        static void Draw(MainForm mainForm)
        {
            Editor.Call(mainForm, "xnaDisplay_OnDraw", null, EventArgs.Empty);
        }

        static int[] Row(string row)
        {
            // Saved layers keep one comma-separated string per row, indexed by y; "2,-1" becomes {
            // 2, -1 }.
            return row.Split(',').Select(int.Parse).ToArray();
        }

        [Fact]
        public void TileTextureShowsInThePickerWhereAClickPicksATileAndADragABlock()
        {
            MainForm mainForm = Editor.OpenWithTileset();
            PictureBox picker = Editor.Field<PictureBox>(mainForm, "tileSelectionBox");
            Assert.Equal(64, picker.Image.Width);
            Assert.True(mainForm.Map.IsInitialized);
            Editor.Menu(mainForm, "tileSelectionBox_MouseEnter");

            Action<int, int, int, int> pick = (x1, y1, x2, y2) =>
            {
                Cursor.Position = picker.PointToScreen(new System.Drawing.Point(x1, y1));
                Editor.Call(mainForm, "tileSelectionBox_MouseDown", null, null);
                Cursor.Position = picker.PointToScreen(new System.Drawing.Point(x2, y2));
                // The mouse up handler is given a previous state with the left button pressed, as
                // after a real press.
                Editor.SetField(mainForm, "prevMouseState", new MouseState(0, 0, 0, ButtonState.Pressed, ButtonState.Released,
                    ButtonState.Released, ButtonState.Released, ButtonState.Released));
                Editor.Call(mainForm, "tileSelectionBox_MouseUp", null, null);
            };

            // A click at (40, 40) falls in tile (1, 1) of a tileset two tiles wide, so the ID is 1
            // * 2 + 1 = 3 and its source is (32, 32, 32, 32).
            pick(40, 40, 40, 40);
            SelectedTile selected = Editor.Field<SelectedTile>(mainForm, "selectedTile");
            Assert.Equal(3, selected.ID);
            Assert.Equal(new Rectangle(32, 32, 32, 32), selected.SourceRect);
            Assert.False(Editor.Field<bool>(mainForm, "selectedMultipleTiles"));

            // Dragging from (5, 5) to (40, 40) spans tiles (0, 0) to (1, 1), the whole 64x64
            // tileset.
            pick(5, 5, 40, 40);
            Assert.True(Editor.Field<bool>(mainForm, "selectedMultipleTiles"));
            Assert.Equal(new Rectangle(0, 0, 64, 64), selected.SourceRect);

            // A tileset changed on disk is read anew when it is loaded again.
            Editor.Call(mainForm, "LoadTexture", Editor.Png("changed", 64, 64));
            Editor.Call(mainForm, "LoadTexture", Editor.Png("changed", 96, 64));
            // The same path both times, so a width of 96 shows the second load was read from disk
            // and not reused.
            Assert.Equal(96, mainForm.Map.TilesetWidth);
            mainForm.Close();
        }

        [Fact]
        public void BrushesPaintTilesCollisionAndHazardIntoTheSavedMap()
        {
            MainForm mainForm = Editor.OpenWithTileset();
            Editor.SetField(mainForm, "selectedTile", new SelectedTile(1, Vector2.Zero, new Rectangle(32, 0, 32, 32)));
            // Layer 1 is chosen before the fill and erase, so they land in Layers[1]; layer 0 is
            // chosen again for the single tile.
            Editor.Find<ToolStrip>(mainForm, "toolStrip1").Items.OfType<ToolStripComboBox>().Last().SelectedIndex = 1;
            Brush(mainForm, "Tile Layer Fill", new Point(0, 0));
            Brush(mainForm, "Erase Tiles", new Point(1, 0));
            Editor.Find<ToolStrip>(mainForm, "toolStrip1").Items.OfType<ToolStripComboBox>().Last().SelectedIndex = 0;
            Editor.SetField(mainForm, "selectedTile", new SelectedTile(2, Vector2.Zero, new Rectangle(0, 32, 32, 32)));
            Brush(mainForm, "Tile Draw", new Point(2, 1));

            // A 2x2 block from the tileset's top left corner.
            Editor.SetField(mainForm, "selectedMultipleTiles", true);
            // A range of (1, 1) with multiple tiles on paints a 2x2 block; IDs run row by row, 0 1
            // over 2 3, from tile (5, 5).
            Editor.SetField(mainForm, "selectedTileRange", new Vector2(1, 1));
            Brush(mainForm, "Tile Draw", new Point(5, 5));
            Editor.SetField(mainForm, "selectedMultipleTiles", false);

            string[] kinds = { "Collision - None", "Collision - Impassible", "Collision - Platform", "Collision - Slope Down",
                "Collision - Slope Up", "Collision - Abnormal", "Collision - NPC" };
            // Kind i goes on tile (i, 2); the saved codes are None 1, Impassible 0, then 2 to 6 in
            // list order, and the untouched tile 7 reads 1.
            for (int i = 0; i < kinds.Length; i++)
                Brush(mainForm, kinds[i], new Point(i, 2));
            Brush(mainForm, "Hazard - Damage", new Point(0, 3), new Point(1, 3));
            // Hazard None on (1, 3) writes -1, the same as a tile never painted.
            Brush(mainForm, "Hazard - None", new Point(1, 3));

            Map saved = Editor.Save(mainForm);
            Assert.Equal(new[] { -1, -1, 2, -1 }, Row(saved.Layers[0][1]).Take(4));
            Assert.Equal(new[] { 0, 1, 2, 3 }, Row(saved.Layers[0][5]).Skip(5).Take(2).Concat(Row(saved.Layers[0][6]).Skip(5).Take(2)));
            Assert.Equal(new[] { 1, -1, 1 }, Row(saved.Layers[1][0]).Take(3));
            Assert.Equal(new[] { 1, 0, 2, 3, 4, 5, 6, 1 }, Row(saved.CollisionLayer[2]).Take(8));
            Assert.Equal(new[] { 1, -1, -1 }, Row(saved.HazardLayer[3]).Take(3));
            mainForm.Close();
        }

        [Fact]
        public void StatusBarFollowsTheMouseAndTheWheelZooms()
        {
            MainForm mainForm = Editor.OpenWithTileset();
            Control display = Editor.Field<Control>(mainForm, "xnaDisplay");
            Editor.Call(mainForm, "xnaDisplay_MouseDown", null, new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0));
            Draw(mainForm);
            Vector2 translation = mainForm.TranslationVector();
            // Five pixels into tile (3, 2); the mouse label shows the tile's corner, 96 and 64,
            // not the point under the cursor.
            Cursor.Position = display.PointToScreen(new System.Drawing.Point(3 * 32 + 5 + (int)translation.X, 2 * 32 + 5 + (int)translation.Y));
            Draw(mainForm);
            Assert.Equal("Tile Coordinates: 3, 2", Editor.Field<ToolStripStatusLabel>(mainForm, "tileCoordLabel").Text);
            Assert.Equal("Mouse Coordinates: 96, 64", Editor.Field<ToolStripStatusLabel>(mainForm, "mouseCoordLabel").Text);

            // The asserts show each 120 notch moving the scale by 0.25, from 1 down to a floor of
            // 0.25: three more notches below 0.75 stop at 0.25, not 0.
            Wheel(mainForm, 480);
            Assert.Equal(1f, mainForm.MapScale);
            Wheel(mainForm, -120);
            Assert.Equal(0.75f, mainForm.MapScale);
            Wheel(mainForm, -360);
            Assert.Equal(0.25f, mainForm.MapScale);

            HScrollBar scroll = Editor.Field<HScrollBar>(mainForm, "hScrollBar1");
            float left = mainForm.TranslationVector().X;
            // Scrolling right by 64 moves the view's X translation by -64.
            scroll.Value += 64;
            Assert.Equal(left - 64, mainForm.TranslationVector().X);
            mainForm.Close();
        }

        [Fact]
        public void SavedMapLoadsBackToTheSameFileAndNewMapStartsOver()
        {
            MainForm mainForm = Editor.OpenWithTileset();
            Editor.SetField(mainForm, "selectedTile", new SelectedTile(3, Vector2.Zero, new Rectangle(32, 32, 32, 32)));
            Brush(mainForm, "Tile Draw", new Point(4, 4));
            Brush(mainForm, "Collision - Platform", new Point(4, 5));
            mainForm.PortalInfoList.Add(new PortalInfo("a", "b", new Rectangle(0, 0, 32, 32), "p1", PortalDirection.Top, PortalDirection.Bottom));
            Editor.Field<LightLayer>(mainForm, "lightLayer").AddLight(40, 50);
            mainForm.MapID = "level1";

            string first = Path.Combine(Editor.Temp, "first.xml");
            Editor.Call(mainForm, "ExportMap", first);
            // The copy sits where the reload below looks: the assembly folder, the map's TileSet
            // name and .png.
            Directory.CreateDirectory(ParadigmCommon.FileHelper.GetAssemblyDirectory() + "/Tiles");
            File.Copy(Path.Combine(Editor.Temp, "tiles.png"), ParadigmCommon.FileHelper.GetAssemblyDirectory() + "/Tiles/tiles.png", true);

            Editor.Menu(mainForm, "newMapToolStripMenuItem_Click");
            Assert.Empty(mainForm.PortalInfoList);
            // A new map drops the portals and starts again with three layers.
            Assert.Equal(3, mainForm.LayerCount);

            string message = null;
            // LoadMap shows a modal box reporting how long loading took; the answer is queued
            // first, because the call waits until the box closes.
            Editor.Answer(box => message = Editor.Dismiss(box));
            Editor.Call(mainForm, "LoadMap", first);
            Assert.StartsWith("Loading took", message);
            Editor.Call(mainForm, "LoadTexture", ParadigmCommon.FileHelper.GetAssemblyDirectory() + "/" + mainForm.Map.TileSet + ".png");
            Editor.Call(mainForm, "LoadAnimatedTiles");
            // Tile (4, 4), painted with ID 3 before New, reads 3 again from the loaded file.
            Assert.Equal(3, mainForm.Map.GetTile(4, 4).Layers[0]);

            string second = Path.Combine(Editor.Temp, "second.xml");
            Editor.Call(mainForm, "ExportMap", second);
            // Saved, loaded and saved again, the map's XML matches the first file character for
            // character.
            Assert.Equal(File.ReadAllText(first), File.ReadAllText(second));
            Assert.Equal(new Vector3(40, 50, 0), Editor.Read<Map>(second).LightList.Single().Position);
            mainForm.Close();
        }

        [Fact]
        public void LightingBrushAddsSelectsAndDragsALight()
        {
            MainForm mainForm = Editor.OpenWithTileset();
            object input = Editor.Field<object>(mainForm, "lightLayerInputHandler");
            LightLayer lightLayer = Editor.Field<LightLayer>(mainForm, "lightLayer");
            // The handler's type is reached through reflection; each call feeds it one frame's
            // mouse state.
            Action<MouseState> mouse = state => input.GetType().GetMethod("Update").Invoke(input, new object[] { state });
            Func<int, int, ButtonState, ButtonState, MouseState> pixel = (x, y, left, right) =>
            {
                Vector2 translation = mainForm.TranslationVector();
                // Adding the translation makes (x, y) the map pixel: pixel (100, 100) puts the
                // light at (100, 100, 0).
                return new MouseState(x + (int)translation.X, y + (int)translation.Y, 0, left, ButtonState.Released, right,
                    ButtonState.Released, ButtonState.Released);
            };

            // Right click adds a light there; a left click on its bulb selects it.
            mouse(pixel(100, 100, ButtonState.Released, ButtonState.Pressed));
            // A press frame then a release frame make one click.
            mouse(pixel(100, 100, ButtonState.Released, ButtonState.Released));
            Assert.Equal(new Vector3(100, 100, 0), lightLayer.LightList.Single().Light.Position);
            mouse(pixel(100, 100, ButtonState.Pressed, ButtonState.Released));
            mouse(pixel(100, 100, ButtonState.Released, ButtonState.Released));
            Assert.True(lightLayer.LightList[0].IsSelected);

            // Its X handle, drawn beside the selected bulb, drags it along X.
            lightLayer.Draw(new Microsoft.Xna.Framework.Graphics.SpriteBatch(mainForm.GraphicsDevice));
            Rectangle handle = Editor.Field<LightAnchor>(lightLayer, "lightAnchor").XHandle;
            mouse(pixel(handle.Center.X, handle.Center.Y, ButtonState.Pressed, ButtonState.Released));
            // Held 30 pixels right of the handle's center, the drag moves the light from X 100 to
            // 130 and leaves Y at 100.
            mouse(pixel(handle.Center.X + 30, handle.Center.Y, ButtonState.Pressed, ButtonState.Released));
            mouse(pixel(handle.Center.X + 30, handle.Center.Y, ButtonState.Released, ButtonState.Released));
            Assert.Equal(new Vector3(130, 100, 0), lightLayer.LightList[0].Light.Position);

            Assert.Equal(new Vector3(130, 100, 0), Editor.Save(mainForm).LightList.Single().Position);
            mainForm.Close();
        }

        [Fact]
        public void MapSelectionsListsPortalsAndPortalDrawNeedsOnePicked()
        {
            MainForm mainForm = Editor.OpenWithTileset();
            mainForm.PortalInfoList.Add(new PortalInfo("a", "b", Rectangle.Empty, "p1", PortalDirection.Left, PortalDirection.Right));
            // UpdateAll runs before the form is made so its lists include the portal just added.
            MapSelections.UpdateAll();
            MapSelectionsForm selections = MapSelectionsForm.CreateInstance(mainForm);
            selections.Show();
            ComboBox portals = Editor.Find<ComboBox>(selections, "portalsBox");
            // Shown as from->to, then ID, then the two directions.
            Assert.Equal("a->b - p1 - Left - Right", portals.Items[0]);

            string message = null;
            Editor.Answer(box => message = Editor.Dismiss(box));
            Brush(mainForm, "Portal Draw", new Point(1, 1));
            Assert.StartsWith("Please select a portal", message);

            // Picked, a drag over tiles (1,1)-(2,3) sets the portal's rectangle.
            portals.SelectedIndex = 0;
            MouseSelectionHandler handler = Editor.Field<MouseSelectionHandler>(mainForm, "mouseSelectionHandler");
            // Released over tile (1, 1), pressed there, then held over tile (3, 4): a drag whose
            // rectangle runs from tile (1, 1)'s corner (32, 32) to tile (3, 4)'s corner (96, 128),
            // so 64 wide and 96 high.
            handler.Update(At(mainForm, 1, 1, ButtonState.Released));
            handler.Update(At(mainForm, 1, 1));
            handler.Update(At(mainForm, 3, 4));
            Brush(mainForm, "Portal Draw", new Point(3, 4));
            Rectangle r = mainForm.PortalInfoList[0].boundingBox;
            Assert.Equal("32 32 64 96", r.X + " " + r.Y + " " + r.Width + " " + r.Height);
            selections.Close();
            mainForm.Close();
        }

        [Fact]
        public void DeletingThePickedEventOrTerrainLeavesNonePickedSoEventDrawWarns()
        {
            MainForm mainForm = Editor.OpenWithTileset();
            MapSelectionsForm selections = MapSelectionsForm.CreateInstance(mainForm);
            selections.Show();
            foreach (string box in new[] { "eventsBox", "terrainBox" })
            {
                // Each dialog adds Boom with ID 9, the selections form picks it, and the dialog
                // deletes it again.
                Form dialog = box == "eventsBox" ? (Form)ManageEventsForm.CreateInstance(mainForm) : ManageTerrainForm.CreateInstance(mainForm);
                dialog.Show();
                Editor.Find<TextBox>(dialog, "nameText").Text = "Boom";
                Editor.Find<TextBox>(dialog, "idText").Text = "9";
                Editor.Find<Button>(dialog, "addButton").PerformClick();
                Editor.Find<ComboBox>(selections, box).SelectedIndex = 0;
                Editor.Find<ListBox>(dialog, "infoList").SelectedIndex = 0;
                Editor.Find<Button>(dialog, "deleteButton").PerformClick();
                dialog.Close();
            }
            // With its pick deleted, the terrain selection falls back to -1; the event pick does
            // the same, as the warning below shows.
            Assert.Equal(-1, MapSelections.TerrainSelection);

            string message = null;
            Editor.Answer(box => message = Editor.Dismiss(box));
            Brush(mainForm, "Event Region Draw", new Point(1, 1));
            Assert.StartsWith("Please select an event", message);
            selections.Close();
            mainForm.Close();
        }

        [Fact]
        public void TreeViewSerializesRootsOfOneNameBackInOrder()
        {
            SerializableTreeView tree = new SerializableTreeView();
            tree.Nodes.Add("group").Tag = "first";
            // Two roots share a name, so the round trip must keep them apart and in order.
            tree.Nodes.Add("group").Tag = "second";
            MemoryStream stream = new MemoryStream();
            tree.Serialize(stream, new BinaryFormatter());
            // Rewound so Deserialize reads from the start; the asserts show it replaces the nodes
            // rather than adding to them.
            stream.Position = 0;
            tree.Deserialize(stream, new BinaryFormatter());
            Assert.Equal(new[] { "first", "second" }, tree.Nodes.Cast<TreeNode>().Select(node => node.Tag));
        }

        [Fact]
        public void ScrollablePictureBoxShowsANewImageAndItsScrollSize()
        {
            Form form = new Form();
            ScrollablePictureBox picture = new ScrollablePictureBox { Size = new System.Drawing.Size(50, 50) };
            form.Controls.Add(picture);
            form.Show();
            // Pumping messages once the form shows lets the control lay out before the image is
            // set, and again after.
            Application.DoEvents();
            picture.Image = new System.Drawing.Bitmap(200, 100);
            Application.DoEvents();
            // The scroll area takes the image's full size, 200x100, in a 50x50 box.
            Assert.Equal(new System.Drawing.Size(200, 100), picture.AutoScrollMinSize);
            form.Close();
        }

        [Fact]
        public void ViewTogglesAndDeferredRendererDrawWithoutError()
        {
            MainForm mainForm = Editor.OpenWithTileset();
            ToolStripMenuItem view = Editor.Field<ToolStripMenuItem>(mainForm, "viewToolStripMenuItem");
            Action<ToolStripItemCollection, bool> check = null;
            // Checks or unchecks every menu item under the View menu, submenus included, by
            // recursion.
            check = (items, on) =>
            {
                foreach (ToolStripMenuItem item in items.OfType<ToolStripMenuItem>())
                {
                    item.Checked = on;
                    check(item.DropDownItems, on);
                }
            };
            // An item with a submenu is checked by its click too.
            ToolStripMenuItem lightControls = Editor.Field<ToolStripMenuItem>(mainForm, "showLightLayerToolStripMenuItem");
            lightControls.PerformClick();
            Assert.True(lightControls.Checked);

            mainForm.TerrainInfoList.Add(new TerrainInfo { ID = 0, Name = "grass" });
            check(view.DropDownItems, true);
            // Drawn with every view on, then after clicking the deferred renderer item, then with
            // every view off; the test passes if no draw throws.
            Draw(mainForm);
            Editor.Field<ToolStripMenuItem>(mainForm, "useDeferredRendererToolStripMenuItem").PerformClick();
            Draw(mainForm);
            check(view.DropDownItems, false);
            Draw(mainForm);
            mainForm.Close();
        }
    }
}
