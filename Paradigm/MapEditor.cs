/*
 * Applies editor brush actions to a map through static methods that keep no state of their own.
 * Each method takes a tile grid location, a layer or a mouse selection, and changes the map's
 * tiles, an entity or particle layer, or a region list entry directly. Each tile's Layers list
 * holds per-layer tile IDs, and the last three slots are read as hazard, collision and terrain.
 * Collision, hazard and terrain edits therefore write both that slot and the matching Tile
 * property so the two stay in step. The three region tools share one pattern: gather the tiles
 * whose centers fall inside the mouse rectangle, derive a tile-aligned bounding box, and write it
 * back into the chosen list entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using ParadigmEngine.TileEngine;
using ParadigmEngine.ParticleSystem;

namespace Paradigm
{
    public static class MapEditor
    {
        /// <summary>
        /// Sets the collision type of the tile at the given location from the brush
        /// </summary>
        /// <param name="map">The map being edited</param>
        /// <param name="tileLocation">The tile grid position the cursor is currently in</param>
        /// <param name="brush">The collision brush in use</param>
        public static void SetCollision(Map map, Vector2 tileLocation, EditorBrush brush)
        {
            // Fractional grid coordinates are truncated by the int casts, so (3.7, 2.2) selects
            // tile (3, 2).
            Tile currentSelectedTile = map.GetTile((int)tileLocation.X, (int)tileLocation.Y);

            // Layers.Count must be at least 2, or this index is negative.
            int mapCollisionLayer = currentSelectedTile.Layers.Count - 2; //Collision Layer is the next to last in the layer array

            // Passable is the default, so a brush that matches no case below resets the tile's
            // collision to Passable.
            TileCollision collisionVal = TileCollision.Passable;

            switch (brush)
            {
                case EditorBrush.Collision_Passable:
                    collisionVal = TileCollision.Passable;
                    break;
                case EditorBrush.Collision_Impassable:
                    collisionVal = TileCollision.Impassable;
                    break;
                case EditorBrush.Collision_Platform:
                    collisionVal = TileCollision.Platform;
                    break;
                case EditorBrush.Collision_SlopeDown:
                    collisionVal = TileCollision.SlopeDown;
                    break;
                case EditorBrush.Collision_SlopeUp:
                    collisionVal = TileCollision.SlopeUp;
                    break;
                case EditorBrush.Collision_Abnormal:
                    collisionVal = TileCollision.Abnormal;
                    break;
                case EditorBrush.Collision_NPC:
                    collisionVal = TileCollision.NPC;
                    break;
            }

            // The layer slot stores the enum's integer value and CollisionType stores the enum
            // itself; both are written so they agree.
            currentSelectedTile.Layers[mapCollisionLayer] = (int)collisionVal;

            currentSelectedTile.CollisionType = collisionVal;
        }

        /// <summary>
        /// Paints the selected tile into currentLayer at tileLocation, or stamps a block of tileset
        /// tiles when several are selected, with selectedStartTile as the block's top-left corner
        /// in the tileset.
        /// </summary>
        public static void TileDraw(Map map, Vector2 tileLocation, int currentLayer, SelectedTile selectedTile, bool selectedMultipleTiles, Vector2 selectedStartTile, Vector2 selectedTileRange)
        {
            // An ID or layer of -1 means nothing is selected, and either one makes the whole call
            // a no-op.
            if (selectedTile.ID != -1 && currentLayer != -1)
            {
                // Fetched before the branch but used only by the single-tile path.
                Tile mapTile = map.GetTile((int)tileLocation.X, (int)tileLocation.Y);

                if (!selectedMultipleTiles)
                {
                    mapTile.Layers[currentLayer] = selectedTile.ID;
                    mapTile.SourceRectangles[currentLayer] = selectedTile.SourceRect;
                }
                else
                {
                    int columnCount = (int)selectedTileRange.X;
                    int rowCount = (int)selectedTileRange.Y;

                    // Both loops run up to and including the range, so the range counts extra
                    // tiles beyond the first: range (2, 0) paints three columns in one row.
                    for (int rowIndex = 0; rowIndex <= rowCount; rowIndex++)
                    {
                        for (int colIndex = 0; colIndex <= columnCount; colIndex++)
                        {
                            // Cells that would fall past the right or bottom map edge are skipped
                            // one by one, so a stamp near the edge is clipped rather than
                            // rejected.
                            if ((int)tileLocation.X + colIndex < map.Width &&
                                (int)tileLocation.Y + rowIndex < map.Height)
                            {
                                Tile tempTile = map.GetTile((int)tileLocation.X + colIndex, (int)tileLocation.Y + rowIndex);
                                // Tileset indices are row-major over the tileset texture, with
                                // ColorMap.Width / Tile_Size tiles per row. With a 256-pixel-wide
                                // texture and 32-pixel tiles there are 8 per row, so start (2, 1)
                                // at offset (1, 1) gives (1 + 1) * 8 + (2 + 1) = 19.
                                int tempTileIndex = (int)((selectedStartTile.Y + rowIndex)*(map.TilesetTextures.ColorMap.Width / map.Tile_Size) + (selectedStartTile.X + colIndex));
                                tempTile.Layers[currentLayer] = tempTileIndex;
                                // Only the ID is written on this path; source rectangles are left
                                // to FindSourceRectangles instead of being copied from the
                                // selection as the single-tile path does.
                                tempTile.FindSourceRectangles();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Overwrites currentLayer on every map tile with the single selected ID and source
        /// rectangle, whatever the multi-tile selection state is.
        /// </summary>
        public static void TileLayerFill(Map map, int currentLayer, SelectedTile selectedTile)
        {
            if (selectedTile.ID != -1 && currentLayer != -1)
            {
                for (int rowIndex = 0; rowIndex < map.Height; rowIndex++)
                {
                    for (int colIndex = 0; colIndex < map.Width; colIndex++)
                    {
                        Tile mapTile = map.GetTile(colIndex, rowIndex);
                        mapTile.Layers[currentLayer] = selectedTile.ID;
                        mapTile.SourceRectangles[currentLayer] = selectedTile.SourceRect;
                    }
                }
            }
        }

        /// <summary>
        /// Places one clone of the selected animated tile at a grid cell, filled with the layer, a
        /// row-major map ID and both world and tile positions, and then registers it with the map.
        /// </summary>
        public static void AnimatedTileDraw(Map map, int currentLayer, AnimatedTile selectedTile, Vector2 tileLocation)
        {
            if (selectedTile != null && currentLayer != -1)
            {
                // World position is the cell's top-left pixel: cell (3, 2) with 32-pixel tiles
                // gives (96, 64).
                Vector2 worldPosition = new Vector2(tileLocation.X * map.Tile_Size,
                                        tileLocation.Y * map.Tile_Size);

                // Row-major cell index: on a 50-wide map, cell (3, 2) gives 2 * 50 + 3 = 103.
                int mapID = (int)(tileLocation.Y * map.Width) + (int)tileLocation.X;

                AnimatedTile newTile = selectedTile.Clone();

                newTile.Layer = currentLayer;
                newTile.ID = mapID;

                newTile.ResourcePath = selectedTile.ResourcePath;
                newTile.WorldPosition = worldPosition;
                newTile.TilePosition = tileLocation;

                newTile.IsPlaced = true;
                // Initialization runs only for a clone that reports it is not yet initialized,
                // using the source tile's texture and description.
                if(!newTile.IsInitialized) newTile.Initialize(selectedTile.TileAnimation.Texture, selectedTile.TileDesc);

                map.AddAnimatedTile(newTile);
            }
        }

        /// <summary>
        /// Repeats the AnimatedTileDraw placement for every cell in a mapTileWidth by mapTileHeight
        /// area supplied by the caller, starting at cell (0, 0).
        /// </summary>
        public static void AnimatedTileLayerFill(Map map, int currentLayer, AnimatedTile selectedTile, int mapTileWidth, int mapTileHeight)
        {
            if (selectedTile != null && currentLayer != -1)
            {
                for (int rowIndex = 0; rowIndex < mapTileHeight; rowIndex++)
                {
                    for (int colIndex = 0; colIndex < mapTileWidth; colIndex++)
                    {
                        Vector2 worldPosition = new Vector2(colIndex * map.Tile_Size,
                                                rowIndex * map.Tile_Size);

                        // The row stride is map.Width, not mapTileWidth, so on a 50-wide map cell
                        // (4, 1) gets ID 54 whatever width was passed in.
                        int mapID = rowIndex * map.Width + colIndex;

                        AnimatedTile newTile = selectedTile.Clone();

                        newTile.Layer = currentLayer;
                        newTile.ID = mapID;

                        newTile.ResourcePath = selectedTile.ResourcePath;
                        newTile.WorldPosition = worldPosition;
                        newTile.TilePosition = new Vector2(colIndex, rowIndex);

                        newTile.IsPlaced = true;
                        if (!newTile.IsInitialized) newTile.Initialize(selectedTile.TileAnimation.Texture, selectedTile.TileDesc);

                        map.AddAnimatedTile(newTile);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the tile's slot on currentLayer to -1, the empty marker, then asks the tile to
        /// remove its animated tile on that layer.
        /// </summary>
        public static void TileErase(Map map, Vector2 tileLocation, int currentLayer)
        {
            Tile mapTile = map.GetTile((int)tileLocation.X, (int)tileLocation.Y);

            if (currentLayer != -1)
                mapTile.Layers[currentLayer] = -1;

            // Runs even when currentLayer is -1, in which case -1 is what the tile receives.
            mapTile.RemoveAnimatedTileAt(currentLayer);
        }

        /// <summary>
        /// Marks the tile as damaging by writing 1 into the hazard slot and setting IsHazard;
        /// HazardNone below undoes both with -1 and false.
        /// </summary>
        public static void HazardDamage(Map map, Vector2 tileLocation)
        {
            Tile currentSelectedTile = map.GetTile((int)tileLocation.X, (int)tileLocation.Y);

            // Needs at least three layer slots for this index to be valid.
            int mapHazardLayer = currentSelectedTile.Layers.Count - 3; //Hazard is the third to last in the layer array

            currentSelectedTile.Layers[mapHazardLayer] = 1;
            currentSelectedTile.IsHazard = true;
        }

        public static void HazardNone(Map map, Vector2 tileLocation)
        {
            Tile currentSelectedTile = map.GetTile((int)tileLocation.X, (int)tileLocation.Y);

            int mapHazardLayer = currentSelectedTile.Layers.Count - 3; //Hazard is the third to last in the layer array

            currentSelectedTile.Layers[mapHazardLayer] = -1;
            currentSelectedTile.IsHazard = false;
        }

        /// <summary>
        /// Writes terrainType into the last layer slot and into TerrainIndex, with no range check
        /// on the value; TerrainNone resets both to -1.
        /// </summary>
        public static void TerrainSet(Map map, Vector2 tileLocation, int terrainType)
        {
            Tile currentSelectedTile = map.GetTile((int)tileLocation.X, (int)tileLocation.Y);

            int mapTerrainLayer = currentSelectedTile.Layers.Count - 1; //Terrain Layer is the last in the layer array

            currentSelectedTile.Layers[mapTerrainLayer] = terrainType;
            currentSelectedTile.TerrainIndex = terrainType;
        }

        public static void TerrainNone(Map map, Vector2 tileLocation)
        {
            Tile currentSelectedTile = map.GetTile((int)tileLocation.X, (int)tileLocation.Y);

            int mapTerrainLayer = currentSelectedTile.Layers.Count - 1; //Terrain Layer is the last in the layer array

            currentSelectedTile.Layers[mapTerrainLayer] = -1;
            currentSelectedTile.TerrainIndex = -1;
        }

        /// <summary>
        /// Adds the selected entity at the cell's top edge, shifted right by its sprite origin's X,
        /// and re-sorts the layer after every addition. With 32-pixel tiles and an origin X of 16,
        /// cell (3, 2) gives (112, 64).
        /// </summary>
        public static void EntityDraw(Map map, EntityLayer entityLayer, MapEntity selectedEntity, Vector2 tileLocation)
        {
            if (selectedEntity != null)
            {
                Vector2 worldPosition = new Vector2(tileLocation.X * map.Tile_Size + selectedEntity.Sprite.Origin.X,
                                                   tileLocation.Y * map.Tile_Size);

                entityLayer.Add(selectedEntity, worldPosition, tileLocation);
                entityLayer.Sort();
            }
        }

        /// <summary>
        /// Walks the list backward and removes only the highest-index entity whose bounds overlap
        /// the reticle. Returning right away means the shifted indices after the removal are never
        /// read.
        /// </summary>
        public static void EntityErase(EntityLayer entityLayer, SelectionReticle selectionReticle)
        {
            for (int a = entityLayer.EntityList.Count - 1; a >= 0; a--)
            {
                if (entityLayer.EntityList[a].BoundingRectangle.Intersects(selectionReticle.BoundingRectangle))
                {
                    entityLayer.Remove(a);
                    return;
                }
            }
        }

        /// <summary>
        /// Places the emitter at the cell's center: with 32-pixel tiles, cell (1, 1) gives (32 +
        /// 16, 32 + 16) = (48, 48).
        /// </summary>
        public static void ParticleEmitterDraw(Map map, ParticleLayer particleLayer, ParticleEmitter selectedEmitter, Vector2 tileLocation)
        {
            if (selectedEmitter != null)
            {
                Vector2 worldPosition = new Vector2(tileLocation.X * map.Tile_Size,
                                                   tileLocation.Y * map.Tile_Size);

                Vector2 centerPosition = new Vector2(worldPosition.X + map.Tile_Size / 2, worldPosition.Y + map.Tile_Size / 2);

                particleLayer.Add(selectedEmitter, centerPosition, tileLocation);
            }
        }

        /// <summary>
        /// Removes only the first emitter whose TilePosition equals tileLocation exactly, and does
        /// nothing if none matches.
        /// </summary>
        public static void ParticleEmitterErase(Map map, ParticleLayer particleLayer, Vector2 tileLocation)
        {
            for (int a = 0; a < particleLayer.EmitterList.Count; a++)
            {
                // Vector2 equality compares the float components exactly, so this matches only
                // when tileLocation holds the same values used when the emitter was placed.
                if (particleLayer.EmitterList[a].TilePosition == tileLocation)
                {
                    particleLayer.Remove(a);
                    return;
                }
            }
        }

        /// <summary>
        /// Sets the bounding box of the portal at portalIndex to the smallest tile-aligned
        /// rectangle that covers every tile whose center lies inside the mouse selection rectangle.
        /// </summary>
        public static void PortalDraw(Map map, MouseSelectionHandler inputHandler, List<PortalInfo> portalInfoList, int portalIndex)
        {
            List<Rectangle> tempRecList = new List<Rectangle>();

            for (int rowIndex = 0; rowIndex < map.Height; rowIndex++)
                for(int colIndex = 0; colIndex < map.Width; colIndex++)
                {
                    Tile mapTile = map.GetTile(colIndex, rowIndex);

                    // A tile counts only when the selection covers its center point, so a drag
                    // that just grazes a tile's edge leaves that tile out.
                    if (inputHandler.MouseRec.Contains(mapTile.MapRectangle.Center))
                    {
                        tempRecList.Add(mapTile.MapRectangle);
                    }
                }

            int portalStartX = 0;
            int portalStartY = 0;
            int portalWidth = 0;
            int portalHeight = 0;

            // After sorting by X, the first and last entries hold the leftmost and rightmost
            // selected tiles. The width adds one tile because X is each tile's left edge: left
            // edges 64 and 128 with 32-pixel tiles give a width of 96.
            tempRecList.Sort((Rectangle rect1, Rectangle rect2) => { return rect1.X.CompareTo(rect2.X); });

            if (tempRecList.Count > 0)
            {
                portalStartX = tempRecList[0].X;
                portalWidth = (tempRecList[tempRecList.Count - 1].X - portalStartX) + map.Tile_Size;
            }

            // The same list is re-sorted by Y to get the top and bottom rows; the X results above
            // are already stored.
            tempRecList.Sort((Rectangle rect1, Rectangle rect2) => { return rect1.Y.CompareTo(rect2.Y); });

            if (tempRecList.Count > 0)
            {
                portalStartY = tempRecList[0].Y;
                portalHeight = (tempRecList[tempRecList.Count - 1].Y - portalStartY) + map.Tile_Size;
            }

            // An empty selection or a negative index leaves the list unchanged. Otherwise the
            // entry is read, given its new box, and written back into the list.
            if (tempRecList.Count > 0 && portalIndex >= 0)
            {
                Rectangle portalRec = new Rectangle(portalStartX, portalStartY, portalWidth, portalHeight);

                PortalInfo portalInfo = portalInfoList[portalIndex];

                portalInfo.boundingBox = portalRec;

                portalInfoList[portalIndex] = portalInfo;
            }
        }

        /// <summary>
        /// Same selection-to-rectangle steps as PortalDraw, applied to the event entry at
        /// mapEventIndex.
        /// </summary>
        public static void EventRegionDraw(Map map, MouseSelectionHandler inputHandler, List<MapEventInfo> mapEventInfoList, int mapEventIndex)
        {
            List<Rectangle> tempRecList = new List<Rectangle>();

            for (int rowIndex = 0; rowIndex < map.Height; rowIndex++)
                for (int colIndex = 0; colIndex < map.Width; colIndex++)
                {
                    Tile mapTile = map.GetTile(colIndex, rowIndex);

                    if (inputHandler.MouseRec.Contains(mapTile.MapRectangle.Center))
                    {
                        tempRecList.Add(mapTile.MapRectangle);
                    }
                }

            int eventStartX = 0;
            int eventStartY = 0;
            int eventWidth = 0;
            int eventHeight = 0;

            // Leftmost and rightmost selected tiles set the start X and the width, one tile wider
            // than the span of their left edges.
            tempRecList.Sort((Rectangle rect1, Rectangle rect2) => { return rect1.X.CompareTo(rect2.X); });

            if (tempRecList.Count > 0)
            {
                eventStartX = tempRecList[0].X;
                eventWidth = (tempRecList[tempRecList.Count - 1].X - eventStartX) + map.Tile_Size;
            }

            tempRecList.Sort((Rectangle rect1, Rectangle rect2) => { return rect1.Y.CompareTo(rect2.Y); });

            if (tempRecList.Count > 0)
            {
                eventStartY = tempRecList[0].Y;
                eventHeight = (tempRecList[tempRecList.Count - 1].Y - eventStartY) + map.Tile_Size;
            }

            // Nothing is written for an empty selection or an index below 0; the entry is copied
            // out, updated and stored back.
            if (tempRecList.Count > 0 && mapEventIndex >= 0)
            {
                Rectangle eventRec = new Rectangle(eventStartX, eventStartY, eventWidth, eventHeight);

                MapEventInfo mapEventInfo = mapEventInfoList[mapEventIndex];

                mapEventInfo.boundingBox = eventRec;

                mapEventInfoList[mapEventIndex] = mapEventInfo;
            }
        }

        /// <summary>
        /// Same selection-to-rectangle steps as PortalDraw, applied to the shader region entry at
        /// shaderRegionIndex.
        /// </summary>
        public static void ShaderRegionDraw(Map map, MouseSelectionHandler inputHandler, List<ShaderRegionInfo> shaderRegionInfoList, int shaderRegionIndex)
        {
            List<Rectangle> tempRecList = new List<Rectangle>();

            for (int rowIndex = 0; rowIndex < map.Height; rowIndex++)
                for (int colIndex = 0; colIndex < map.Width; colIndex++)
                {
                    Tile mapTile = map.GetTile(colIndex, rowIndex);

                    if (inputHandler.MouseRec.Contains(mapTile.MapRectangle.Center))
                    {
                        tempRecList.Add(mapTile.MapRectangle);
                    }
                }

            int shaderStartX = 0;
            int shaderStartY = 0;
            int shaderWidth = 0;
            int shaderHeight = 0;

            tempRecList.Sort((Rectangle rect1, Rectangle rect2) => { return rect1.X.CompareTo(rect2.X); });

            if (tempRecList.Count > 0)
            {
                shaderStartX = tempRecList[0].X;
                shaderWidth = (tempRecList[tempRecList.Count - 1].X - shaderStartX) + map.Tile_Size;
            }

            // Sorting by Y gives the top and bottom selected rows; the height covers the bottom
            // row by adding one Tile_Size.
            tempRecList.Sort((Rectangle rect1, Rectangle rect2) => { return rect1.Y.CompareTo(rect2.Y); });

            if (tempRecList.Count > 0)
            {
                shaderStartY = tempRecList[0].Y;
                shaderHeight = (tempRecList[tempRecList.Count - 1].Y - shaderStartY) + map.Tile_Size;
            }

            // Nothing is written for an empty selection or an index below 0; the entry is copied
            // out, updated and stored back.
            if (tempRecList.Count > 0 && shaderRegionIndex >= 0)
            {
                Rectangle shaderRec = new Rectangle(shaderStartX, shaderStartY, shaderWidth, shaderHeight);

                ShaderRegionInfo shaderRegionInfo = shaderRegionInfoList[shaderRegionIndex];

                shaderRegionInfo.boundingBox = shaderRec;

                shaderRegionInfoList[shaderRegionIndex] = shaderRegionInfo;
            }
        }
    }
}
