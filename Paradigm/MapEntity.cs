/*
 * Represents a placeable map object that renders from a descriptor, with a colour sprite and a
 * matching normal-map sprite. Initialize loads the sprite texture through the content manager or
 * falls back to generated shapes, then sets the local bounds and starts both animation players.
 * The copy overload and Clone reuse another entity's animations instead of loading. Update
 * compares a new descriptor with the stored one and either rebuilds everything or only retimes the
 * existing texture. Draw and DrawNormals render the two players at the world position, optionally
 * semi-transparent.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Xml.Serialization;
using System.IO;
using ParadigmCommon;
using ParadigmEngine;

namespace Paradigm
{
    public class MapEntity : DrawableWorldEntity
    {
        private Animation animation = null;
        public Animation Animation { get { return animation; } }

        /// <summary>
        /// The normal animation is always built with frame time 1 and one frame, whatever the
        /// descriptor says.
        /// </summary>
        private Animation normalAnimation = null;
        public Animation NormalAnimation { get { return normalAnimation; } }

        private AnimationPlayer sprite = new AnimationPlayer();
        public AnimationPlayer Sprite { get { return sprite; } }

        private AnimationPlayer normalSprite = new AnimationPlayer();
        public AnimationPlayer NormalSprite { get { return normalSprite; } }



        private Vector2 worldPosition = Vector2.Zero;
        public Vector2 WorldPosition 
        {
            get
            {
                return worldPosition;
            }
            // Assigning a position also records it as SpawnedFrom, so every move resets the spawn
            // point.
            set
            {
                worldPosition = value;
                SpawnedFrom = value;
            }
        }

        private Vector2 tilePosition = Vector2.Zero;
        public Vector2 TilePosition { get { return tilePosition; } set { tilePosition = value; } }

        private MapEntityDesc entityDesc = null;
        public MapEntityDesc EntityDesc { get { return entityDesc; } }

        private string resourcePath = null;
        public string ResourcePath { get { return resourcePath; } set { resourcePath = value; } }

        public bool IsPlaced { get { return isPlaced; } set { isPlaced = value; }  }
        private bool isPlaced = false;

        private Rectangle localBounds;
        /// <summary>
        /// Moves the local bounds into world space by subtracting the sprite origin from the world
        /// position and rounding. For example, position (100.6, 50), origin (16, 32) and local (0,
        /// 0, 32, 32) give (85, 18, 32, 32).
        /// </summary>
        public Rectangle BoundingRectangle
        {
            get
            {
                int left = (int)Math.Round(WorldPosition.X - sprite.Origin.X) + localBounds.X;
                int top = (int)Math.Round(WorldPosition.Y - sprite.Origin.Y) + localBounds.Y;

                return new Rectangle(left, top, localBounds.Width, localBounds.Height);
            }
        }

        bool isInitialized = false;
        public bool IsInitialized { get { return isInitialized; } }

        private string id;
        public string ID { get { return id; } set { id = value; } }


        public MapEntity()
        {

        }

        /// <summary>
        /// Initialize(graphicsForm, tileSize) and Update both read the descriptor, which only this
        /// constructor supplies.
        /// </summary>
        public MapEntity(MapEntityDesc entityDesc)
        {
            this.entityDesc = entityDesc;
        }

        /// <summary>
        /// Builds both animations from the descriptor, then sets the bounds and starts the players.
        /// tileSize sets the size of the generated circles used when there is no texture or it
        /// fails to load.
        /// </summary>
        public void Initialize(IXnaGraphicsForm graphicsForm, int tileSize)
        {
            if (entityDesc.HasTexture == true)
            {
                string error = null;
                Texture2D spriteTexture = null;

                // The path is split into folder, bare name and extension so the normal-map path
                // can be formed from the same pieces.
                string directory = Path.GetDirectoryName(FileHelper.GetAssemblyDirectory() + entityDesc.SpriteTexture) + "//";
                string spriteName = Path.GetFileNameWithoutExtension(FileHelper.GetAssemblyDirectory() + entityDesc.SpriteTexture);
                string ext = Path.GetExtension(entityDesc.SpriteTexture);

                spriteTexture = MainForm.ContentManager.LoadContent<Texture2D>(directory + spriteName + ext, null, null, out error, false, true);
                // On a load failure the error is shown and the entity falls back to the same
                // generated circles as an untextured descriptor.
                if (error != null)
                {
                    System.Windows.Forms.MessageBox.Show(error, "Error Building Content", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    spriteTexture = RuntimeTexture.CreateCircle(graphicsForm.GraphicsDevice, tileSize, tileSize, entityDesc.EditorColor);
                    animation = new Animation(spriteTexture, 1, 1, true);

                    Texture2D normalTexture = RuntimeTexture.CreateCircle(graphicsForm.GraphicsDevice, tileSize, tileSize, new Color(171, 171, 237, 255));
                    normalAnimation = new Animation(normalTexture, 1, 1, true);
                }
                else
                {
                    animation = new Animation(spriteTexture, entityDesc.FrameTime, entityDesc.Frames, true);

                    // The normal map is looked for beside the sprite with _Normal appended to its
                    // name, so oak.png pairs with oak_Normal.png.
                    string normalMapPath = directory + spriteName + "_Normal" + ext;
                    bool exists = System.IO.File.Exists(normalMapPath);
                    Texture2D normalTexture = null;
                    if (exists)
                    {
                        normalTexture = MainForm.ContentManager.LoadContent<Texture2D>( normalMapPath, null, null, out error, false, true);
                    }

                    // When the file is missing, error is still null from the sprite load, so
                    // !exists is needed to reach the fallback: a flat rectangle the size of the
                    // sprite texture.
                    if (error != null || !exists)
                    {
                        normalTexture = RuntimeTexture.CreateRectangle(graphicsForm.GraphicsDevice, spriteTexture.Width, spriteTexture.Height, new Color(171, 171, 237, 255));
                    }
                    normalAnimation = new Animation(normalTexture, 1, 1, true);
                }
            }
            else
            {
                Texture2D spriteTexture = RuntimeTexture.CreateCircle(graphicsForm.GraphicsDevice, tileSize, tileSize, entityDesc.EditorColor);
                animation = new Animation(spriteTexture, 1, 1, true);

                Texture2D normalTexture = RuntimeTexture.CreateCircle(graphicsForm.GraphicsDevice, tileSize, tileSize, new Color(171, 171, 237, 255));
                normalAnimation = new Animation(normalTexture, 1, 1, true);
            }

            //bounding box values are defined as local position for the world object and the boundingRectangle is the world position
            int width = animation.FrameWidth;
            int localX = (animation.FrameWidth - width) / 2; //center horizontally
            int height = animation.FrameHeight;
            int localY = animation.FrameHeight - height; //move at bottom of sprite (we move it up here because the origin of the sprite is at the bottom)

            // Because width and height equal the frame size, both offsets work out to zero and the
            // box covers the whole frame; a 32x48 frame gives (0, 0, 32, 48).
            localBounds = new Rectangle(localX, localY, width, height);

            sprite.PlayAnimation(animation);
            normalSprite.PlayAnimation(normalAnimation);

            // Set last, so IsInitialized is true only once the animations, bounds and players are
            // all in place.
            isInitialized = true;
        }

        /// <summary>
        /// Copies the other entity's Animation references rather than reloading textures, so both
        /// entities share the same Animation objects. The source must already be initialized, or
        /// reading FrameWidth on its null animation throws.
        /// </summary>
        public void Initialize(MapEntity entity)
        {
            animation = entity.animation;
            normalAnimation = entity.normalAnimation;

            //bounding box values are defined as local position for the world object and the boundingRectangle is the world position
            int width = animation.FrameWidth;
            int localX = (animation.FrameWidth - width) / 2; //center horizontally
            int height = animation.FrameHeight;
            int localY = animation.FrameHeight - height; //move at bottom of sprite (we move it up here because the origin of the sprite is at the bottom)

            localBounds = new Rectangle(localX, localY, width, height);

            sprite.PlayAnimation(animation);
            normalSprite.PlayAnimation(normalAnimation);

            isInitialized = true;
        }


        /// <summary>
        /// Swaps in the new descriptor and rebuilds only what changed. A full Initialize runs when
        /// HasTexture toggles, when a textured entity gets a new sprite checksum, or when an
        /// untextured one gets a new editor colour. Otherwise only frame time and frame count are
        /// reapplied to the current texture.
        /// </summary>
        public void Update(MapEntityDesc entityDesc, IXnaGraphicsForm graphicsForm, int tileSize)
        {
            // check for difference in data
            MapEntityDesc oldSettings = this.entityDesc;

            // Update Sprite Settings
            this.entityDesc = entityDesc;

            // recreate sprite if has texture changed
            if (entityDesc.HasTexture != oldSettings.HasTexture)
            {
                Initialize(graphicsForm, tileSize);
            }
            else
            {
                // check sprite settings
                if (entityDesc.HasTexture == true)
                {
                    // check the sprite checksum if it has changed
                    if (entityDesc.SpriteChecksum != oldSettings.SpriteChecksum)
                    {
                        Initialize(graphicsForm, tileSize);
                        return;
                    }
                }
                else
                {
                    // check the color settings
                    if (entityDesc.EditorColor != oldSettings.EditorColor)
                    {
                        Initialize(graphicsForm, tileSize);
                        return;
                    }
                }

                // Replaces the player with a new one, so playback restarts and callers still
                // holding the old Sprite reference keep the old player. normalSprite and
                // localBounds are left as they were.
                Texture2D texture = animation.Texture;
                animation = new Animation(texture, entityDesc.FrameTime, entityDesc.Frames, true);
                sprite = new AnimationPlayer();
                sprite.PlayAnimation(animation);
            }
        }

        public override void Draw(GameTime gameTime, SpriteBatch spriteBatch, bool transparent)
        {
            if (sprite.Animation != null)
            {
                if (transparent == false)
                {    
                    sprite.Draw(gameTime, spriteBatch, worldPosition, SpriteEffects.None);
                }
                else
                {
                    // In transparent mode the sprite is tinted with alpha 100 out of 255.
                    sprite.Draw(gameTime, spriteBatch, worldPosition, SpriteEffects.None, new Color(255, 255, 255, 100) );
                }
            }
        }

        public override void DrawNormals(GameTime gameTime, SpriteBatch spriteBatch, bool transparent)
        {
            // Gated on the main sprite's animation rather than normalSprite's, so both passes draw
            // or skip together.
            if (sprite.Animation != null)
            {
                if (transparent == false)
                {
                    normalSprite.Draw(gameTime, spriteBatch, worldPosition, SpriteEffects.None);
                }
                else
                {
                    normalSprite.Draw(gameTime, spriteBatch, worldPosition, SpriteEffects.None, new Color(255, 255, 255, 100));
                }
            }
        }

        /// <summary>
        /// The copy shares the descriptor, resource path and animations but gets its own players,
        /// while WorldPosition, TilePosition, ID and IsPlaced keep their defaults. This entity must
        /// already be initialized.
        /// </summary>
        public MapEntity Clone()
        {
            MapEntity newEntity = new MapEntity(entityDesc);
            newEntity.ResourcePath = resourcePath;
            newEntity.Initialize(this);

            return newEntity;
        }
    }
}
