// Stand-in for XNA 3.1 (no registry serves it): Color and textures do the real work (pixels in memory, PNG files
// through System.Drawing); the device, render targets, sprite batch, fonts and effects keep what they are given and draw nothing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Microsoft.Xna.Framework.Graphics
{
    public struct Color
    {
        public Color(byte r, byte g, byte b, byte a) : this() { R = r; G = g; B = b; A = a; }

        public Color(Vector4 vector) : this(ToByte(vector.X), ToByte(vector.Y), ToByte(vector.Z), ToByte(vector.W)) { }

        static byte ToByte(float value) => (byte)Math.Round(MathHelper.Clamp(value, 0, 1) * 255);

        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }
        public byte A { get; set; }

        public static Color Black => new Color(0, 0, 0, 255);
        public static Color CornflowerBlue => new Color(100, 149, 237, 255);
        public static Color TransparentBlack => new Color(0, 0, 0, 0);
        public static Color TransparentWhite => new Color(255, 255, 255, 0);
        public static Color Wheat => new Color(245, 222, 179, 255);
        public static Color White => new Color(255, 255, 255, 255);
        public static Color WhiteSmoke => new Color(245, 245, 245, 255);
        public static Color Yellow => new Color(255, 255, 0, 255);

        public static bool operator ==(Color a, Color b) => a.R == b.R && a.G == b.G && a.B == b.B && a.A == b.A;
        public static bool operator !=(Color a, Color b) => !(a == b);
        public override bool Equals(object obj) => obj is Color && this == (Color)obj;
        public override int GetHashCode() => A << 24 | R << 16 | G << 8 | B;
    }

    public enum SurfaceFormat { Color }
    public enum TextureUsage { None }
    public enum DepthFormat { Depth24Stencil8 }
    public enum MultiSampleType { None }
    [Flags] public enum ClearOptions { Target = 1, DepthBuffer = 2 }
    public enum Blend { One, InverseSourceAlpha }
    public enum SpriteBlendMode { None, AlphaBlend, Additive }
    public enum SpriteSortMode { Deferred }
    public enum SaveStateMode { None, SaveState }
    public enum SpriteEffects { None }

    public class Texture2D
    {
        Color[] pixels;

        public Texture2D(GraphicsDevice graphicsDevice, int width, int height)
        {
            GraphicsDevice = graphicsDevice;
            Width = width;
            Height = height;
            pixels = new Color[width * height];
        }

        public Texture2D(GraphicsDevice graphicsDevice, int width, int height, int numberLevels, TextureUsage usage, SurfaceFormat format)
            : this(graphicsDevice, width, height) { }

        public GraphicsDevice GraphicsDevice { get; private set; }
        public int Width { get; private set; }
        public int Height { get; private set; }

        public void SetData<T>(T[] data) where T : struct => Array.Copy(data, pixels, pixels.Length);

        public void GetData<T>(T[] data) where T : struct => Array.Copy(pixels, data, pixels.Length);

        public static Texture2D FromFile(GraphicsDevice graphicsDevice, string filename)
        {
            using (Bitmap bitmap = new Bitmap(filename))
            {
                Texture2D texture = new Texture2D(graphicsDevice, bitmap.Width, bitmap.Height);
                BitmapData data = bitmap.LockBits(new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                int[] argb = new int[texture.pixels.Length];
                Marshal.Copy(data.Scan0, argb, 0, argb.Length);
                bitmap.UnlockBits(data);
                for (int i = 0; i < argb.Length; i++)
                    texture.pixels[i] = new Color((byte)(argb[i] >> 16), (byte)(argb[i] >> 8), (byte)argb[i], (byte)(argb[i] >> 24));
                return texture;
            }
        }
    }

    public class PresentationParameters
    {
        public int BackBufferWidth { get; set; }
        public int BackBufferHeight { get; set; }
        public SurfaceFormat BackBufferFormat { get; set; }
    }

    public class DisplayMode
    {
        public int Width => Screen.PrimaryScreen.Bounds.Width;
        public int Height => Screen.PrimaryScreen.Bounds.Height;
    }

    public struct Viewport
    {
        public int Width { get; set; }
        public int Height { get; set; }
    }

    public class RenderState
    {
        public Blend SourceBlend { get; set; }
        public Blend DestinationBlend { get; set; }
        public bool AlphaBlendEnable { get; set; }
    }

    public class GraphicsDevice : IDisposable
    {
        public GraphicsDevice(int backBufferWidth, int backBufferHeight)
        {
            PresentationParameters = new PresentationParameters { BackBufferWidth = backBufferWidth, BackBufferHeight = backBufferHeight };
            DepthStencilBuffer = new DepthStencilBuffer(this, backBufferWidth, backBufferHeight, DepthFormat.Depth24Stencil8, MultiSampleType.None, 0);
        }

        public PresentationParameters PresentationParameters { get; private set; }
        public DisplayMode DisplayMode { get; } = new DisplayMode();
        public Viewport Viewport => new Viewport { Width = PresentationParameters.BackBufferWidth, Height = PresentationParameters.BackBufferHeight };
        public RenderState RenderState { get; } = new RenderState();
        public DepthStencilBuffer DepthStencilBuffer { get; set; }

        /// <summary>
        /// Fills nothing in this stub; XNA clears the current render target to the color.
        /// </summary>
        public void Clear(Color color) { }

        public void Clear(ClearOptions options, Color color, float depth, int stencil) { }

        /// <summary>
        /// Ignores the target in this stub; XNA sends later drawing to it, or back to the back
        /// buffer when it is null.
        /// </summary>
        public void SetRenderTarget(int renderTargetIndex, RenderTarget2D renderTarget) { }

        public void Dispose() { }
    }

    public class DepthStencilBuffer
    {
        public DepthStencilBuffer(GraphicsDevice graphicsDevice, int width, int height, DepthFormat format, MultiSampleType multiSampleType, int multiSampleQuality)
        {
            Format = format;
        }

        public DepthFormat Format { get; private set; }
    }

    public class RenderTarget2D : IDisposable
    {
        Texture2D texture;

        public RenderTarget2D(GraphicsDevice graphicsDevice, int width, int height, int numberLevels, SurfaceFormat format)
        {
            GraphicsDevice = graphicsDevice;
            Width = width;
            Height = height;
        }

        public GraphicsDevice GraphicsDevice { get; private set; }
        public int Width { get; private set; }
        public int Height { get; private set; }
        public MultiSampleType MultiSampleType => MultiSampleType.None;
        public int MultiSampleQuality => 0;

        /// <summary>
        /// Gives one blank texture, every pixel a default Color, kept and reused in this stub; XNA
        /// returns what was drawn to the target.
        /// </summary>
        public Texture2D GetTexture() => texture ?? (texture = new Texture2D(GraphicsDevice, Width, Height));

        public void Dispose() { }
    }

    public class SpriteFont
    {
        internal SpriteFont() { }
    }

    /// <summary>
    /// Draws nothing in this stub: XNA throws when Draw or End comes without Begin and renders the
    /// batched sprites at End, while here every call is accepted and dropped.
    /// </summary>
    public class SpriteBatch
    {
        public SpriteBatch(GraphicsDevice graphicsDevice) { }

        public void Begin(SpriteBlendMode blendMode) { }
        public void Begin(SpriteBlendMode blendMode, SpriteSortMode sortMode, SaveStateMode stateMode) { }
        public void Begin(SpriteBlendMode blendMode, SpriteSortMode sortMode, SaveStateMode stateMode, Matrix transformMatrix) { }

        public void Draw(Texture2D texture, Vector2 position, Color color) { }
        public void Draw(Texture2D texture, Vector2 position, Rectangle? sourceRectangle, Color color) { }
        public void Draw(Texture2D texture, Vector2 position, Rectangle? sourceRectangle, Color color, float rotation, Vector2 origin, float scale, SpriteEffects effects, float layerDepth) { }
        public void Draw(Texture2D texture, Rectangle destinationRectangle, Color color) { }
        public void Draw(Texture2D texture, Rectangle destinationRectangle, Rectangle? sourceRectangle, Color color) { }

        public void DrawString(SpriteFont spriteFont, string text, Vector2 position, Color color) { }
        public void DrawString(SpriteFont spriteFont, string text, Vector2 position, Color color, float rotation, Vector2 origin, float scale, SpriteEffects effects, float layerDepth) { }

        public void End() { }
    }

    public class EffectParameter
    {
        object value;

        public void SetValue(bool value) => this.value = value;
        public void SetValue(int value) => this.value = value;
        public void SetValue(float value) => this.value = value;
        public void SetValue(Vector3 value) => this.value = value;
        public void SetValue(Vector4 value) => this.value = value;
        public void SetValue(Texture2D value) => this.value = value;
    }

    public class EffectParameterCollection
    {
        readonly Dictionary<string, EffectParameter> parameters = new Dictionary<string, EffectParameter>();

        /// <summary>
        /// An unknown name adds and returns a new parameter in this stub; XNA's collection gives
        /// null for a name the effect does not declare.
        /// </summary>
        public EffectParameter this[string name] =>
            parameters.TryGetValue(name, out EffectParameter parameter) ? parameter : parameters[name] = new EffectParameter();
    }

    public class EffectPass
    {
        public void Begin() { }
        public void End() { }
    }

    public class EffectTechnique
    {
        public EffectPass[] Passes { get; } = { new EffectPass() };
    }

    public class Effect
    {
        internal Effect() { }

        public EffectParameterCollection Parameters { get; } = new EffectParameterCollection();
        public EffectTechnique CurrentTechnique { get; } = new EffectTechnique();

        public void Begin() { }
        public void End() { }
    }
}
