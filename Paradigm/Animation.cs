using Microsoft.Xna.Framework.Graphics;
using ParadigmEngine.TileEngine;

namespace Paradigm
{
    /// <summary>
    /// A map entity's sprite animation: frames of equal width side by side in one texture.
    /// </summary>
    public class Animation : TileAnimation
    {
        /// <summary>
        /// Adds nothing to TileAnimation. The separate type is what AnimationPlayer.Animation casts
        /// back to.
        /// </summary>
        public Animation(Texture2D texture, float frameTime, int frameCount, bool isLooping)
            : base(texture, frameTime, frameCount, isLooping)
        {
        }
    }
}
