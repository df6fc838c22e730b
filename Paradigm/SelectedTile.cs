/*
 * Holds a tile's id, position and source rectangle as plain settable data, with no checks on the
 * values.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;


namespace Paradigm
{
    public class SelectedTile
    {
        int id;
        Vector2 position;
        Rectangle sRect;

        public int ID
        {
            get { return id; }
            set { id = value; }
        }

        public Vector2 Position
        {
            get { return position; }
            set { position = value; }
        }

        public Rectangle SourceRect
        {
            get { return sRect; }
            set { sRect = value; }
        }

        /// <summary>
        /// Leaves ID as 0, Position as Vector2.Zero and SourceRect as an empty rectangle.
        /// </summary>
        public SelectedTile()
        {

        }

        public SelectedTile(int ID, Vector2 Position, Rectangle SourceRectangle)
        {
            this.ID = ID;
            this.Position = Position;
            SourceRect = SourceRectangle;
        }
    }
}
