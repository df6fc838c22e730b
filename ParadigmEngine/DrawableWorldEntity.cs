/*
 * Abstract base for things drawn in the world. Every Draw and DrawNormals overload is an empty
 * virtual, so a subclass overrides only the ones it uses and the rest draw nothing; Fire sets
 * SpawnedFrom to its start position.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ParadigmEngine
{
	public abstract class DrawableWorldEntity
	{
		public Vector2 SpawnedFrom;
		public DrawableEntityType EntityType;
		public virtual void Draw(GameTime gameTime, SpriteBatch spriteBatch, bool transparent)
		{
		}
		
		public virtual void DrawNormals(GameTime gameTime, SpriteBatch spriteBatch, bool transparent)
		{
		}
		
		public virtual void Draw(GameTime gameTime, SpriteBatch spriteBatch)
		{
		}
		
		public virtual void DrawNormals(GameTime gameTime, SpriteBatch spriteBatch)
		{
		}
		
		public virtual void Draw(SpriteBatch sprite, Texture2D spritesTex)
		{
		}
	}
}
