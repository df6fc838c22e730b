/*
 * Particles that move in a straight line at constant velocity and die when their remaining time
 * runs out, with Fire choosing its look from that remaining time. Update adds trajectory times the
 * elapsed time to position and subtracts the elapsed time from frame. Once frame drops below zero,
 * KillMe clears exists. Fire's Draw cuts a 64x64 cell from the sprite sheet by icon number, then
 * tints, scales and spins it so the flame goes from white through yellow to red while growing in
 * and shrinking out.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ParadigmEngine.ParticleSystem
{
    public class Particle : DrawableWorldEntity
    {
        protected Vector2 position;
        protected Vector2 trajectory;

        public bool exists;//whether or not cell exists and should be drawn/updated
        protected float frame;//time till cell despawns

        protected float r;
        protected float g;
        protected float b;
        protected float a;
        protected float size;
        protected float rotation;

        protected int flag;
        protected int owner;

        protected bool additive;

        public bool refract = false;
        public Vector2 Position
        {
            get { return position; }
        }
        public bool Additive {
            get { return additive; }
            protected set { additive = value; }
        }
        public int Owner
        {
            get { return owner; }
            set { owner = value; }
        }
        public int Flag
        {
            get { return flag; }
        }

        public const byte PARTICLE_NONE = 0;
        public const byte PARTICLE_FIRE = 1;
        public const byte PARTICLE_SMOKE = 2;

        /// <summary>
        /// A default particle is inactive: exists is false and every other field keeps its default.
        /// </summary>
        public Particle()
        {
            exists = false;
        }

        /// <summary>
        /// Moves the particle along its trajectory and counts down its lifetime.
        /// </summary>
        public virtual void Update(float frameTime, ParticleManager pMan)
        {
            position += trajectory * frameTime;
            frame -= frameTime;
            // Uses a strict less-than, so a particle whose frame lands exactly on zero lives one
            // more update; with frame 0.5 and steps of 0.25 it is killed on the third Update.
            if (frame < 0) KillMe();
        }

        /// <summary>
        /// The base version only clears exists; subclasses may override it.
        /// </summary>
        public virtual void KillMe()
        {
            exists = false;
        }

        public override void Draw(SpriteBatch sprite, Texture2D spritesTex)
        {
        }
    }

    public class Fire : Particle
    {
        public Fire(Vector2 position, Vector2 trajectory, float size, int icon)
        {
            this.SpawnedFrom = position;
            this.position = position;
            this.trajectory = trajectory;
            this.size = size;
            this.flag = icon;
            this.exists = true;
            this.frame = 0.5f;
            additive = true;
        }
        /// <summary>
        /// Lets the caller choose the lifetime; since Draw shows nothing above 0.5, any time beyond
        /// 0.5 acts as a delay before the flame appears.
        /// </summary>
        public Fire(Vector2 position, Vector2 trajectory, float size, int icon, float frame)
        {
            this.SpawnedFrom = position;
            this.position = position;
            this.trajectory = trajectory;
            this.size = size;
            this.flag = icon;
            this.exists = true;
            this.frame = frame;
            additive = true;
        }

        public override void Draw(SpriteBatch sprite, Texture2D spritesTex)
        {
            if (frame > 0.5) return;
            // Icon n selects the cell at x = 64n in the row starting at y = 64.
            Rectangle tileRect = new Rectangle(flag * 64, 64, 64, 64);

            // This local hides the size field, which is therefore read as this.size throughout.
            float size;

            // From 0.5 to 0.4 blue falls from 1 to 0 (white to yellow), and in the first 0.05 the
            // scale grows from 0 to size: at frame 0.47 it is 0.03 * size * 20 = 0.6 * size.
            if (frame > 0.4)
            {
                r = 1f;
                g = 1f;
                b = ((frame - 0.4f) * 10);
                if (frame > 0.45f)
                    size = (0.5f - frame) * this.size * 20;
                else
                    size = this.size;
            }
            else if (frame > 0.3f)
            {
                // From 0.4 to 0.3 green falls from 1 to 0 (yellow to red); at frame 0.35 the tint
                // is (1, 0.5, 0).
                r = 1f;
                g = ((frame - 0.3f) * 10);
                b = 0;
                size = this.size;
            }
            else
            {
                // Below 0.3 red fades from about 1 toward 0 and the scale shrinks linearly to zero
                // with it.
                r = frame * 3.3f;
                g = 0f;
                b = 0f;
                size = (frame / 0.3f) * this.size;
            }

            // Even icons turn one way at rate 7 and odd ones the other way at rate 11; the size
            // term gives each particle a different starting angle.
            if (flag % 2 == 0)
                rotation = frame * 7 + this.size * 20;
            else
                rotation = - frame * 11 + this.size * 20;

            // Origin (32, 32) is the cell's center, so scaling and rotation happen about position;
            // alpha is always 1.
            sprite.Draw(spritesTex, position, tileRect, new Color(new Vector4(
                r, g, b, 1)),
                rotation, new Vector2(32, 32), size, SpriteEffects.None, 0);
        }
    }
}
