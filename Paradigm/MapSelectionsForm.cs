/*
 * Tool window that mirrors the static MapSelections state. Four drop-downs list portals, terrain,
 * events and shaders, and choosing an entry writes its index back as the matching selection. The
 * form subscribes to MapSelections.DataUpdated in its constructor. On every notification, and on
 * Load, it rebuilds all four lists and restores the stored selections. Typing into the boxes is
 * suppressed. CreateInstance returns null while an instance is open, and FormClosed unsubscribes
 * and clears the static field.
 */
#region Using Statements
using System;
using System.Windows.Forms;
using System.Drawing;
using ParadigmCommon;
using ParadigmEngine;
#endregion

namespace Paradigm
{
    public class MapSelectionsForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox portalsBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox terrainBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox eventsBox;
        private System.Windows.Forms.ComboBox shadersBox;
        private System.Windows.Forms.PictureBox terrainColorBox;
        private MainForm mainForm;
        private static MapSelectionsForm formInstance = null;
        
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.portalsBox = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.terrainBox = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.eventsBox = new System.Windows.Forms.ComboBox();
            this.shadersBox = new System.Windows.Forms.ComboBox();
            this.terrainColorBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.terrainColorBox)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Portals:";
            // 
            // portalsBox
            // 
            this.portalsBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.portalsBox.FormattingEnabled = true;
            this.portalsBox.Location = new System.Drawing.Point(62, 10);
            this.portalsBox.MaxDropDownItems = 99;
            this.portalsBox.Name = "portalsBox";
            this.portalsBox.Size = new System.Drawing.Size(258, 21);
            this.portalsBox.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(43, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Terrain:";
            // 
            // terrainBox
            // 
            this.terrainBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.terrainBox.FormattingEnabled = true;
            this.terrainBox.Location = new System.Drawing.Point(89, 40);
            this.terrainBox.Name = "terrainBox";
            this.terrainBox.Size = new System.Drawing.Size(231, 21);
            this.terrainBox.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 70);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(43, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Events:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(7, 97);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(49, 13);
            this.label4.TabIndex = 6;
            this.label4.Text = "Shaders:";
            // 
            // eventsBox
            // 
            this.eventsBox.FormattingEnabled = true;
            this.eventsBox.Location = new System.Drawing.Point(62, 67);
            this.eventsBox.Name = "eventsBox";
            this.eventsBox.Size = new System.Drawing.Size(258, 21);
            this.eventsBox.TabIndex = 7;
            // 
            // shadersBox
            // 
            this.shadersBox.FormattingEnabled = true;
            this.shadersBox.Location = new System.Drawing.Point(62, 94);
            this.shadersBox.Name = "shadersBox";
            this.shadersBox.Size = new System.Drawing.Size(258, 21);
            this.shadersBox.TabIndex = 8;
            // 
            // terrainColorBox
            // 
            this.terrainColorBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.terrainColorBox.Location = new System.Drawing.Point(62, 40);
            this.terrainColorBox.Name = "terrainColorBox";
            this.terrainColorBox.Size = new System.Drawing.Size(21, 21);
            this.terrainColorBox.TabIndex = 9;
            this.terrainColorBox.TabStop = false;
            // 
            // MapSelectionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(332, 129);
            this.Controls.Add(this.terrainColorBox);
            this.Controls.Add(this.shadersBox);
            this.Controls.Add(this.eventsBox);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.terrainBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.portalsBox);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "MapSelectionsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Selections";
            this.Load += new System.EventHandler(this.MapSelectionsForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.terrainColorBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public static MapSelectionsForm CreateInstance(MainForm mainForm)
        {
            if (formInstance == null)
            {
                // Only the first call while no form is open gets an instance, and later callers
                // receive null until FormClosed runs.
                formInstance = new MapSelectionsForm(mainForm);
                return formInstance;
            }
            return null;
        }

        private System.ComponentModel.IContainer components = null;

        private MapSelectionsForm(MainForm mainForm)
        {
            // Required for Windows Form Designer support
            //
            this.mainForm = mainForm;
            InitializeComponent();
            
            this.FormClosed += new FormClosedEventHandler(MapSelectionsForm_FormClosed);

            // Events
            this.portalsBox.KeyDown += new KeyEventHandler(portalsBox_KeyDown);
            // Handlers are attached after InitializeComponent, because the controls do not exist
            // before it.
            this.portalsBox.SelectedIndexChanged += new EventHandler(portalsBox_SelectedIndexChanged);
            this.terrainBox.KeyDown += new KeyEventHandler(terrainBox_KeyDown);
            this.terrainBox.SelectedIndexChanged += new EventHandler(terrainBox_SelectedIndexChanged);
            this.eventsBox.KeyDown += new KeyEventHandler(eventsBox_KeyDown);
            this.eventsBox.SelectedIndexChanged += new EventHandler(eventsBox_SelectedIndexChanged);
            this.shadersBox.KeyDown += new KeyEventHandler(shadersBox_KeyDown);
            this.shadersBox.SelectedIndexChanged += new EventHandler(shadersBox_SelectedIndexChanged);

            // A static event keeps this form reachable until the handler is removed. FormClosed
            // removes it, which stops a closed form from rebuilding its lists.
            MapSelections.DataUpdated += new DataUpdatedEvent(MapSelections_DataUpdated);
        }
        private void MapSelections_DataUpdated(object sender)
        {
                UpdateAll();
        }

        // Events
        private void MapSelectionsForm_Load(object sender, EventArgs e)
        {
            UpdateAll();
        }
        private void MapSelectionsForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Removing with a newly created delegate works because delegates compare equal when
            // their target and method match.
            MapSelections.DataUpdated -= new DataUpdatedEvent(MapSelections_DataUpdated);
            formInstance = null;
        }

        private void portalsBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Swallowing each key keeps the box's text from being edited by typing, so what it
            // shows always comes from its item list.
            e.SuppressKeyPress = true;
        }
        private void portalsBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing Items during a rebuild can raise this with -1. The guard keeps that from
            // overwriting the stored selection.
            if (portalsBox.SelectedIndex != -1)
                MapSelections.PortalSelection = portalsBox.SelectedIndex;
        }
        private void terrainBox_KeyDown(object sender, KeyEventArgs e)
        {
            e.SuppressKeyPress = true;
        }
        private void terrainBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index is also checked against TerrainInfoList, because the items come from
            // MapSelections.TerrainList, which may differ in length. With 5 names and 4 infos,
            // picking index 4 stores nothing and leaves the swatch as it was.
            if (terrainBox.SelectedIndex != -1 && terrainBox.SelectedIndex < mainForm.TerrainInfoList.Count)
            {
                MapSelections.TerrainSelection = terrainBox.SelectedIndex;
                // The swatch shows the chosen terrain's editor colour. It is updated here, so
                // restoring SelectedIndex during a rebuild also refreshes it.
                terrainColorBox.BackColor = ColorHelper.XnaToDrawing(mainForm.TerrainInfoList[terrainBox.SelectedIndex].EditorColor);
            }
        }
        private void eventsBox_KeyDown(object sender, KeyEventArgs e)
        {
            e.SuppressKeyPress = true;
        }
        private void eventsBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (eventsBox.SelectedIndex != -1)
                MapSelections.EventSelection = eventsBox.SelectedIndex;
        }
        private void shadersBox_KeyDown(object sender, KeyEventArgs e)
        {
            e.SuppressKeyPress = true;
        }
        private void shadersBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (shadersBox.SelectedIndex != -1)
                MapSelections.ShaderSelection = shadersBox.SelectedIndex;
        }

        // Functions
        private void UpdateAll()
        {
            // Each refresh clears and refills one box, and the order does not matter because the
            // boxes share no state.
            UpdatePortalBox();
            UpdateTerrainBox();
            UpdateShaderBox();
            UpdateEventsBox();
        }
        private void UpdatePortalBox()
        {
            portalsBox.Items.Clear();
            foreach (string name in MapSelections.PortalList)
                portalsBox.Items.Add(name);

            // A stored index is restored only when it fits the new item list. Otherwise the box is
            // blanked, but MapSelections keeps its value. For example, a stored 3 with only 2
            // portals shows nothing yet still holds 3.
            if (MapSelections.PortalSelection != -1 && MapSelections.PortalSelection < portalsBox.Items.Count)
            {
                portalsBox.SelectedIndex = MapSelections.PortalSelection;
            }
            else
            {
                portalsBox.SelectedIndex = -1;
                portalsBox.Text = "";
            }
        }
        private void UpdateTerrainBox()
        {
            terrainBox.Items.Clear();
            foreach (string name in MapSelections.TerrainList)
                terrainBox.Items.Add(name);

            if (MapSelections.TerrainSelection != -1 && MapSelections.TerrainSelection < terrainBox.Items.Count)
            {
                // Setting SelectedIndex raises terrainBox_SelectedIndexChanged, which stores the
                // same index again and updates the colour swatch.
                terrainBox.SelectedIndex = MapSelections.TerrainSelection;
            }
            else
            {
                terrainBox.SelectedIndex = -1;
                terrainBox.Text = "";
                // With no valid terrain, the swatch returns to the system control colour so it
                // does not show a stale terrain colour.
                terrainColorBox.BackColor = Color.FromName("Control");
            }
        }
        private void UpdateShaderBox()
        {
            shadersBox.Items.Clear();
            foreach (string name in MapSelections.ShaderList)
                shadersBox.Items.Add(name);

            if (MapSelections.ShaderSelection != -1 && MapSelections.ShaderSelection < shadersBox.Items.Count)
            {
                shadersBox.SelectedIndex = MapSelections.ShaderSelection;
            }
            else
            {
                // The same restore-or-blank rule applies to shaders and, below, to events.
                shadersBox.SelectedIndex = -1;
                shadersBox.Text = "";
            }
        }
        private void UpdateEventsBox()
        {
            eventsBox.Items.Clear();
            foreach (string name in MapSelections.EventList)
                eventsBox.Items.Add(name);

            if (MapSelections.EventSelection != -1 && MapSelections.EventSelection < eventsBox.Items.Count)
            {
                eventsBox.SelectedIndex = MapSelections.EventSelection;
            }
            else
            {
                eventsBox.SelectedIndex = -1;
                eventsBox.Text = "";
            }
        }
    }
}
