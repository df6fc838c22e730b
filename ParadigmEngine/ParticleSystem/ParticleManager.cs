/*
 * Holds particles in a fixed pool of 5120 slots, where a null slot is free. AddParticle fills the
 * first free slot. UpdateParticles updates each live particle and frees its slot once the particle
 * reports it no longer exists. Non-refracting particles are drawn in two batches, alpha-blended
 * first and additive second, while refracting ones get their own pass. Reset frees every slot.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ParadigmEngine.ParticleSystem
{
    public class ParticleManager
    {
        #region Variables

        /// <summary>
        /// Pool capacity. A free-slot search and each draw pass scan up to this many slots.
        /// </summary>
        private const int particleCount = 5120;

        private SpriteBatch spriteBatch;

        /// <summary>
        /// Once slots are freed and reused, slot order no longer matches spawn order.
        /// </summary>
        Particle[] particle = new Particle[particleCount];

        #endregion

        #region Properties

        /// <summary>
        /// Returns the pool capacity, not the number of live particles.
        /// </summary>
        public int ParticleCount
        {
            get
            {
                return particleCount;
            }
        }

        /// <summary>
        /// Exposes the pool array itself, so a caller that writes to it changes the slots directly.
        /// </summary>
        public Particle[] Particle
        {
            get
            {
                return particle;
            }
        }

        #endregion

        #region Constructor

        public ParticleManager(SpriteBatch spriteBatch)
        {
            this.spriteBatch = spriteBatch;
        }

        #endregion

        #region Functionality

        public void AddParticle(Particle newParticle)
        {
            // Tags the particle so that code mixing particles with entities, such as
            // EntityRenderer, can tell them apart.
            newParticle.EntityType = DrawableEntityType.Particle;

            // First-fit search. When all 5120 slots are taken, the loop ends without storing the
            // particle.
            for (int i = 0; i < particle.Length; i++)
            {
                if (particle[i] == null)
                {
                    particle[i] = newParticle;
                    break;
                }
            }
        }

        public void UpdateParticles(float frameTime)
        {
            for (int i = 0; i < particle.Length; i++)
            {
                if (particle[i] != null)
                {
                    particle[i].Update(frameTime, this);

                    // Checked right after Update, so a particle that expires this frame frees its
                    // slot at once for the next AddParticle.
                    if (particle[i].exists == false)
                    {
                        particle[i] = null;
                    }
                }

            }
        }

        /// <summary>
        /// Two passes instead of one: every additive particle is drawn after every alpha-blended
        /// one, so additive particles sit on top whatever their slot order. SaveStateMode.SaveState
        /// restores the device state when each batch ends.
        /// </summary>
        public void DrawParticles(Texture2D spritesTex)
        {
            //Deferred sorting mode. Begin drawing all NORMAL blending spritebatches
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);
            
            foreach (Particle p in particle)
            {
                if (p != null && p.Additive == false && p.refract == false)
                {
                    p.Draw(spriteBatch, spritesTex);
                }
            }

            //End, flush
            spriteBatch.End();

            //Deferred sorting mode. Begin drawing all additive blending spritebatches
            spriteBatch.Begin(SpriteBlendMode.Additive, SpriteSortMode.Deferred, SaveStateMode.SaveState);

            foreach (Particle p in particle)
            {
                if (p != null && p.Additive == true && p.refract == false)
                {
                    p.Draw(spriteBatch, spritesTex);
                }
            }

            //End, flush
            spriteBatch.End();
        }

        /// <summary>
        /// Same two passes as the other overload, with transformMatrix applied to every sprite in
        /// both batches.
        /// </summary>
        public void DrawParticles(Texture2D spritesTex, Matrix transformMatrix)
        {
            //Deferred sorting mode. Begin drawing all NORMAL blending spritebatches
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState, transformMatrix);
            
            foreach (Particle p in particle)
            {
                if (p != null && p.Additive == false && p.refract == false)
                {
                    p.Draw(spriteBatch, spritesTex);
                }
            }

            //End, flush
            spriteBatch.End();

            //Deferred sorting mode. Begin drawing all additive blending spritebatches
            spriteBatch.Begin(SpriteBlendMode.Additive, SpriteSortMode.Deferred, SaveStateMode.SaveState, transformMatrix);

            foreach (Particle p in particle)
            {
                if (p != null && p.Additive == true && p.refract == false)
                {
                    p.Draw(spriteBatch, spritesTex);
                }
            }

            //End, flush
            spriteBatch.End();
        }

        /// <summary>
        /// Draws only particles with refract set, in a single alpha-blended batch with no transform
        /// matrix. These particles are excluded from both DrawParticles overloads.
        /// </summary>
        public void DrawRefractParticles(Texture2D spritesTex)
        {
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
            foreach (Particle p in particle)
            {
                if (p != null && p.refract == true)
                {
                    p.Draw(spriteBatch, spritesTex);
                }
            }
            spriteBatch.End();
        }

        public void Reset()
        {
            // Frees every slot at once, and no particle receives a final Update.
            for (int i = 0; i < particle.Length; i++)
            {
                particle[i] = null;
            }
        }

        #endregion
    }
}
