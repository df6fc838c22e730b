#region Using Statements
using Microsoft.Xna.Framework;
using ParadigmEngine.DeferredRenderer;
#endregion

namespace Paradigm
{
    /// <summary>
    /// A light placed on the map, as the light layer shows and selects it.
    /// </summary>
    public class MapLight
    {
        private PointLight light;
        private bool isSelected = false;
        private Vector2 drawPosition;
        private Rectangle boundingRectangle;

        public PointLight Light
        {
            get { return light; }
        }
        public bool IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; }
        }
        /// <summary>
        /// Where the bulb is drawn: the light's height (Z) moves it up and right, along the Z axis
        /// line the light layer draws from the light's X/Y.
        /// </summary>
        public Vector2 DrawPosition
        {
            get { return drawPosition; }
        }
        /// <summary>
        /// The bulb's bounds around DrawPosition, for selecting the light with the mouse.
        /// </summary>
        public Rectangle BoundingRectangle
        {
            get { return boundingRectangle; }
        }

        // Constructor
        public MapLight(PointLight light)
        {
            this.light = light;
            Update();
        }

        // Functions
        public void Update()
        {
            // For example, a light at (100, 200, 30) is drawn at (130, 170).
            drawPosition = new Vector2(light.Position.X + light.Position.Z, light.Position.Y - light.Position.Z);
            boundingRectangle = new Rectangle((int)(drawPosition.X - LightLayer.BulbOrigin.X),
                (int)(drawPosition.Y - LightLayer.BulbOrigin.Y), LightLayer.BulbBounds.Width, LightLayer.BulbBounds.Height);
        }
    }
}
