/*
 * Represents one map cell as a list of tileset indices, one per drawable layer, followed by three
 * reserved values. The constructor turns that list into a world position, per-layer source
 * rectangles, and collision, hazard and terrain data. Drawing is split into a background pass and
 * a foreground pass chosen per layer by Map.ForegroundLayers. Each pass draws a layer's static
 * tile, then that layer's animated tiles, in ascending layer order. Editor overloads tint layers
 * relative to a selected layer, and Update advances animation frames. All sizes come from the
 * owning Map.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ParadigmEngine.TileEngine
{
    public class Tile
    {
        #region Properties

        /// <summary>
        /// Linear cell index in row-major order. The constructor derives Location and Coordinate
        /// from it, so changing ID afterwards does not move the tile.
        /// </summary>
        public int ID                                           {   get;    set;    }

        /// <summary>
        /// Column and row of the cell, for example (3, 2). Computed once in the constructor.
        /// </summary>
        public Vector2 Coordinate                               {   get;    set;    }
        /// <summary>
        /// Used as the draw position for every static layer of the tile.
        /// </summary>
        public Vector2 Location                                 {   get;    set;    }       //This is world coordinates

        /// <summary>
        /// Tileset index per drawable layer, with -1 meaning empty, followed by three reserved
        /// values for hazard, collision and terrain. Drawable layers are indices 0 through Count -
        /// 4. The list needs at least three entries, or the constructor's lookups index out of
        /// range.
        /// </summary>
        public List<int> Layers                                 {   get;    set;    }

        /// <summary>
        /// Owning map. It supplies Width, Tile_Size, TilesetXCount, ForegroundLayers and the
        /// tileset textures, so it must be non-null when the constructor runs.
        /// </summary>
        public Map Map                                          {   get;    set;    }

        /// <summary>
        /// One rectangle per drawable layer, index-aligned with Layers. A list assigned through the
        /// setter must keep that alignment, because the draw passes index it by layer number.
        /// </summary>
        public List<Rectangle> SourceRectangles
        {
            get
            {
                return sourceRects;
            }
            set
            {
                sourceRects = value;
            }
        }

        /// <summary>
        /// These three are derived from the reserved tail of Layers during construction and are not
        /// recomputed when Layers is edited later.
        /// </summary>
        public TileCollision CollisionType                      {   get;    set;    }
        public bool IsHazard                                    {   get;    set;    }
        public int TerrainIndex                                 {   get;    set;    }

        /// <summary>
        /// Returns the live list, not a copy. Adding to it directly bypasses the per-layer
        /// replacement and sorting done by AddAnimatedTile.
        /// </summary>
        public List<AnimatedTile> AnimatedTiles
        {
            get
            {
                return animatedTiles;
            }
        }

        public Rectangle MapRectangle
        {
            get
            {
                // World-space bounds, rebuilt on every read with Location truncated to int. For
                // example, Location (96, 64) with Tile_Size 32 gives (96, 64, 32, 32).
                return new Rectangle((int)Location.X, (int)Location.Y, Map.Tile_Size, Map.Tile_Size);
            }
        }

        #endregion

        /// <summary>
        /// Initialized here so both lists exist before the constructor calls FindSourceRectangles.
        /// </summary>
        private List<Rectangle> sourceRects = new List<Rectangle>();
        private List<AnimatedTile> animatedTiles = new List<AnimatedTile>();

        #region Constructors

        /* KEEP IN MIND, THE LAST THREE INTS OF LAYERS ARE RESERVED. ONE FOR HAZARD, ONE FOR COLLISION, ONE FOR TERRAIN */
        public Tile(int id, List<int> layers, Map map)
        {
            // These assignments must come first, because every derivation below reads Layers or
            // Map.
            ID = id;
            Layers = layers;
            this.Map = map;

            IsHazard = false;

            // Row-major mapping: with Map.Width 10 and Tile_Size 32, ID 23 gives column 23 % 10 =
            // 3 and row 23 / 10 = 2, so Location is (96, 64). The integer division drops the
            // column part before scaling.
            Location = new Vector2(ID % this.Map.Width * this.Map.Tile_Size, (ID / this.Map.Width) * this.Map.Tile_Size);
            // Divides Location back into cell units, giving (3, 2) in the example above. It must
            // follow the Location assignment.
            Coordinate = new Vector2(Location.X / this.Map.Tile_Size, Location.Y / this.Map.Tile_Size);

            // Each of these reads Layers once. Later edits to Layers need FindSourceRectangles to
            // run again, and the other three values keep their constructor results.
            FindSourceRectangles();
            UpdateCollisionInformation();
            UpdateHazardInformation();
            UpdateTerrainInformation();
        }

        #endregion

        //Add another animated tile to the list
        public void AddAnimatedTile(AnimatedTile newTile)
        {
            //Remove duplicate layers first.
            for (int i = 0; i < animatedTiles.Count; i++)
            {
                // Animated tiles are keyed by Layer here: one already on the new tile's layer is
                // removed so the new one takes its place.
                if (animatedTiles[i].Layer == newTile.Layer)
                {
                    animatedTiles.RemoveAt(i);
                }
            }

            animatedTiles.Add(newTile);

            //Sort them afterwards, just to make sure we display properly.
            if (animatedTiles.Count > 1)
            {
                // Orders the list by ascending Layer. For example, tiles on layers 2 and 0 end up
                // as 0, 2.
                animatedTiles.Sort(delegate(AnimatedTile tile1, AnimatedTile tile2) { return tile1.Layer.CompareTo(tile2.Layer); });
            }
        }

        //Remove an animated tile at the specified layer
        public void RemoveAnimatedTileAt(int layer)
        {
            for (int i = 0; i < animatedTiles.Count; i++)
            {
                // Removes animated tiles whose Layer equals the argument. A layer with no animated
                // tile leaves the list unchanged.
                if (animatedTiles[i].Layer == layer)
                {
                    animatedTiles.RemoveAt(i);
                }
            }

            // Re-sorts the remaining tiles by ascending Layer, as AddAnimatedTile does.
            if (animatedTiles.Count > 1)
            {
                animatedTiles.Sort(delegate(AnimatedTile tile1, AnimatedTile tile2) { return tile1.Layer.CompareTo(tile2.Layer); });
            }
        }

        public void UpdateAnimatedTiles(AnimatedTileDesc tileDesc, Texture2D animationTex)
        {
            for (int i = 0; i < animatedTiles.Count; i++)
            {
                // Matches by description Name, so every animated tile using the edited description
                // takes the new settings and texture. Tiles using other descriptions are
                // untouched.
                if (animatedTiles[i].TileDesc.Name == tileDesc.Name)
                    animatedTiles[i].Update(tileDesc, animationTex);
            }
        }

        public void Update(GameTime gameTime)
        {
            // Only animated tiles carry per-frame state. Static layers need no update.
            foreach (AnimatedTile tile in animatedTiles)
            {
                tile.AdvanceFrame(gameTime);
            }
        }

        /// <summary>
        /// Background pass: draws every drawable layer not flagged in Map.ForegroundLayers, bottom
        /// layer first. For example, animation on layer 1 covers layer 1's static tile and is
        /// itself covered by layer 2.
        /// </summary>
        private void DrawNormal(GameTime gameTime, SpriteBatch spriteBatch, Texture2D drawTexture)
        {
            //Normal
            for (int layer = 0; layer < Layers.Count - 3; layer++)
            {
                // Map.ForegroundLayers is indexed by layer number, so it needs an entry for every
                // drawable layer.
                if (!Map.ForegroundLayers[layer])
                {
                    // -1 marks an empty layer, and its static draw is skipped.
                    if (Layers[layer] != -1)
                    {
                        spriteBatch.Draw(drawTexture, Location, sourceRects[layer], Color.White);

                    }

                    // Animated tiles on this layer are still drawn when the layer's static entry
                    // is -1, so an animated tile needs no static tile beneath it.
                    for (int i = 0; i < animatedTiles.Count; i++)
                    {
                        if (animatedTiles[i].Layer == layer)
                        {
                            animatedTiles[i].Draw(gameTime, spriteBatch);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Editor variant of the background pass, tinting each layer by its position relative to
        /// currentLayer. A currentLayer of -1 means no selection and draws everything untinted,
        /// like the plain overload.
        /// </summary>
        private void DrawNormal(GameTime gameTime, SpriteBatch spriteBatch, Texture2D drawTexture, int currentLayer)
        {
            for (int layer = 0; layer < Layers.Count - 3; layer++)
            {
                if (!Map.ForegroundLayers[layer])
                {

                    if (currentLayer == -1)
                    {
                        if (Layers[layer] != -1)
                        {
                            spriteBatch.Draw(drawTexture, Location, sourceRects[layer], Color.White);

                        }

                        for (int i = 0; i < animatedTiles.Count; i++)
                        {
                            if (animatedTiles[i].Layer == layer)
                            {
                                animatedTiles[i].Draw(gameTime, spriteBatch);
                            }
                        }
                    }
                    else
                    {
                        // Layers below the selected layer are tinted Wheat, both static and
                        // animated.
                        if (layer < currentLayer)
                        {
                            if (Layers[layer] != -1)
                            {
                                spriteBatch.Draw(drawTexture, Location, sourceRects[layer], Color.Wheat);

                            }

                            for (int i = 0; i < animatedTiles.Count; i++)
                            {
                                if (animatedTiles[i].Layer == layer)
                                {
                                    animatedTiles[i].Draw(gameTime, spriteBatch, Color.Wheat);
                                }
                            }

                        }
                        else if (layer > currentLayer)
                        {
                            if (Layers[layer] != -1)
                            {
                                // Layers above the selection are drawn at alpha 100 of 255, about
                                // 39% opacity, so the selected layer shows through them. Animated
                                // tiles on these layers use the boolean Draw overload instead of a
                                // color.
                                spriteBatch.Draw(drawTexture, Location, sourceRects[layer], new Color(255, 255, 255, 100));

                            }
                            for (int i = 0; i < animatedTiles.Count; i++)
                            {
                                if (animatedTiles[i].Layer == layer)
                                {
                                    animatedTiles[i].Draw(gameTime, spriteBatch, true);
                                }
                            }
                        }
                        else
                        {
                            // The selected layer itself is drawn untinted.
                            if (Layers[layer] != -1)
                            {
                                spriteBatch.Draw(drawTexture, Location, sourceRects[layer], Color.White);

                            }

                            for (int i = 0; i < animatedTiles.Count; i++)
                            {
                                if (animatedTiles[i].Layer == layer)
                                {
                                    animatedTiles[i].Draw(gameTime, spriteBatch);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Foreground pass: the counterpart of DrawNormal, drawing only the layers that are flagged
        /// in Map.ForegroundLayers, in the same static-then-animated order.
        /// </summary>
        private void DrawForeground(GameTime gameTime, SpriteBatch spriteBatch, Texture2D drawTexture)
        {
            for (int layer = 0; layer < Layers.Count - 3; layer++)
            {
                if (Map.ForegroundLayers[layer])
                {
                    if (Layers[layer] != -1)
                    {
                        spriteBatch.Draw(drawTexture, Location, sourceRects[layer], Color.White);

                    }

                    for (int i = 0; i < animatedTiles.Count; i++)
                    {
                        if (animatedTiles[i].Layer == layer)
                        {
                            animatedTiles[i].Draw(gameTime, spriteBatch);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Editor foreground pass. highlighted swaps white for yellow so foreground tiles stand
        /// out. With no selection, every layer is yellow. With a selection, lower layers stay
        /// Wheat, higher layers become translucent yellow, and the selected layer is yellow.
        /// </summary>
        private void DrawForeground(GameTime gameTime, SpriteBatch spriteBatch, Texture2D drawTexture, bool highlighted, int currentLayer)
        {
            if (highlighted)
            {
                for (int layer = 0; layer < Layers.Count - 3; layer++)
                {
                    if (Map.ForegroundLayers[layer])
                    {
                        if (currentLayer == -1)
                        {
                            if (Layers[layer] != -1)
                            {
                                spriteBatch.Draw(drawTexture, Location, sourceRects[layer], Color.Yellow);

                            }

                            for (int i = 0; i < animatedTiles.Count; i++)
                            {
                                if (animatedTiles[i].Layer == layer)
                                {
                                    animatedTiles[i].Draw(gameTime, spriteBatch, Color.Yellow);
                                }
                            }
                        }
                        else
                        {
                            if (layer < currentLayer)
                            {
                                if (Layers[layer] != -1)
                                {
                                    spriteBatch.Draw(drawTexture, Location, sourceRects[layer], Color.Wheat);

                                }

                                for (int i = 0; i < animatedTiles.Count; i++)
                                {
                                    if (animatedTiles[i].Layer == layer)
                                    {
                                        animatedTiles[i].Draw(gameTime, spriteBatch, Color.Wheat);
                                    }
                                }
                            }
                            else if (layer > currentLayer)
                            {
                                if (Layers[layer] != -1)
                                {
                                    // Same alpha 100 as the unhighlighted case, with blue set to 0
                                    // to give the yellow hue.
                                    spriteBatch.Draw(drawTexture, Location, sourceRects[layer], new Color(255, 255, 0, 100));

                                }

                                for (int i = 0; i < animatedTiles.Count; i++)
                                {
                                    if (animatedTiles[i].Layer == layer)
                                    {
                                        animatedTiles[i].Draw(gameTime, spriteBatch, true);
                                    }
                                }
                            }
                            else
                            {
                                if (Layers[layer] != -1)
                                {
                                    spriteBatch.Draw(drawTexture, Location, sourceRects[layer], Color.Yellow);

                                }

                                for (int i = 0; i < animatedTiles.Count; i++)
                                {
                                    if (animatedTiles[i].Layer == layer)
                                    {
                                        animatedTiles[i].Draw(gameTime, spriteBatch, Color.Yellow);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Without highlighting, the tinting matches the editor DrawNormal, applied to
                // foreground layers.
                for (int layer = 0; layer < Layers.Count - 3; layer++)
                {
                    if (Map.ForegroundLayers[layer])
                    {
                        if (currentLayer == -1)
                        {
                            if (Layers[layer] != -1)
                            {
                                spriteBatch.Draw(drawTexture, Location, sourceRects[layer], Color.White);

                            }

                            for (int i = 0; i < animatedTiles.Count; i++)
                            {
                                if (animatedTiles[i].Layer == layer)
                                {
                                    animatedTiles[i].Draw(gameTime, spriteBatch);
                                }
                            }
                        }
                        else
                        {
                            if (layer < currentLayer)
                            {
                                if (Layers[layer] != -1)
                                {
                                    spriteBatch.Draw(drawTexture, Location, sourceRects[layer], Color.Wheat);

                                }

                                for (int i = 0; i < animatedTiles.Count; i++)
                                {
                                    if (animatedTiles[i].Layer == layer)
                                    {
                                        animatedTiles[i].Draw(gameTime, spriteBatch, Color.Wheat);
                                    }
                                }
                            }
                            else if (layer > currentLayer)
                            {
                                if (Layers[layer] != -1)
                                {
                                    spriteBatch.Draw(drawTexture, Location, sourceRects[layer], new Color(255, 255, 255, 100));

                                }

                                for (int i = 0; i < animatedTiles.Count; i++)
                                {
                                    if (animatedTiles[i].Layer == layer)
                                    {
                                        animatedTiles[i].Draw(gameTime, spriteBatch, true);
                                    }
                                }
                            }
                            else
                            {
                                if (Layers[layer] != -1)
                                {
                                    spriteBatch.Draw(drawTexture, Location, sourceRects[layer], Color.White);

                                }

                                for (int i = 0; i < animatedTiles.Count; i++)
                                {
                                    if (animatedTiles[i].Layer == layer)
                                    {
                                        animatedTiles[i].Draw(gameTime, spriteBatch);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Picks the tileset texture for the requested channel, then runs the background or
        /// foreground pass. The same source rectangles are used for all three textures, so the
        /// color, normal and depth maps must share one layout.
        /// </summary>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch, MapDraw mapDraw, MapTexture mapTexture)
        {
            Texture2D drawTexture = null;

            // A MapTexture value other than these three leaves drawTexture null.
            switch (mapTexture)
            {
                case MapTexture.Color:
                    drawTexture = Map.TilesetTextures.ColorMap;
                    break;

                case MapTexture.Normals:
                    drawTexture = Map.TilesetTextures.NormalMap;
                    break;

                case MapTexture.Depth:
                    drawTexture = Map.TilesetTextures.DepthMap;
                    break;
            }

            // MapDraw values other than Normal and Foreground draw nothing.
            switch (mapDraw)
            {
                case MapDraw.Normal:
                    DrawNormal(gameTime, spriteBatch, drawTexture);
                    break;

                case MapDraw.Foreground:
                    DrawForeground(gameTime, spriteBatch, drawTexture);
                    break;
            }
        }

        /// <summary>
        /// Editor overload: makes the same texture choice, then forwards the selected layer to both
        /// passes and the highlight flag to the foreground pass only.
        /// </summary>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch, MapDraw mapDraw, MapTexture mapTexture, bool foregroundHighlight, int currentLayer)
        {
            Texture2D drawTexture = null;

            switch (mapTexture)
            {
                case MapTexture.Color:
                    drawTexture = Map.TilesetTextures.ColorMap;
                    break;

                case MapTexture.Normals:
                    drawTexture = Map.TilesetTextures.NormalMap;
                    break;

                case MapTexture.Depth:
                    drawTexture = Map.TilesetTextures.DepthMap;
                    break;
            }

            switch (mapDraw)
            {
                case MapDraw.Normal:
                    DrawNormal(gameTime, spriteBatch, drawTexture, currentLayer);
                    break;

                case MapDraw.Foreground:
                    DrawForeground(gameTime, spriteBatch, drawTexture, foregroundHighlight, currentLayer);
                    break;
            }
        }

        public void FindSourceRectangles()
        {
            // Clearing first keeps the list index-aligned with Layers instead of appending a
            // second set.
            sourceRects.Clear();

            for (int i = 0; i < Layers.Count - 3; i++)
            {
                // The tileset is laid out row-major, Map.TilesetXCount tiles wide. With
                // TilesetXCount 8 and Tile_Size 32, index 13 gives column 5 and row 1, so (160,
                // 32, 32, 32). Drawing reads this cached list, so it must be rebuilt after Layers
                // or the tileset width changes.
                Rectangle newSourceRect = new Rectangle(Layers[i] % Map.TilesetXCount * Map.Tile_Size, (Layers[i] / Map.TilesetXCount) * Map.Tile_Size,
                                                            Map.Tile_Size, Map.Tile_Size);
                sourceRects.Add(newSourceRect);
            }
        }

        private void UpdateCollisionInformation()
        {
            // The second-to-last entry holds the collision value, cast straight to TileCollision.
            // The cast does not check that the value is a defined member.
            CollisionType = (TileCollision)Layers[Layers.Count - 2];
        }

        private void UpdateHazardInformation()
        {
            // The third-to-last entry decides hazard: -1 means no hazard, and any other value
            // marks the tile as a hazard.
            if (Layers[Layers.Count - 3] == -1)
            {
                IsHazard = false;
            }
            else
            {
                IsHazard = true;
            }
        }

        private void UpdateTerrainInformation()
        {
            // The last entry is stored as the terrain index as is, with no range check.
            TerrainIndex = Layers[Layers.Count - 1];
        }
    }
}
