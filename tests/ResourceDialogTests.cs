/*
 * Drives the particle, entity and animated-tile managers and the new-particle dialog through their
 * named event handlers. It then checks the XML resource files they write and what MainForm places
 * on its layers. A dialog that a handler opens is answered through Answer, which is set up before
 * the handler runs. Placed resources go through SaveAndLoad, which exports the map, can edit the
 * saved XML, and loads it back with the tileset. The group name is drawn once and shared by every
 * test here: AddGroup creates it under a resource folder and CleanUp deletes that folder again.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Intermediate;
using Microsoft.Xna.Framework.Graphics;
using ParadigmCommon;
using ParadigmEngine;
using ParadigmEngine.ParticleSystem;
using ParadigmEngine.TileEngine;
using Xunit;
using static Paradigm.Tests.Editor;

namespace Paradigm.Tests
{
    // The dialogs for resource files (particles, entities, animated tiles), opened on a shown MainForm (Xvfb)
    // as its menus open them; each test works in a group of its own in the folders beside the program.
    public class ResourceDialogTests
    {
        /// <summary>
        /// Set once for the class: "test" plus the first 8 hex digits of a GUID in N format, which
        /// has no hyphens, giving a name such as test3f2a9c1b.
        /// </summary>
        static readonly string group = "test" + Guid.NewGuid().ToString("N").Substring(0, 8);

        static void Type(Form form, string textBox, string text)
        {
            Find<TextBox>(form, textBox).Text = text;
        }

        static void Ok(Form dialog)
        {
            Find<Button>(dialog, "okButton").PerformClick();
        }

        static TreeNode Select(TreeView tree, string path)
        {
            // Starts at the tree's first root node, and splitting drops empty entries, so the path
            // "" selects that root itself while group + "/flame" walks root, group, flame. Single
            // throws unless exactly one child at each step has that text, so a missing or doubled
            // node fails the test here.
            TreeNode node = tree.Nodes[0];
            foreach (string name in path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                node = node.Nodes.Cast<TreeNode>().Single(n => n.Text == name);
            // The tests read the form's selected resource right after this, so they count on the
            // form reacting to a selection set in code.
            tree.SelectedNode = node;
            return node;
        }

        // Root > Add Group, as the tree's context menu does it.
        static void AddGroup(Form form, TreeView tree, string handler)
        {
            Select(tree, "");
            // The answer is set up before the handler runs, since the handler opens the name
            // dialog that it fills and confirms.
            Answer(dialog => { Type(dialog, "groupNameText", group); Ok(dialog); });
            Menu(form, handler);
            // Selecting the new node also checks that the group was added under the root.
            Select(tree, group);
        }

        // File > Save, then File > Load XML Map of that file (changed as given first), its tileset picked again.
        static Map SaveAndLoad(MainForm mainForm, Action<Map> change = null)
        {
            // A new GUID file name in Temp keeps each save apart from the ones before it.
            string file = Path.Combine(Temp, Guid.NewGuid() + ".xml");
            Call(mainForm, "ExportMap", file);
            if (change != null)
            {
                // The change works on the saved XML: it is read back, changed and written again
                // with the same serializer, so the load sees the edited map.
                Map map = Read<Map>(file);
                change(map);
                using (XmlWriter writer = XmlWriter.Create(file))
                    IntermediateSerializer.Serialize(writer, map, null);
            }
            // A box shown during the load is closed as it appears.
            Answer(box => box.Close());
            Call(mainForm, "LoadMap", file);
            Call(mainForm, "LoadTexture", Png("tiles", 64, 64));
            Call(mainForm, "LoadAnimatedTiles");
            // The map returned is the file as saved, change included; the loaded state is read
            // from the form's layers instead.
            return Read<Map>(file);
        }

        static void CleanUp(string folder, Form form, MainForm mainForm)
        {
            form.Close();
            mainForm.Close();
            // Recursive delete of the group folder under the given resource folder, done after
            // both forms are closed.
            Directory.Delete(FileHelper.GetAssemblyDirectory() + "/" + folder + "/" + group, true);
        }

        [Fact]
        public void ParticlesAreAddedEditedDeletedPreviewedPlacedAndSaved()
        {
            MainForm mainForm = OpenWithTileset();
            ManageParticlesForm form = ManageParticlesForm.CreateInstance(mainForm);
            form.Show();
            // A second instance is refused while one is open, so only one manager exists at a
            // time.
            Assert.Null(ManageParticlesForm.CreateInstance(mainForm));
            TreeView tree = Find<TreeView>(form, "particlesTree");
            string folder = FileHelper.GetAssemblyDirectory() + "/Particles/" + group;
            AddGroup(form, tree, "masterAddGroupToolStripMenuItem1_Click");

            // A bad number: the message shows and nothing is written.
            string message = null;
            // The first handler answers the add dialog with a size that is not a number; the
            // second records the text of the message box that follows.
            Answer(dialog => { Type(dialog, "nameText", "flame"); Type(dialog, "sizeMaxText", "big"); Ok(dialog); },
                box => message = Dismiss(box));
            Menu(form, "groupCmAddEntityToolStripMenuItem_Click");
            Assert.Contains("format", message);
            Assert.False(File.Exists(folder + "/flame.xml"));

            // Each add types only a name, so every other field keeps its default; the edit below
            // shows the maximum size starting at 1.
            foreach (string name in new[] { "flame", "smoke" })
            {
                Select(tree, group);
                Answer(dialog => { Type(dialog, "nameText", name); Ok(dialog); });
                Menu(form, "groupCmAddEntityToolStripMenuItem_Click");
            }
            Select(tree, group + "/smoke");
            Menu(form, "entityCmDeleteToolStripMenuItem_Click");
            // Only flame.xml is left, because smoke was deleted and the failed add wrote nothing.
            Assert.Equal(new[] { folder + "/flame.xml" }, Directory.GetFiles(folder));

            Select(tree, group + "/flame");
            // Only the maximum is changed, so the size range becomes (0.5, 3) with the stored
            // minimum kept.
            Answer(dialog => { Assert.Equal("1", Find<TextBox>(dialog, "sizeMaxText").Text); Type(dialog, "sizeMaxText", "3"); Ok(dialog); });
            Menu(form, "entityCmEditToolStripMenuItem_Click");
            Assert.Equal(new Vector2(0.5f, 3), Read<MapParticleDesc>(folder + "/flame.xml").SizeRange);
            // The edited particle is also the one MainForm will place.
            Assert.Equal(group + "/flame", mainForm.SelectedEmitter.ResourcePath);
            Assert.Equal("Fire", mainForm.SelectedEmitter.ParticleDesc.Type);

            // The preview makes particles.
            Select(tree, group + "/flame");
            // The preview draw handler is invoked directly, with no sender, to run the preview
            // once.
            Call(form, "xnaPreview_OnDraw", null, EventArgs.Empty);
            Assert.True(Field<ParticleManager>(form, "particleManager").ParticleCount > 0);

            ParticleLayer particleLayer = Field<ParticleLayer>(mainForm, "particleLayer");
            MapEditor.ParticleEmitterDraw(mainForm.Map, particleLayer, mainForm.SelectedEmitter, new Vector2(2, 3));
            MapEditor.ParticleEmitterDraw(mainForm.Map, particleLayer, mainForm.SelectedEmitter, new Vector2(4, 4));
            // Two emitters are placed and the one at (4, 4) is erased, so one emitter at (2, 3)
            // should survive the save.
            MapEditor.ParticleEmitterErase(mainForm.Map, particleLayer, new Vector2(4, 4));
            Map saved = SaveAndLoad(mainForm);
            Assert.Equal(group + "/flame", saved.ParticleEmitterList.Single().EmitterResource);
            Assert.Equal(new Vector2(2, 3), particleLayer.EmitterList.Single().TilePosition);
            // The reloaded emitter carries the edited maximum size of 3, read from its resource
            // file.
            Assert.Equal(3, particleLayer.EmitterList.Single().ParticleDesc.SizeRange.Y);

            // Renamed, the particle is picked from its new file; Edit Group renames the folder where it stands.
            Select(tree, group + "/flame");
            Answer(dialog => { Type(dialog, "nameText", "blaze"); Ok(dialog); });
            Menu(form, "entityCmEditToolStripMenuItem_Click");
            Assert.Equal(group + "/blaze", mainForm.SelectedEmitter.ResourcePath);
            Assert.True(File.Exists(folder + "/blaze.xml"));
            Select(tree, group);
            Answer(dialog => { Type(dialog, "groupNameText", group + "b"); Ok(dialog); });
            // EditGroup is called directly, with the answer set up first, as for the menus.
            Call(form, "EditGroup");
            Assert.True(File.Exists(folder + "b/blaze.xml"));
            // The folder is moved back to the group name so CleanUp finds and deletes it.
            Directory.Move(folder + "b", folder);
            CleanUp("Particles", form, mainForm);
        }

        [Fact]
        public void EntitiesAreAddedPlacedErasedEditedAndSaved()
        {
            MainForm mainForm = OpenWithTileset();
            ManageEntitiesForm form = ManageEntitiesForm.CreateInstance(mainForm);
            form.Show();
            Assert.Null(ManageEntitiesForm.CreateInstance(mainForm));
            TreeView tree = Find<TreeView>(form, "resourceTree");
            AddGroup(form, tree, "addGroupToolStripMenuItem_Click");

            // One in a colour only, one with a sprite of three frames from outside the program folder.
            Type(form, "nameText", "slime");
            Find<Button>(form, "colorButton").BackColor = System.Drawing.Color.Lime;
            Menu(form, "addItemToolStripMenuItem_Click");
            Select(tree, group);
            Type(form, "nameText", "hero");
            // The 96 by 48 sprite is made outside the program folder, yet the saved description
            // names hero.png under the group folder.
            Type(form, "textureText", Png("hero", 96, 48));
            Find<NumericUpDown>(form, "framesUpDown").Value = 3;
            Menu(form, "addItemToolStripMenuItem_Click");
            MapEntityDesc hero = Read<MapEntityDesc>(FileHelper.GetAssemblyDirectory() + "/Entities/" + group + "/hero.xml");
            Assert.True(hero.HasTexture);
            Assert.Equal("/Entities/" + group + "/hero.png", hero.SpriteTexture);

            // Entity Draw places the picked ones, Entity Erase removes the one under the reticle.
            EntityLayer entityLayer = Field<EntityLayer>(mainForm, "entityLayer");
            Select(tree, group + "/hero");
            // Three frames across a sprite 96 pixels wide give frames 32 pixels wide.
            Assert.Equal(32, mainForm.SelectedEntity.Animation.FrameWidth);
            MapEditor.EntityDraw(mainForm.Map, entityLayer, mainForm.SelectedEntity, new Vector2(1, 2));
            Select(tree, group + "/slime");
            Assert.Equal(group + "/slime", mainForm.SelectedEntity.ResourcePath);
            MapEditor.EntityDraw(mainForm.Map, entityLayer, mainForm.SelectedEntity, new Vector2(5, 5));
            MapEditor.EntityDraw(mainForm.Map, entityLayer, mainForm.SelectedEntity, new Vector2(7, 7));
            SelectionReticle reticle = Field<SelectionReticle>(mainForm, "selectionReticle");
            // The last entity placed is the slime at (7, 7). Moving the reticle to the corner of
            // its bounding rectangle puts it under the reticle, so the erase takes three entities
            // down to two.
            Rectangle slime = entityLayer.EntityList.Last().BoundingRectangle;
            reticle.UpdatePosition(new Vector2(slime.X, slime.Y));
            MapEditor.EntityErase(entityLayer, reticle);
            Assert.Equal(2, entityLayer.EntityList.Count);

            // An edit reaches the placed entity.
            Find<Button>(form, "colorButton").BackColor = System.Drawing.Color.Blue;
            Menu(form, "updateItemToolStripMenuItem_Click");
            Assert.Equal(new Color(0, 0, 255, 255), entityLayer.EntityList.Single(e => e.ResourcePath == group + "/slime").EntityDesc.EditorColor);

            // Entity IDs are compared sorted, before and after the reload, to show they survive
            // it.
            string[] ids = entityLayer.EntityList.Select(e => e.ID).ToArray();
            Map saved = SaveAndLoad(mainForm);
            Assert.Equal(new[] { group + "/hero", group + "/slime" }, saved.SpawnList.Select(s => s.EntityResource).OrderBy(r => r));
            Assert.Equal(ids.OrderBy(id => id), entityLayer.EntityList.Select(e => e.ID).OrderBy(id => id));

            // A spawn whose file is gone is left out, and the next spawn of the resource before reuses that one.
            string resource = null;
            SaveAndLoad(mainForm, map =>
            {
                // The list becomes gone, the first spawn, twin, then the second spawn. Since
                // gone's resource has no file, four spawns load as three entities.
                MapEntityInfo spawn = map.SpawnList[0];
                resource = spawn.EntityResource;
                map.SpawnList.Insert(0, new MapEntityInfo { ID = "gone", EntityResource = group + "/gone", SpawnTile = spawn.SpawnTile, SpawnPoint = spawn.SpawnPoint });
                map.SpawnList.Insert(2, new MapEntityInfo { ID = "twin", EntityResource = resource, SpawnTile = spawn.SpawnTile, SpawnPoint = spawn.SpawnPoint });
            });
            Assert.Equal(3, entityLayer.EntityList.Count);
            Assert.Equal(resource, entityLayer.EntityList.Single(e => e.ID == "twin").ResourcePath);
            CleanUp("Entities", form, mainForm);
        }

        [Fact]
        public void AnimatedTilesAreAddedDrawnFilledErasedAndSaved()
        {
            MainForm mainForm = OpenWithTileset();
            ManageAnimatedTilesForm form = ManageAnimatedTilesForm.CreateInstance(mainForm);
            form.Show();
            Assert.Null(ManageAnimatedTilesForm.CreateInstance(mainForm));
            TreeView tree = Find<TreeView>(form, "resourceTree");
            AddGroup(form, tree, "addGroupToolStripMenuItem_Click");
            Type(form, "nameText", "water");
            Type(form, "textureText", Png("water", 128, 32));
            Find<NumericUpDown>(form, "framesUpDown").Value = 4;
            Menu(form, "addItemToolStripMenuItem_Click");

            Select(tree, group + "/water");
            AnimatedTile water = mainForm.SelectedAnimatedTile;
            Assert.Equal(group + "/water", water.ResourcePath);
            Assert.Equal("/Animated Tiles/" + group + "/water.png", water.TileDesc.Texture);
            MapEditor.AnimatedTileDraw(mainForm.Map, 0, water, new Vector2(1, 1));
            // Layer 0 gets one tile at (1, 1), while layer 1 is filled over the whole map and then
            // loses the tile at (2, 2).
            MapEditor.AnimatedTileLayerFill(mainForm.Map, 1, water, mainForm.MapTileWidth, mainForm.MapTileHeight);
            MapEditor.TileErase(mainForm.Map, new Vector2(2, 2), 1);

            // An edit reaches the placed tiles.
            Find<NumericUpDown>(form, "framesUpDown").Value = 2;
            Menu(form, "updateItemToolStripMenuItem_Click");
            Assert.Equal(2, mainForm.Map.GetTile(1, 1).AnimatedTiles[0].TileAnimation.FrameCount);
            Assert.Equal(2, mainForm.SelectedAnimatedTile.TileDesc.Frames);

            Assert.Equal(group + "/water", SaveAndLoad(mainForm).AnimatedTileList[0].TileResource);
            // The fill gives width times height tiles on layer 1, the erase takes one away and the
            // layer-0 tile adds one back, so the total is width times height again.
            Assert.Equal(mainForm.MapTileWidth * mainForm.MapTileHeight, mainForm.Map.Tiles.Sum(tile => tile.AnimatedTiles.Count));
            Assert.Empty(mainForm.Map.GetTile(2, 2).AnimatedTiles);
            // Tile (1, 1) holds both layers, layer 0 first.
            Assert.Equal(new[] { 0, 1 }, mainForm.Map.GetTile(1, 1).AnimatedTiles.Select(tile => tile.Layer));

            // A tile whose file is gone is left out, and the ones after it load; a resized map keeps them when saved.
            SaveAndLoad(mainForm, map => map.AnimatedTileList.Insert(0, new AnimatedTileInfo { ID = 0, TileResource = group + "/gone" }));
            // With the unknown resource at the front skipped, the count stays as before.
            Assert.Equal(mainForm.MapTileWidth * mainForm.MapTileHeight, mainForm.Map.Tiles.Sum(tile => tile.AnimatedTiles.Count));
            mainForm.ResizeMap(2, 2);
            // At 2 by 2, the four layer-1 tiles remain and (1, 1) keeps its layer-0 tile, so five
            // are saved.
            Assert.Equal(5, Save(mainForm).AnimatedTileList.Count);
            CleanUp("Animated Tiles", form, mainForm);
        }

        [Fact]
        public void NewParticleIsOneAtATimeAndItsVectorsMustBeNumbers()
        {
            NewParticle dialog = NewParticle.CreateInstance();
            dialog.Show();
            // While the dialog is shown, a second one is refused.
            Assert.Null(NewParticle.CreateInstance());
            Type(dialog, "trajectoryMinXText", "-1.5");
            // Only the X text was typed, so the Y of -100 comes from the untouched Y field.
            Assert.Equal(new Vector2(-1.5f, -100), dialog.TrajectoryMinValues);
            Type(dialog, "trajectoryMinYText", "up");
            // Reading the vector parses both texts, so text that is not a number throws on read.
            Assert.Throws<FormatException>(() => dialog.TrajectoryMinValues);
            dialog.Close();
            // Closing the dialog frees the slot, so a new instance is given again.
            dialog = NewParticle.CreateInstance();
            Assert.NotNull(dialog);
            dialog.Show();
            dialog.Close();
        }

        [Fact]
        public void AChangedSpriteChangesTheChecksumAndThePlacedEntity()
        {
            MainForm mainForm = OpenWithTileset();
            ManageEntitiesForm form = ManageEntitiesForm.CreateInstance(mainForm);
            form.Show();
            TreeView tree = Find<TreeView>(form, "resourceTree");
            AddGroup(form, tree, "addGroupToolStripMenuItem_Click");
            string file = FileHelper.GetAssemblyDirectory() + "/Entities/" + group + "/bat.xml";
            Type(form, "nameText", "bat");
            Type(form, "textureText", Png("bat", 64, 32));
            Find<NumericUpDown>(form, "framesUpDown").Value = 2;
            Menu(form, "addItemToolStripMenuItem_Click");
            Select(tree, group + "/bat");
            EntityLayer entityLayer = Field<EntityLayer>(mainForm, "entityLayer");
            MapEditor.EntityDraw(mainForm.Map, entityLayer, mainForm.SelectedEntity, new Vector2(3, 3));
            // The checksum stored for the 64 by 32 sprite of two frames is kept, to compare after
            // the update.
            string checksum = Read<MapEntityDesc>(file).SpriteChecksum;

            // A new 96 by 32 image under the same name, with three frames, followed by Update on
            // the bat, which is still selected.
            Type(form, "textureText", Png("bat", 96, 32));
            Find<NumericUpDown>(form, "framesUpDown").Value = 3;
            Menu(form, "updateItemToolStripMenuItem_Click");
            Assert.NotEqual(checksum, Read<MapEntityDesc>(file).SpriteChecksum);
            // The placed bat's animation now uses the texture 96 pixels wide.
            Assert.Equal(96, entityLayer.EntityList.Single().Animation.Texture.Width);
            CleanUp("Entities", form, mainForm);
        }
    }
}
