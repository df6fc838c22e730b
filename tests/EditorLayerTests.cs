/*
 * Exercises EntityLayer and LightLayer directly, with no window shown. Entities come from a
 * MapEntityDesc and are initialized against a GraphicsForm that carries an 800x600 device. Tests
 * that need the editor share one MainForm made on first use.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ParadigmEngine;
using Xunit;

namespace Paradigm.Tests
{
    public class EditorLayerTests
    {
        class GraphicsForm : IXnaGraphicsForm
        {
            public GraphicsDevice GraphicsDevice { get; } = new GraphicsDevice(800, 600);
        }

        // The editor's window, not shown: it makes MainForm.ContentManager and keeps the tile size.
        static MainForm mainForm;
        static MainForm Editor()
        {
            // Static, so every test in the class gets the same MainForm, made by whichever test
            // asks first.
            return mainForm ?? (mainForm = new MainForm());
        }

        static MapEntityDesc Desc(string name, int frames)
        {
            return new MapEntityDesc { Name = name, EditorColor = Color.White, Frames = frames, FrameTime = 0.1f };
        }

        static MapEntity Entity(string name)
        {
            MapEntity entity = new MapEntity(Desc(name, 1));
            entity.Initialize(new GraphicsForm(), 32);
            return entity;
        }

        [Fact]
        public void BrushAddGivesEachCopyANewIdWhileLoadKeepsTheMapsId()
        {
            EntityLayer layer = new EntityLayer(null, null);
            MapEntity brush = Entity("bat");

            // The second vector is the tile, the world position over 32 rounded down: (16, 32) is
            // tile (0, 1). The third call's ID is given; the first two are left for the layer to
            // make.
            layer.Add(brush, new Vector2(16, 32), new Vector2(0, 1));
            layer.Add(brush, new Vector2(48, 32), new Vector2(1, 1));
            layer.Add(brush, new Vector2(80, 32), new Vector2(2, 1), "door");

            Assert.NotSame(brush, layer.EntityList[0]);
            Assert.False(string.IsNullOrEmpty(layer.EntityList[0].ID));
            Assert.NotEqual(layer.EntityList[0].ID, layer.EntityList[1].ID);
            Assert.Equal("door", layer.EntityList[2].ID);
            Assert.Equal(new Vector2(80, 32), layer.EntityList[2].WorldPosition);

            // Held on one tile, the brush replaces the entity there instead of stacking copies.
            layer.Add(brush, new Vector2(16, 32), new Vector2(0, 1));
            Assert.Equal(3, layer.EntityList.Count);
        }

        [Fact]
        public void SortOrdersEntitiesByY()
        {
            EntityLayer layer = new EntityLayer(null, null);
            MapEntity brush = Entity("bat");
            // Added low, high, mid; the IDs let the asserts read the order back after sorting by Y
            // 32, 64, 96.
            layer.Add(brush, new Vector2(16, 96), new Vector2(0, 3), "low");
            layer.Add(brush, new Vector2(16, 32), new Vector2(0, 1), "high");
            layer.Add(brush, new Vector2(16, 64), new Vector2(0, 2), "mid");

            layer.Sort();

            Assert.Equal(new[] { "high", "mid", "low" }, layer.EntityList.Select(e => e.ID));
        }

        [Fact]
        public void UpdatePassesTheNewDescriptionOnlyToEntitiesMadeFromIt()
        {
            EntityLayer layer = new EntityLayer(Editor(), null);
            layer.Add(Entity("bat"), new Vector2(16, 32), new Vector2(0, 1), "bat1");
            layer.Add(Entity("rat"), new Vector2(48, 32), new Vector2(1, 1), "rat1");
            MapEntityDesc newBat = Desc("bat", 2);

            // newBat is a separate object from the description the bat was built with, so the
            // layer has to match it to the bat by something other than reference; the rat, named
            // differently, keeps its one frame.
            layer.Update(newBat);

            Assert.Same(newBat, layer.EntityList[0].EntityDesc);
            Assert.Equal(2, layer.EntityList[0].Animation.FrameCount);
            Assert.Equal("rat", layer.EntityList[1].EntityDesc.Name);
            Assert.Equal(1, layer.EntityList[1].Animation.FrameCount);
        }

        [Fact]
        public void HandlesBesideTheSelectedBulbAreHitByCheckForHandle()
        {
            Editor();
            LightLayer layer = new LightLayer(mainForm, new GraphicsDevice(800, 600));
            // The anchor sits on the last selected bulb drawn, at first the map's origin: a light there.
            layer.AddLight(0, 0);
            layer.SelectLight(0);
            // Both offsets are 10 pixels past the bulb's origin: right of it hits the X handle,
            // below it the Y handle, right and above the Z handle, and the light's own spot hits
            // no handle.
            int right = (int)LightLayer.BulbOrigin.X + 10, below = (int)LightLayer.BulbOrigin.Y + 10;

            Assert.Equal(AxisType.XAxis, layer.CheckForHandle(right, 0));
            Assert.Equal(AxisType.YAxis, layer.CheckForHandle(0, below));
            Assert.Equal(AxisType.ZAxis, layer.CheckForHandle(right, -below));
            Assert.Equal(AxisType.None, layer.CheckForHandle(0, 0));
        }
    }
}
