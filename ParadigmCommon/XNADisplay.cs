#region Using Statements
using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Microsoft.Xna.Framework.Graphics;
#endregion

namespace ParadigmCommon
{
    /// <summary>
    /// A control that owns a GraphicsDevice: raises OnInitialize once it is created and OnDraw on each paint, one at a time.
    /// </summary>
    public class XNADisplay : Control
    {
        private GraphicsDevice graphicsDevice;
        private ServiceContainer services = new ServiceContainer();
        private bool drawing;

        public event EventHandler OnInitialize;
        public event EventHandler OnDraw;

        public GraphicsDevice GraphicsDevice
        {
            get { return graphicsDevice; }
        }

        public ServiceContainer Services
        {
            get { return services; }
        }

        protected override void OnCreateControl()
        {
            // The device is made once. Later calls to OnCreateControl leave it as it is and do not
            // raise OnInitialize again.
            if (graphicsDevice == null)
            {
                // A control with no width or height still gets a device of at least 1 by 1.
                graphicsDevice = new GraphicsDevice(Math.Max(Width, 1), Math.Max(Height, 1));

                // Raised only after the device exists, so handlers can use GraphicsDevice and
                // Services.
                if (OnInitialize != null)
                    OnInitialize(this, EventArgs.Empty);
            }

            base.OnCreateControl();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // A message box that a draw shows lets paints in; the draw under way finishes before another starts.
            if (graphicsDevice != null && OnDraw != null && !drawing)
            {
                drawing = true;
                try
                {
                    OnDraw(this, e);
                }
                finally
                {
                    drawing = false;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The device is released only on an explicit Dispose, not from the finalizer.
            if (disposing && graphicsDevice != null)
                graphicsDevice.Dispose();

            base.Dispose(disposing);
        }
    }
}
