/*
 * Keeps one static, shared draw list of world entities and particles and renders it in list order
 * through a single SpriteBatch. Initialize must run first to create the list. AddEntities appends
 * to it and, when UseZOrdering is set, re-sorts the whole list by spawn Y. Draw switches the batch
 * between alpha and additive blending by ending and restarting it whenever the next item needs the
 * other mode. DrawNormals draws only the entities' normal maps, and ClearEntities empties the
 * list.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using ParadigmEngine.TileEngine;
using ParadigmEngine.ParticleSystem;

namespace ParadigmEngine
{
    public class EntityRenderer
    {
        /// <summary>
        /// When true, each AddEntities call re-sorts the full list, so items spawned lower on
        /// screen (larger Y) draw later and overlap those above them.
        /// </summary>
        public static bool UseZOrdering {   get;    set;   }

        /// <summary>
        /// Shared by every caller and null until Initialize runs, so any other method called
        /// earlier throws.
        /// </summary>
        static List<DrawableWorldEntity> entityList;

        public static void Initialize()
        {
            entityList = new List<DrawableWorldEntity>();
        }

        public static void AddEntities(List<DrawableWorldEntity> entityList)
        {
            // The parameter has the same name as the static field, so the class-qualified name is
            // needed to reach the field.
            EntityRenderer.entityList.AddRange(entityList);

            if (UseZOrdering == true)
                Sort();
        }

        public static void ClearEntities()
        {
            entityList.Clear();
        }

        public static void Draw(GameTime gameTime, SpriteBatch spriteBatch, Texture2D particleTexture, Matrix transformMatrix, bool usingEditor)
        {
            // Tracks the batch's current blend mode so that the batch is ended and restarted only
            // on an actual change. Each restart flushes the queued sprites.
            BlendMode currentBlendMode = BlendMode.AlphaBlend;

            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None, transformMatrix);
            for (int i = 0; i < entityList.Count; i++)
            {
                if (entityList[i].EntityType == DrawableEntityType.Entity)
                {
                    //Make sure we're in alphablending mode
                    if (currentBlendMode == BlendMode.Additive)
                    {
                        currentBlendMode = BlendMode.AlphaBlend;

                        spriteBatch.End();
                        spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None, transformMatrix);
                    }

                    //Draw whichever entity we're operating on
                    if (usingEditor)
                    {
                        entityList[i].Draw(gameTime, spriteBatch, false);
                    }
                    else
                    {
                        entityList[i].Draw(gameTime, spriteBatch);
                    }
                    
                }
                else
                {
                    // Any item not tagged Entity is treated as a particle. Particles with refract
                    // set are skipped by both branches below and are not drawn here.
                    Particle particle = entityList[i] as Particle;

                    if (particle.Additive == false && particle.refract == false)
                    {
                        particle.Draw(spriteBatch, particleTexture);

                    }

                    // Start drawing additive particles.
                    if (particle.Additive == true && particle.refract == false)
                    {
                        // Check if our current blend mode is normal alpha blending 
                        if (currentBlendMode == BlendMode.AlphaBlend)
                        {
                            currentBlendMode = BlendMode.Additive;

                            spriteBatch.End();
                            // Consecutive additive particles share this one batch, because the
                            // mode is already Additive for the second particle.
                            spriteBatch.Begin(SpriteBlendMode.Additive, SpriteSortMode.Deferred, SaveStateMode.None, transformMatrix);
                        }

                        particle.Draw(spriteBatch, particleTexture);
                        
                        //Determining whether to revert back to regular mode
                        if (i != entityList.Count - 1)
                        {
                            // Looks ahead one item: if the next item is a non-additive particle,
                            // the batch returns to alpha blending now. If the next item is an
                            // entity, the entity branch switches back itself. Example: [entity,
                            // add1, add2, particle] opens one additive batch for add1 and add2 and
                            // restarts alpha after add2.
                            Particle nextParticle = entityList[i + 1] as Particle;

                            if (nextParticle != null && nextParticle.Additive == false)
                            {
                                currentBlendMode = BlendMode.AlphaBlend;
                                spriteBatch.End();
                                spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None, transformMatrix);
                            }
                        }
                    }
                }
            }

            // Closes whichever batch is open. Begin ran before the loop, so this also pairs up for
            // an empty list.
            spriteBatch.End();
        }

        /// <summary>
        /// Normal-map pass for entities only. Particles are skipped and currentBlendMode is never
        /// set to Additive, so one alpha-blended batch covers the whole list.
        /// </summary>
        public static void DrawNormals(GameTime gameTime, SpriteBatch spriteBatch, Texture2D particleTexture, Matrix transformMatrix, bool usingEditor)
        {
            BlendMode currentBlendMode = BlendMode.AlphaBlend;

            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None, transformMatrix);
            for (int i = 0; i < entityList.Count; i++)
            {
                if (entityList[i].EntityType == DrawableEntityType.Entity)
                {
                    //Make sure we're in alphablending mode
                    if (currentBlendMode == BlendMode.Additive)
                    {
                        currentBlendMode = BlendMode.AlphaBlend;

                        spriteBatch.End();
                        spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None, transformMatrix);
                    }

                    //Draw whichever entity we're operating on
                    if (usingEditor)
                    {
                        entityList[i].DrawNormals(gameTime, spriteBatch, false);
                    }
                    else
                    {
                        entityList[i].DrawNormals(gameTime, spriteBatch);
                    }
                }
            }
            spriteBatch.End();
        }

        static void Sort()
        {
            if (entityList.Count > 1)
            {
                // Sorts by ascending SpawnedFrom.Y. List.Sort is not stable, so entities with
                // equal Y may swap order between sorts.
                entityList.Sort(delegate(DrawableWorldEntity entity1, DrawableWorldEntity entity2) { return entity1.SpawnedFrom.Y.CompareTo(entity2.SpawnedFrom.Y); });
            }
        }
    }
}
