/*
 * Edits the main form's terrain types through the shared map-info base form, adding a color button
 * beside the ID box for each type's editor color. ShowEntry fills the ID, name and color from a
 * TerrainInfo. NewEntry builds a new one, parsing the ID text and turning the button's back color
 * into an XNA color. As with the other manage forms, a static slot allows one open instance and is
 * cleared on close.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ParadigmCommon;
using ParadigmEngine.TileEngine;

using Color = Microsoft.Xna.Framework.Graphics.Color;

namespace Paradigm
{
    public class ManageTerrainForm : ManageMapInfoForm<TerrainInfo>
    {
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button colorButton;

        private static ManageTerrainForm formInstance;

        private void InitializeComponent()
        {
            this.label4 = new System.Windows.Forms.Label();
            this.colorButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(190, 41);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(34, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Color:";
            // 
            // colorButton
            // 
            this.colorButton.BackColor = System.Drawing.Color.White;
            this.colorButton.Location = new System.Drawing.Point(230, 38);
            this.colorButton.Name = "colorButton";
            this.colorButton.Size = new System.Drawing.Size(58, 20);
            this.colorButton.TabIndex = 4;
            this.colorButton.Click += new System.EventHandler(this.colorButton_Click);
            // 
            // ManageTerrainForm
            // 
            this.Controls.Add(this.colorButton);
            this.Controls.Add(this.label4);
            this.Name = "ManageTerrainForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public static ManageTerrainForm CreateInstance(MainForm mainForm)
        {
            if (formInstance == null)
            {
                formInstance = new ManageTerrainForm(mainForm);
                return formInstance;
            }
            else
            {
                return null;
            }
        }

        private ManageTerrainForm(MainForm MainForm)
            : base(MainForm, "Manage Terrain Types", "Name:")
        {
            // The label and button are added after the base constructor has built its own
            // controls, so idText already exists when they are placed next to it.
            InitializeComponent();

            // Beside the ID box, wherever the base form's autoscaling has put it.
            label4.Location = new System.Drawing.Point(idText.Right + 6, idText.Top + 3);
            colorButton.Location = new System.Drawing.Point(label4.Right + 6, idText.Top);

            idText.KeyPress += new KeyPressEventHandler(idText_KeyPress);
            FormClosed += new FormClosedEventHandler(ManageTerrainForm_FormClosed);
        }

        private void ManageTerrainForm_FormClosed(Object sender, FormClosedEventArgs e)
        {
            formInstance = null;
        }

        private void idText_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled swallows the key. For example, "7" and backspace reach the box, but
            // "a" or "-" are dropped.
            e.Handled = (!char.IsDigit(e.KeyChar) && e.KeyChar != (char)Keys.Back);
        }

        private void colorButton_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.FullOpen = true;
            colorDialog.Color = colorButton.BackColor;
            // The dialog result is ignored. On cancel, Color still holds the starting value set
            // above, so the button keeps its old color.
            colorDialog.ShowDialog();
            colorButton.BackColor = colorDialog.Color;
            colorDialog.Dispose();
        }

        protected override List<TerrainInfo> Entries
        {
            get { return mainForm.TerrainInfoList; }
        }

        protected override TerrainInfo NewEntry(TerrainInfo oldEntry)
        {
            TerrainInfo terrain = new TerrainInfo();
            // When parsing fails, TryParse sets ID to 0. For example, "12" gives 12, while an
            // empty box or "99999999999", which overflows int, gives 0.
            int.TryParse(idText.Text, out terrain.ID);
            terrain.Name = nameText.Text;
            // The byte overload takes R, G, B, A in that order, so the button's alpha carries into
            // the XNA color unchanged.
            terrain.EditorColor = new Color(colorButton.BackColor.R, colorButton.BackColor.G,
                colorButton.BackColor.B, colorButton.BackColor.A);
            return terrain;
        }

        protected override void ShowEntry(TerrainInfo entry)
        {
            idText.Text = entry.ID.ToString();
            nameText.Text = entry.Name;
            colorButton.BackColor = ColorHelper.XnaToDrawing(entry.EditorColor);
        }

        protected override List<string> UpdateSelections()
        {
            MapSelections.UpdateTerrain();
            return MapSelections.TerrainList;
        }
    }
}
