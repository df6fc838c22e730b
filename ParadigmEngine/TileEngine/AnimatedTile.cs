/*
 * Places an animated tile in the world and drives its playback through a TileAnimationPlayer.
 * Initialize builds a looping TileAnimation from a texture and an AnimatedTileDesc and starts it.
 * The draw and advance methods act only while the player has an animation. Update reacts to a new
 * description either by reinitializing, when the texture checksum differs, or by rebuilding the
 * animation on the current texture. Clone makes a new tile from the same texture and description.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace ParadigmEngine.TileEngine
{
    public class AnimatedTile
    {
        TileAnimation tileAnimation;
        TileAnimationPlayer animationPlayer;
        Vector2 worldPosition;
        Vector2 tilePosition;
        int layer;
        int id;
        AnimatedTileDesc tileDesc;
        string resourcePath;
        /// <summary>
        /// Set only by Initialize; nothing here resets it.
        /// </summary>
        bool isInitialized = false;
        bool isPlaced = false;

        public TileAnimation TileAnimation { get { return tileAnimation; } }
        public Vector2 WorldPosition 
        { 
            get { return worldPosition; }
            set { worldPosition = value; } 
        }
        public Vector2 TilePosition 
        {
            get { return tilePosition; }
            set { tilePosition = value; }
        }
        public int Layer 
        {
            get { return layer; }
            set { layer = value; }
        }
        public int ID
        {
            get { return id; }
            set { id = value; }
        }
        public AnimatedTileDesc TileDesc
        {
            get { return tileDesc; }
        }
        public string ResourcePath
        {
            get { return resourcePath; }
            set { resourcePath = value; }
        }
        public bool IsPlaced
        {
            get { return isPlaced; }
            set { isPlaced = value; }
        }
        public bool IsInitialized
        {
            get { return isInitialized; }
        }

        public AnimatedTile()
        {
        }

        /// <summary>
        /// Frames and frame time come from the description, and the animation always loops.
        /// </summary>
        public void Initialize(Texture2D animationTex, AnimatedTileDesc tileDesc)
        {
            this.tileDesc = tileDesc;
            tileAnimation = new TileAnimation(animationTex, tileDesc.FrameTime, tileDesc.Frames, true);
            animationPlayer.PlayAnimation(tileAnimation);
            isInitialized = true;
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch, bool transparent)
        {
            if (animationPlayer.Animation != null)
            {
                // Transparent drawing tints white with alpha 100 of 255, making the tile partly
                // see-through.
                if (transparent == false)
                    animationPlayer.Draw(gameTime, spriteBatch, worldPosition);
                else
                    animationPlayer.Draw(gameTime, spriteBatch, worldPosition, new Color(255, 255, 255, 100));
            }
        }

        public void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            Draw(gameTime, spriteBatch, false);
        }

        /// <summary>
        /// Draws with a caller-chosen tint instead of the fixed opaque or translucent ones.
        /// </summary>
        public void Draw(GameTime gameTime, SpriteBatch spriteBatch, Color color)
        {
            if (animationPlayer.Animation != null)
            {
                animationPlayer.Draw(gameTime, spriteBatch, worldPosition, color);
            }
        }

        public void AdvanceFrame(GameTime gameTime)
        {
            if (animationPlayer.Animation != null)
                animationPlayer.AdvanceFrame(gameTime);
        }

        /// <summary>
        /// The passed texture is used only when the checksum changes; otherwise the current texture
        /// is kept and only frame time and frame count are refreshed.
        /// </summary>
        public void Update(AnimatedTileDesc tileDesc, Texture2D animationTex)
        {
            AnimatedTileDesc oldTileDesc = this.tileDesc;
            this.tileDesc = tileDesc;
            if (tileDesc.TextureChecksum != oldTileDesc.TextureChecksum)
            {
                Initialize(animationTex, tileDesc);
            }
            else
            {
                tileAnimation = new TileAnimation(tileAnimation.Texture, tileDesc.FrameTime, tileDesc.Frames, true);
                // The old player is discarded and the rebuilt animation is played on a new one.
                animationPlayer = new TileAnimationPlayer();
                animationPlayer.PlayAnimation(tileAnimation);
            }
        }
        
        /// <summary>
        /// Only ResourcePath and the animation setup are copied; position, layer, ID and IsPlaced
        /// keep their defaults. tileAnimation is null before Initialize, so cloning an
        /// uninitialized tile throws NullReferenceException.
        /// </summary>
        public AnimatedTile Clone()
        {
            AnimatedTile clone = new AnimatedTile();
            clone.ResourcePath = resourcePath;

            clone.Initialize(tileAnimation.Texture, tileDesc);
            return clone;
        }
    }
}
