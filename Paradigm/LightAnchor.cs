#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ParadigmCommon;
#endregion

namespace Paradigm
{
    /// <summary>
    /// The handles drawn around the selected light's bulb: dragging one moves the light along
    /// its axis (X to the right, Y below, Z diagonally up and right).
    /// </summary>
    public class LightAnchor
    {
        /// <summary>
        /// Handles are square, this many pixels a side.
        /// </summary>
        private const int handleSize = 10;
        // Gap between the bulb's edge and a handle, more than half a handle so that no two handles overlap
        private const int handleGap = 6;

        private Vector2 position;
        private Texture2D handleTex;

        public Vector2 Position
        {
            get { return position; }
            set { position = value; }
        }
        /// <summary>
        /// Right of the bulb, centred on the light's Y. With BulbOrigin (16, 16) and position (100,
        /// 100) this gives (122, 95, 10, 10).
        /// </summary>
        public Rectangle XHandle
        {
            get
            {
                return new Rectangle((int)(position.X + LightLayer.BulbOrigin.X) + handleGap,
                    (int)position.Y - handleSize / 2, handleSize, handleSize);
            }
        }
        /// <summary>
        /// Below the bulb, centred on the light's X. The same example gives (95, 122, 10, 10).
        /// </summary>
        public Rectangle YHandle
        {
            get
            {
                return new Rectangle((int)position.X - handleSize / 2,
                    (int)(position.Y + LightLayer.BulbOrigin.Y) + handleGap, handleSize, handleSize);
            }
        }
        /// <summary>
        /// Above and to the right of the bulb. The same example gives (122, 68, 10, 10).
        /// </summary>
        public Rectangle ZHandle
        {
            get
            {
                return new Rectangle((int)(position.X + LightLayer.BulbOrigin.X) + handleGap,
                    (int)(position.Y - LightLayer.BulbOrigin.Y) - handleGap - handleSize, handleSize, handleSize);
            }
        }

        // Constructor
        public LightAnchor()
        {
            string errorReport;
            // Needs MainForm.ContentManager to be set. LightLayer sets BulbOrigin before building
            // its anchor, because the handle rectangles read it.
            handleTex = MainForm.ContentManager.LoadContent<Texture2D>(FileHelper.GetAssemblyDirectory() + "/Content/reticle.png",
                null, null, out errorReport, false, false);
        }

        // Functions
        public void Draw(SpriteBatch spriteBatch)
        {
            // The handle colours follow the axes: red for X, green for Y, blue for Z.
            spriteBatch.Draw(handleTex, XHandle, new Color(255, 0, 0, 255));
            spriteBatch.Draw(handleTex, YHandle, new Color(0, 255, 0, 255));
            spriteBatch.Draw(handleTex, ZHandle, new Color(0, 0, 255, 255));
        }
    }
}
