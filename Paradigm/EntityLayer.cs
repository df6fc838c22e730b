#region Using Statements
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ParadigmEngine;
#endregion

namespace Paradigm
{
    /// <summary>
    /// Holds the entities placed on the map. LoadMap fills it, ExportMap saves from it, and
    /// MainForm hands it to the entity renderer.
    /// </summary>
    public class EntityLayer : Layer
    {
        /// <summary>
        /// Length of the random ID given to a newly drawn entity.
        /// </summary>
        private const int idLength = 8;

        private List<MapEntity> entityList = new List<MapEntity>();

        /// <summary>
        /// This is the live list, not a copy, so changes made through it skip the one-per-tile rule
        /// of Add.
        /// </summary>
        public List<MapEntity> EntityList
        {
            get { return entityList; }
        }

        public EntityLayer(MainForm MainForm, GraphicsDevice GraphicsDevice) : base()
        {
            mainForm = MainForm;
            graphicsDevice = GraphicsDevice;
        }

        /// <summary>
        /// Places a copy of the entity at the given position with a new ID, replacing the entity
        /// already placed on that tile (the brush adds on every frame the button is held).
        /// </summary>
        public void Add(MapEntity entity, Vector2 worldPosition, Vector2 tilePosition)
        {
            // Tiles are matched by exact Vector2 equality, and only the first entity found on the
            // tile is removed.
            for (int i = 0; i < entityList.Count; i++)
            {
                if (entityList[i].TilePosition == tilePosition)
                {
                    entityList.RemoveAt(i);
                    break;
                }
            }

            // The random ID is not compared with the IDs already in the list.
            Add(entity, worldPosition, tilePosition, ParadigmEngine.Rand.RandomString(idLength, false));
        }

        /// <summary>
        /// Places a copy of the entity at the given position with the given ID.
        /// </summary>
        public void Add(MapEntity entity, Vector2 worldPosition, Vector2 tilePosition, string id)
        {
            // Cloned so the placed entity is independent of its template. LoadMap passes an entity
            // already in this list as the template for the next spawn of the same resource.
            MapEntity newEntity = entity.Clone();
            newEntity.WorldPosition = worldPosition;
            newEntity.TilePosition = tilePosition;
            newEntity.ID = id;
            newEntity.IsPlaced = true;

            entityList.Add(newEntity);
        }

        public void Remove(int index)
        {
            entityList.RemoveAt(index);
        }

        public void Clear()
        {
            entityList.Clear();
        }

        /// <summary>
        /// The items are copied into the layer's own list. Passing EntityList itself empties it,
        /// because that list is cleared first.
        /// </summary>
        public void Replace(List<MapEntity> entityList)
        {
            this.entityList.Clear();
            this.entityList.AddRange(entityList);
        }

        /// <summary>
        /// Orders the entities by their Y position, as the EntityRenderer draws them.
        /// </summary>
        public void Sort()
        {
            // List.Sort is not stable, so entities with equal Y may swap places between sorts.
            entityList.Sort(delegate(MapEntity entity1, MapEntity entity2) { return entity1.WorldPosition.Y.CompareTo(entity2.WorldPosition.Y); });
        }

        /// <summary>
        /// Passes a changed entity description to every placed entity made from it.
        /// </summary>
        public void Update(MapEntityDesc entityDesc)
        {
            for (int i = 0; i < entityList.Count; i++)
            {
                // Matched by description name, so entities made from a differently named
                // description are left alone.
                if (entityList[i].EntityDesc.Name == entityDesc.Name)
                {
                    entityList[i].Update(entityDesc, mainForm, mainForm.MapTileSize);
                }
            }
        }

        public void DrawLabels(GameTime gameTime, SpriteBatch spriteBatch, SpriteFont spriteFont)
        {
            foreach (MapEntity entity in entityList)
            {
                // The label starts at the left edge of the bounding box, at the entity's world Y.
                spriteBatch.DrawString(spriteFont, entity.ID,
                    new Vector2(entity.BoundingRectangle.Left, entity.WorldPosition.Y), Color.White);
            }
        }
    }
}
