/*
 * Read-only description, fixed at construction, of an animation whose frames sit side by side in
 * one texture. FrameWidth divides the texture width by the frame count with integer division, so a
 * 256-pixel-wide texture with 4 frames gives 64-pixel frames, and a frame count of 0 throws
 * DivideByZeroException. FrameHeight is the full texture height.
 */
using Microsoft.Xna.Framework.Graphics;

namespace ParadigmEngine.TileEngine
{
    public class TileAnimation
    {
        Texture2D texture;
        float frameTime;
        bool isLooping;
        int frameCount;

        public Texture2D Texture { get { return texture; } }
        public float FrameTime { get { return frameTime; } }
        public bool IsLooping { get { return isLooping; } }
        public int FrameCount { get { return frameCount; } }
        public int FrameWidth { get { return this.Texture.Width / this.FrameCount; } }
        public int FrameHeight { get { return this.Texture.Height; } }

        public TileAnimation(Texture2D texture, float frameTime, int frameCount, bool isLooping)
        {
            this.texture = texture;
            this.frameTime = frameTime;
            this.frameCount = frameCount;
            this.isLooping = isLooping;
        }
    }

}
