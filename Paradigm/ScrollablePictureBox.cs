/*
 * Paints an image at its natural size and lets the user scroll across it. Setting Image triggers a
 * repaint. Each paint sizes the scroll area to the image and draws the image offset by the current
 * scroll position.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;

namespace Paradigm
{
    public class ScrollablePictureBox : UserControl
    {
        private IContainer components = null;

        private Image image = null;
        public Image Image
        {
            get { return image; }
            // Invalidate repaints so the new image shows, or the control shows blank when the
            // image is null.
            set { image = value; Invalidate(); }
        }
        
        public ScrollablePictureBox()
        {
            InitializeComponent();

            this.AutoScroll = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            

            if (image != null)
            {
                this.AutoScrollMinSize = new Size(image.Width, image.Height);
                // AutoScrollPosition is zero or negative, so after scrolling 50 px right X is -50
                // and the image is drawn 50 px to the left.
                e.Graphics.DrawImage(image, new RectangleF(this.AutoScrollPosition.X, this.AutoScrollPosition.Y, image.Width, image.Height));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            this.Name = "ScrollablePictureBox";
            this.Load += new EventHandler(ScrollablePictureBox_Load);

            this.ResumeLayout(false);
        }

        private void ScrollablePictureBox_Load(Object sender, EventArgs e)
        {

        }
    }
}
