/*
 * A fixed dialog that edits the main form's map settings: ID, asset type, background color, tile
 * size, and width and height in tiles. The constructor loads the current values from MainForm.
 * Both OK and "Save as default settings" push the values back through ApplySettings. OK then
 * closes the dialog, while the save button leaves it open and raises SaveDefaultSettings. Cancel
 * closes through the button's DialogResult and applies nothing. One instance may exist at a time,
 * tracked in a static slot that closing clears.
 */
using System;
using System.Windows.Forms;
using ParadigmCommon;

using Color = Microsoft.Xna.Framework.Graphics.Color;

namespace Paradigm
{
    public class MapSettingsForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox mapIDText;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox assetTypeText;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button bgColorButton;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown tileSizeUpDown;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown widthUpDown;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown heightUpDown;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button saveDefaultButton;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        MainForm mainForm;

        private static MapSettingsForm formInstance;

        /// <summary>
        /// Raised only from saveDefaultButton_Click, after the form's values have already been
        /// written to MainForm. The form itself is passed as the argument.
        /// </summary>
        public event SaveDefaultSettingsEvent SaveDefaultSettings;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.mapIDText = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.assetTypeText = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.bgColorButton = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.tileSizeUpDown = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.widthUpDown = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.heightUpDown = new System.Windows.Forms.NumericUpDown();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.saveDefaultButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.tileSizeUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.widthUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.heightUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(53, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Map ID:";
            // 
            // mapIDText
            // 
            this.mapIDText.Location = new System.Drawing.Point(104, 12);
            this.mapIDText.Name = "mapIDText";
            this.mapIDText.Size = new System.Drawing.Size(200, 20);
            this.mapIDText.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(35, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Asset Type:";
            // 
            // assetTypeText
            // 
            this.assetTypeText.Location = new System.Drawing.Point(104, 38);
            this.assetTypeText.Name = "assetTypeText";
            this.assetTypeText.Size = new System.Drawing.Size(200, 20);
            this.assetTypeText.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(5, 67);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(93, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Background Color:";
            // 
            // bgColorButton
            // 
            this.bgColorButton.Location = new System.Drawing.Point(104, 63);
            this.bgColorButton.Name = "bgColorButton";
            this.bgColorButton.Size = new System.Drawing.Size(65, 20);
            this.bgColorButton.TabIndex = 5;
            this.bgColorButton.Click += new System.EventHandler(this.bgColorButton_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(46, 92);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(52, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Tile Size:";
            // 
            // tileSizeUpDown
            // 
            this.tileSizeUpDown.Location = new System.Drawing.Point(104, 89);
            this.tileSizeUpDown.Maximum = new decimal(new int[] {
            1024,
            0,
            0,
            0});
            this.tileSizeUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.tileSizeUpDown.Name = "tileSizeUpDown";
            this.tileSizeUpDown.Size = new System.Drawing.Size(65, 20);
            this.tileSizeUpDown.TabIndex = 7;
            this.tileSizeUpDown.Value = new decimal(new int[] {
            32,
            0,
            0,
            0});
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(28, 118);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(70, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "Width (tiles):";
            // 
            // widthUpDown
            // 
            this.widthUpDown.Location = new System.Drawing.Point(104, 115);
            this.widthUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.widthUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.widthUpDown.Name = "widthUpDown";
            this.widthUpDown.Size = new System.Drawing.Size(65, 20);
            this.widthUpDown.TabIndex = 9;
            this.widthUpDown.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(25, 144);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(73, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "Height (tiles):";
            // 
            // heightUpDown
            // 
            this.heightUpDown.Location = new System.Drawing.Point(104, 141);
            this.heightUpDown.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.heightUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.heightUpDown.Name = "heightUpDown";
            this.heightUpDown.Size = new System.Drawing.Size(65, 20);
            this.heightUpDown.TabIndex = 11;
            this.heightUpDown.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(148, 176);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 13;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(229, 176);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 14;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // saveDefaultButton
            // 
            this.saveDefaultButton.Location = new System.Drawing.Point(8, 176);
            this.saveDefaultButton.Name = "saveDefaultButton";
            this.saveDefaultButton.Size = new System.Drawing.Size(134, 23);
            this.saveDefaultButton.TabIndex = 12;
            this.saveDefaultButton.Text = "Save as default settings";
            this.saveDefaultButton.UseVisualStyleBackColor = true;
            this.saveDefaultButton.Click += new System.EventHandler(this.saveDefaultButton_Click);
            // 
            // MapSettingsForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(316, 211);
            this.Controls.Add(this.saveDefaultButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.heightUpDown);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.widthUpDown);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.tileSizeUpDown);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.bgColorButton);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.assetTypeText);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.mapIDText);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MapSettingsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configure Map";
            ((System.ComponentModel.ISupportInitialize)(this.tileSizeUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.widthUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.heightUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public static MapSettingsForm CreateInstance(MainForm mainForm)
        {
            if (formInstance == null)
            {
                formInstance = new MapSettingsForm(mainForm);
                return formInstance;
            }
            else
            {
                return null;
            }
        }

        private MapSettingsForm(MainForm MainForm)
        {
            InitializeComponent();

            FormClosed += new FormClosedEventHandler(MapSettingsForm_FormClosed);
            mainForm = MainForm;

            mapIDText.Text = mainForm.MapID;
            assetTypeText.Text = mainForm.MapAssetType;
            bgColorButton.BackColor = ColorHelper.XnaToDrawing(mainForm.MapBgColor);
            // NumericUpDown.Value throws ArgumentOutOfRangeException outside its range, so
            // MainForm values must fit the designer limits: tile size 1 to 1024, width and height
            // 1 to 10000.
            tileSizeUpDown.Value = mainForm.MapTileSize;
            widthUpDown.Value = mainForm.MapTileWidth;
            heightUpDown.Value = mainForm.MapTileHeight;

            // ResizeMap reads the map's tiles, which exist once a tile texture is loaded.
            widthUpDown.Enabled = heightUpDown.Enabled = mainForm.Map.IsInitialized;
        }

        private void MapSettingsForm_FormClosed(Object sender, FormClosedEventArgs e)
        {
            formInstance = null;
        }

        private void bgColorButton_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.FullOpen = true;
            colorDialog.Color = bgColorButton.BackColor;
            // The dialog result is ignored. A cancelled dialog still returns the color set above,
            // leaving the button as it was.
            colorDialog.ShowDialog();
            bgColorButton.BackColor = colorDialog.Color;
            colorDialog.Dispose();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            ApplySettings();
            // Setting DialogResult alone closes the form only when it is shown modally; Close also
            // ends a modeless display.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void saveDefaultButton_Click(object sender, EventArgs e)
        {
            // The values are applied before the event is raised, so MainForm already holds them
            // when handlers run. The form stays open, and DialogResult is not set.
            ApplySettings();

            if (SaveDefaultSettings != null)
                SaveDefaultSettings(this);
        }

        private void ApplySettings()
        {
            int width = (int)widthUpDown.Value;
            int height = (int)heightUpDown.Value;

            // A new size goes through ResizeMap, which keeps the map's tile size.
            if (width != mainForm.MapTileWidth || height != mainForm.MapTileHeight)
                mainForm.ResizeMap(width, height);

            mainForm.MapID = mapIDText.Text;
            mainForm.MapAssetType = assetTypeText.Text;
            mainForm.MapBgColor = new Color(bgColorButton.BackColor.R, bgColorButton.BackColor.G,
                bgColorButton.BackColor.B, bgColorButton.BackColor.A);
            // The live map gets the color directly as well as MainForm's stored setting.
            mainForm.Map.BgColor = mainForm.MapBgColor;
            mainForm.MapTileSize = (int)tileSizeUpDown.Value;
            // This uses the tile size stored on the line above, so those two steps must stay in
            // this order. For example, 50 tiles at size 32 gives 1600 pixels.
            mainForm.MapPixelWidth = width * mainForm.MapTileSize;
            mainForm.MapPixelHeight = height * mainForm.MapTileSize;
        }
    }
}
