/*
 * Dialog that adds, removes and marks foreground tile layers. One layer index is shared by several
 * parallel lists: each tile's Layers, the map's layer rows and the main form's foreground flags.
 * Each change therefore edits all of them at that index and adjusts LayerCount, then UpdateList
 * rebuilds the list and calls the main form's UpdateLayers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ParadigmEngine.TileEngine;

namespace Paradigm
{
    public class ManageLayersForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox layersList;
        private System.Windows.Forms.Button addLayerButton;
        private System.Windows.Forms.Button removeLayerButton;
        private System.Windows.Forms.Button foregroundButton;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        MainForm mainForm;

        private static ManageLayersForm formInstance;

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
            this.layersList = new System.Windows.Forms.ListBox();
            this.addLayerButton = new System.Windows.Forms.Button();
            this.removeLayerButton = new System.Windows.Forms.Button();
            this.foregroundButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Tile Layers:";
            // 
            // layersList
            // 
            this.layersList.FormattingEnabled = true;
            this.layersList.Location = new System.Drawing.Point(12, 25);
            this.layersList.Name = "layersList";
            this.layersList.ScrollAlwaysVisible = true;
            this.layersList.Size = new System.Drawing.Size(130, 134);
            this.layersList.TabIndex = 1;
            // 
            // addLayerButton
            // 
            this.addLayerButton.Location = new System.Drawing.Point(148, 25);
            this.addLayerButton.Name = "addLayerButton";
            this.addLayerButton.Size = new System.Drawing.Size(110, 23);
            this.addLayerButton.TabIndex = 2;
            this.addLayerButton.Text = "Add Layer";
            this.addLayerButton.UseVisualStyleBackColor = true;
            this.addLayerButton.Click += new System.EventHandler(this.addLayerButton_Click);
            // 
            // removeLayerButton
            // 
            this.removeLayerButton.Location = new System.Drawing.Point(148, 54);
            this.removeLayerButton.Name = "removeLayerButton";
            this.removeLayerButton.Size = new System.Drawing.Size(110, 23);
            this.removeLayerButton.TabIndex = 3;
            this.removeLayerButton.Text = "Remove Layer";
            this.removeLayerButton.UseVisualStyleBackColor = true;
            this.removeLayerButton.Click += new System.EventHandler(this.removeLayerButton_Click);
            // 
            // foregroundButton
            // 
            this.foregroundButton.Location = new System.Drawing.Point(148, 83);
            this.foregroundButton.Name = "foregroundButton";
            this.foregroundButton.Size = new System.Drawing.Size(110, 23);
            this.foregroundButton.TabIndex = 4;
            this.foregroundButton.Text = "Toggle Foreground";
            this.foregroundButton.UseVisualStyleBackColor = true;
            this.foregroundButton.Click += new System.EventHandler(this.foregroundButton_Click);
            // 
            // ManageLayersForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(270, 171);
            this.Controls.Add(this.foregroundButton);
            this.Controls.Add(this.removeLayerButton);
            this.Controls.Add(this.addLayerButton);
            this.Controls.Add(this.layersList);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "ManageLayersForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Manage Layers";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public static ManageLayersForm CreateInstance(MainForm mainForm)
        {
            if (formInstance == null)
            {
                formInstance = new ManageLayersForm(mainForm);
                return formInstance;
            }
            else
            {
                return null;
            }
        }

        private ManageLayersForm(MainForm MainForm)
        {
            InitializeComponent();

            FormClosed += new FormClosedEventHandler(ManageLayersForm_FormClosed);
            mainForm = MainForm;

            UpdateList();
        }

        private void ManageLayersForm_FormClosed(Object sender, FormClosedEventArgs e)
        {
            formInstance = null;
        }

        private void addLayerButton_Click(object sender, EventArgs e)
        {
            Map map = mainForm.Map;

            // The new layer goes before the three reserved ones: hazard, collision, terrain.
            foreach (Tile tile in map.Tiles)
            {
                // Inserting at Count - 3 keeps the reserved three last. For example, a tile with 2
                // layers plus the reserved ones has Count 5, so the new -1 goes in at index 2.
                tile.Layers.Insert(tile.Layers.Count - 3, -1);
                tile.FindSourceRectangles();
            }

            // The map's layer rows build its tiles when a tile texture is loaded later.
            List<string> layerRows = new List<string>();
            for (int rowNum = 0; rowNum < mainForm.MapTileHeight; rowNum++)
                layerRows.Add(String.Join(",", Enumerable.Repeat("-1", mainForm.MapTileWidth)));
            map.Layers.Add(layerRows);

            mainForm.MapForegroundLayers.Add(false);
            mainForm.LayerCount++;
            UpdateList();
        }

        private void removeLayerButton_Click(object sender, EventArgs e)
        {
            int layer = layersList.SelectedIndex;

            // Nothing happens without a selection (index -1) or when the layer count is already at
            // the main form's minimum.
            if (layer < 0 || mainForm.LayerCount <= mainForm.MinLayerCount)
                return;

            Map map = mainForm.Map;

            foreach (Tile tile in map.Tiles)
            {
                tile.Layers.RemoveAt(layer);
                tile.FindSourceRectangles();

                // The animated tile on the removed layer is dropped, and those on higher layers
                // move down one so their Layer still matches the shifted index. For example, after
                // removing layer 1, an animated tile on layer 3 becomes layer 2.
                tile.RemoveAnimatedTileAt(layer);
                foreach (AnimatedTile animatedTile in tile.AnimatedTiles)
                    if (animatedTile.Layer > layer)
                        animatedTile.Layer--;
            }
            map.Layers.RemoveAt(layer);

            mainForm.MapForegroundLayers.RemoveAt(layer);
            mainForm.LayerCount--;
            UpdateList();
        }

        private void foregroundButton_Click(object sender, EventArgs e)
        {
            int layer = layersList.SelectedIndex;

            if (layer < 0)
                return;

            mainForm.MapForegroundLayers[layer] = !mainForm.MapForegroundLayers[layer];
            UpdateList();
            // UpdateList clears the items, which loses the selection, so it is restored here for
            // further toggles.
            layersList.SelectedIndex = layer;
        }

        private void UpdateList()
        {
            layersList.Items.Clear();
            for (int layerNum = 0; layerNum < mainForm.LayerCount; layerNum++)
                layersList.Items.Add(layerNum + (mainForm.MapForegroundLayers[layerNum] ? " [Fore]" : ""));

            mainForm.UpdateLayers();
        }
    }
}
