/*
 * Holds the particle emitters placed on the map and draws a marker and a name label for each of
 * them. Add clones an emitter, positions it and drops any emitter already on the same tile. Update
 * pushes a changed description to every emitter whose description has the same name. The marker
 * textures are built once, one tile square, in the constructor.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content.Pipeline;
using ParadigmCommon;
using ParadigmEngine;
using ParadigmEngine.ParticleSystem;

namespace Paradigm
{
    public class ParticleLayer
    {
        private MainForm mainForm;
        private GraphicsDevice graphicsDevice;

        private Texture2D crossTexture;
        private Texture2D circleTexture;

        private List<ParticleEmitter> emitterList = new List<ParticleEmitter>();

        public List<ParticleEmitter> EmitterList { get { return emitterList; } }

        public ParticleLayer(MainForm MainForm, GraphicsDevice GraphicsDevice)
        {
            mainForm = MainForm;
            graphicsDevice = GraphicsDevice;

            // Makes a translucent blue cross and a translucent black circle, both tile-sized;
            // these are drawn over each other as one marker.
            crossTexture = RuntimeTexture.CreateCross(graphicsDevice,
                mainForm.MapTileSize, mainForm.MapTileSize, 
                new Color(0, 0, 255, 100));

            circleTexture = RuntimeTexture.CreateCircle(graphicsDevice,
                mainForm.MapTileSize, mainForm.MapTileSize, 
                new Color(0, 0, 0, 100));
        }

        public void Add(ParticleEmitter emitter, Vector2 worldPosition, Vector2 tilePosition)
        {
            // Cloning lets the caller place the same emitter at many tiles, because each placed
            // copy carries its own positions.
            ParticleEmitter pe = emitter.Clone();
            pe.ResourcePath = emitter.ResourcePath;
            pe.WorldPosition = worldPosition;
            pe.TilePosition = tilePosition;

            //
            // We want to overwrite the particle emitter at the specified tile
            // position with the new emitter, so look for a particle emitter 
            // that this will replace and remove it before adding the new one.
            //
            for (int i = 0; i < emitterList.Count; i++)
            {
                // Vector2 equality compares both components exactly; the loop stops after the
                // first match.
                if (emitterList[i].TilePosition == pe.TilePosition)
                {
                    emitterList.RemoveAt(i);
                    break;
                }
            }

            // A replacement goes to the end of the list, so its index differs from the index of
            // the emitter it replaced.
            emitterList.Add(pe);
        }

        public void Remove(int index)
        {
            // The index must lie in 0..Count-1, or RemoveAt throws ArgumentOutOfRangeException.
            emitterList.RemoveAt(index);
        }

        public void Clear()
        {
            emitterList.Clear();
        }

        /// <summary>
        /// Only references are copied, so the emitters are shared with the caller's list. Passing
        /// this layer's own EmitterList leaves it empty, because Clear runs first.
        /// </summary>
        public void Replace(List<ParticleEmitter> emitterList)
        {
            this.emitterList.Clear();
            this.emitterList.AddRange(emitterList);
        }

        public void Update(MapParticleDesc particleDesc)
        {
            for (int i = 0; i < emitterList.Count; i++)
            {
                // Emitters are matched by description name, so every emitter sharing that name
                // receives the update.
                if (emitterList[i].ParticleDesc.Name == particleDesc.Name)
                {
                    emitterList[i].Update(particleDesc);
                }
            }
        }

        public void CreateParticles()
        {
            for (int i = 0; i < emitterList.Count; i++)
            {
                emitterList[i].CreateParticles();
            }
        }

        public void DrawMarkers(SpriteBatch spriteBatch)
        {
            foreach (ParticleEmitter pe in emitterList)
            {
                // The position moves up and left by half a tile so the marker centres on
                // WorldPosition; with tile size 32 and a position of (100,60), the marker is drawn
                // at (84,44).
                Vector2 screenLocation = new Vector2(
                    pe.WorldPosition.X - (mainForm.MapTileSize / 2),
                    pe.WorldPosition.Y - (mainForm.MapTileSize / 2));

                // The circle is drawn first so the cross lies on top of it.
                spriteBatch.Draw(circleTexture, screenLocation, Color.White);
                spriteBatch.Draw(crossTexture, screenLocation, Color.White);
            }
        }

        public void DrawLabels(GameTime gameTime, SpriteBatch spriteBatch, SpriteFont spriteFont)
        {
            foreach (ParticleEmitter pe in emitterList)
            {
                // The label starts at the marker's left edge and at its vertical centre.
                Vector2 screenLocation = new Vector2(
                    pe.WorldPosition.X - (mainForm.MapTileSize / 2),
                    pe.WorldPosition.Y);

                spriteBatch.DrawString(spriteFont, pe.ParticleDesc.Name, screenLocation, Color.White);
            }
        }
    }
}
