using System;
using System.Collections.Generic;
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

namespace Paradigm.Tests
{
    // The dialogs for resource files (particles, entities, animated tiles), opened on a shown MainForm (Xvfb)
    // as its menus open them; each test works in a group of its own in the folders beside the program.
    public class ResourceDialogTests
    {
        static readonly string temp = Path.Combine(Path.GetTempPath(), "paradigm-resources-" + Guid.NewGuid());
        static readonly string group = "test" + Guid.NewGuid().ToString("N").Substring(0, 8);

        static MainForm Editor()
        {
            Directory.CreateDirectory(temp);
            MainForm mainForm = new MainForm();
            mainForm.Show();
            Application.DoEvents();
            return mainForm;
        }

        static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        static void Menu(Form form, string handler)
        {
            Call(form, handler, null, EventArgs.Empty);
        }

        static T Field<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        static void Type(Form form, string textBox, string text)
        {
            Find<TextBox>(form, textBox).Text = text;
        }

        // Answers the modal forms the program shows next, one act each, in order.
        static void Answer(params Action<Form>[] acts)
        {
            Queue<Action<Form>> queue = new Queue<Action<Form>>(acts);
            Form last = null;
            EventHandler idle = null;
            idle = (sender, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (form == null || form == last)
                    return;
                last = form;
                if (queue.Count == 1)
                    Application.Idle -= idle;
                queue.Dequeue()(form);
            };
            Application.Idle += idle;
        }

        static void Ok(Form dialog)
        {
            Find<Button>(dialog, "okButton").PerformClick();
        }

        // The text of a message box (Mono's MessageBoxForm), which is then closed.
        static string Dismiss(Form box)
        {
            string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
            box.Close();
            return text;
        }

        static TreeNode Select(TreeView tree, string path)
        {
            TreeNode node = tree.Nodes[0];
            foreach (string name in path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                node = node.Nodes.Cast<TreeNode>().Single(n => n.Text == name);
            tree.SelectedNode = node;
            return node;
        }

        // Root > Add Group, as the tree's context menu does it.
        static void AddGroup(Form form, TreeView tree, string handler)
        {
            Select(tree, "");
            Answer(dialog => { Type(dialog, "groupNameText", group); Ok(dialog); });
            Menu(form, handler);
            Select(tree, group);
        }

        static string Png(string name, int width, int height)
        {
            string file = Path.Combine(temp, name + ".png");
            using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(width, height))
                bitmap.Save(file, System.Drawing.Imaging.ImageFormat.Png);
            return file;
        }

        static T Read<T>(string file)
        {
            using (XmlReader reader = XmlReader.Create(file))
                return IntermediateSerializer.Deserialize<T>(reader, null);
        }

        // File > Save, then File > Load XML Map of that file.
        static Map SaveAndLoad(MainForm mainForm)
        {
            string file = Path.Combine(temp, Guid.NewGuid() + ".xml");
            Call(mainForm, "ExportMap", file);
            Answer(box => box.Close());
            Call(mainForm, "LoadMap", file);
            return Read<Map>(file);
        }

        static void CleanUp(string folder, Form form, MainForm mainForm)
        {
            form.Close();
            mainForm.Close();
            Directory.Delete(FileHelper.GetAssemblyDirectory() + "/" + folder + "/" + group, true);
        }

        [Fact]
        public void ParticlesAreAddedEditedDeletedPreviewedPlacedAndSaved()
        {
            MainForm mainForm = Editor();
            ManageParticlesForm form = ManageParticlesForm.CreateInstance(mainForm);
            form.Show();
            Assert.Null(ManageParticlesForm.CreateInstance(mainForm));
            TreeView tree = Find<TreeView>(form, "particlesTree");
            string folder = FileHelper.GetAssemblyDirectory() + "/Particles/" + group;
            AddGroup(form, tree, "masterAddGroupToolStripMenuItem1_Click");

            // A bad number: the message shows and nothing is written.
            string message = null;
            Answer(dialog => { Type(dialog, "nameText", "flame"); Type(dialog, "sizeMaxText", "big"); Ok(dialog); },
                box => message = Dismiss(box));
            Menu(form, "groupCmAddEntityToolStripMenuItem_Click");
            Assert.Contains("format", message);
            Assert.False(File.Exists(folder + "/flame.xml"));

            foreach (string name in new[] { "flame", "smoke" })
            {
                Select(tree, group);
                Answer(dialog => { Type(dialog, "nameText", name); Ok(dialog); });
                Menu(form, "groupCmAddEntityToolStripMenuItem_Click");
            }
            Select(tree, group + "/smoke");
            Menu(form, "entityCmDeleteToolStripMenuItem_Click");
            Assert.Equal(new[] { folder + "/flame.xml" }, Directory.GetFiles(folder));

            Select(tree, group + "/flame");
            Answer(dialog => { Assert.Equal("1", Find<TextBox>(dialog, "sizeMaxText").Text); Type(dialog, "sizeMaxText", "3"); Ok(dialog); });
            Menu(form, "entityCmEditToolStripMenuItem_Click");
            Assert.Equal(new Vector2(0.5f, 3), Read<MapParticleDesc>(folder + "/flame.xml").SizeRange);
            Assert.Equal(group + "/flame", mainForm.SelectedEmitter.ResourcePath);
            Assert.Equal("Fire", mainForm.SelectedEmitter.ParticleDesc.Type);

            // The preview makes particles.
            Select(tree, group + "/flame");
            Call(form, "xnaPreview_OnDraw", null, EventArgs.Empty);
            Assert.True(Field<ParticleManager>(form, "particleManager").ParticleCount > 0);

            ParticleLayer particleLayer = Field<ParticleLayer>(mainForm, "particleLayer");
            MapEditor.ParticleEmitterDraw(mainForm.Map, particleLayer, mainForm.SelectedEmitter, new Vector2(2, 3));
            MapEditor.ParticleEmitterDraw(mainForm.Map, particleLayer, mainForm.SelectedEmitter, new Vector2(4, 4));
            MapEditor.ParticleEmitterErase(mainForm.Map, particleLayer, new Vector2(4, 4));
            Map saved = SaveAndLoad(mainForm);
            Assert.Equal(group + "/flame", saved.ParticleEmitterList.Single().EmitterResource);
            Assert.Equal(new Vector2(2, 3), particleLayer.EmitterList.Single().TilePosition);
            Assert.Equal(3, particleLayer.EmitterList.Single().ParticleDesc.SizeRange.Y);
            CleanUp("Particles", form, mainForm);
        }

        [Fact]
        public void EntitiesAreAddedPlacedErasedEditedAndSaved()
        {
            MainForm mainForm = Editor();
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
            Type(form, "textureText", Png("hero", 96, 48));
            Find<NumericUpDown>(form, "framesUpDown").Value = 3;
            Menu(form, "addItemToolStripMenuItem_Click");
            MapEntityDesc hero = Read<MapEntityDesc>(FileHelper.GetAssemblyDirectory() + "/Entities/" + group + "/hero.xml");
            Assert.True(hero.HasTexture);
            Assert.Equal("/Entities/" + group + "/hero.png", hero.SpriteTexture);

            // Entity Draw places the picked ones, Entity Erase removes the one under the reticle.
            EntityLayer entityLayer = Field<EntityLayer>(mainForm, "entityLayer");
            Select(tree, group + "/hero");
            Assert.Equal(32, mainForm.SelectedEntity.Animation.FrameWidth);
            MapEditor.EntityDraw(mainForm.Map, entityLayer, mainForm.SelectedEntity, new Vector2(1, 2));
            Select(tree, group + "/slime");
            Assert.Equal(group + "/slime", mainForm.SelectedEntity.ResourcePath);
            MapEditor.EntityDraw(mainForm.Map, entityLayer, mainForm.SelectedEntity, new Vector2(5, 5));
            MapEditor.EntityDraw(mainForm.Map, entityLayer, mainForm.SelectedEntity, new Vector2(7, 7));
            SelectionReticle reticle = Field<SelectionReticle>(mainForm, "selectionReticle");
            Rectangle slime = entityLayer.EntityList.Last().BoundingRectangle;
            reticle.UpdatePosition(new Vector2(slime.X, slime.Y));
            MapEditor.EntityErase(entityLayer, reticle);
            Assert.Equal(2, entityLayer.EntityList.Count);

            // An edit reaches the placed entity.
            Find<Button>(form, "colorButton").BackColor = System.Drawing.Color.Blue;
            Menu(form, "updateItemToolStripMenuItem_Click");
            Assert.Equal(new Color(0, 0, 255, 255), entityLayer.EntityList.Single(e => e.ResourcePath == group + "/slime").EntityDesc.EditorColor);

            string[] ids = entityLayer.EntityList.Select(e => e.ID).ToArray();
            Map saved = SaveAndLoad(mainForm);
            Assert.Equal(new[] { group + "/hero", group + "/slime" }, saved.SpawnList.Select(s => s.EntityResource).OrderBy(r => r));
            Assert.Equal(ids.OrderBy(id => id), entityLayer.EntityList.Select(e => e.ID).OrderBy(id => id));
            CleanUp("Entities", form, mainForm);
        }

        [Fact]
        public void AnimatedTilesAreAddedDrawnFilledErasedAndSaved()
        {
            MainForm mainForm = Editor();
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
            MapEditor.AnimatedTileLayerFill(mainForm.Map, 1, water, mainForm.MapTileWidth, mainForm.MapTileHeight);
            MapEditor.TileErase(mainForm.Map, new Vector2(2, 2), 1);

            Map saved = SaveAndLoad(mainForm);
            int tiles = mainForm.MapTileWidth * mainForm.MapTileHeight;
            Assert.Equal(tiles, saved.AnimatedTileList.Count);
            Assert.Equal(1, saved.AnimatedTileList.Count(t => t.Layer == 0 && t.ID == mainForm.MapTileWidth + 1));
            Assert.Equal(0, mainForm.Map.GetTile(2, 2).AnimatedTiles.Count);
            Assert.Equal(2, mainForm.Map.GetTile(1, 1).AnimatedTiles.Count);
            CleanUp("Animated Tiles", form, mainForm);
        }

        [Fact]
        public void NewParticleIsOneAtATimeAndItsVectorsMustBeNumbers()
        {
            NewParticle dialog = NewParticle.CreateInstance();
            dialog.Show();
            Assert.Null(NewParticle.CreateInstance());
            Type(dialog, "trajectoryMinXText", "-1.5");
            Assert.Equal(new Vector2(-1.5f, -100), dialog.TrajectoryMinValues);
            Type(dialog, "trajectoryMinYText", "up");
            Assert.Throws<FormatException>(() => dialog.TrajectoryMinValues);
            dialog.Close();
            Assert.NotNull(NewParticle.CreateInstance());
        }

        [Fact]
        public void AChangedSpriteChangesTheChecksumAndThePlacedEntity()
        {
            MainForm mainForm = Editor();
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
            string checksum = Read<MapEntityDesc>(file).SpriteChecksum;

            Type(form, "textureText", Png("bat", 96, 32));
            Find<NumericUpDown>(form, "framesUpDown").Value = 3;
            Menu(form, "updateItemToolStripMenuItem_Click");
            Assert.NotEqual(checksum, Read<MapEntityDesc>(file).SpriteChecksum);
            Assert.Equal(96, entityLayer.EntityList.Single().Animation.Texture.Width);
            CleanUp("Entities", form, mainForm);
        }
    }
}