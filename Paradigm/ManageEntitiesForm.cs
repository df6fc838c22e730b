/*
 * Edits map entity resources on the shared resource form, which supplies the name, texture and
 * frame fields and the load and save flow. Loading a file fills those fields and the ID, type and
 * colour controls added here, then gives the main form a ready MapEntity as its selected entity.
 * Saving writes every field back as an entity description, and when an existing entity is edited
 * it also passes the description to the main form's UpdateSpawnLayer.
 */
using System;
using System.Windows.Forms;
using Microsoft.Xna.Framework.Graphics;
using ParadigmCommon;
using ParadigmEngine;

namespace Paradigm
{
    public class ManageEntitiesForm : ManageResourceForm
    {
        #region Fields
        /// <summary>
        /// CreateInstance sets this and closing the form clears it, so a second open request gets
        /// null while this form is shown.
        /// </summary>
        private static ManageEntitiesForm formInstance = null;
        #endregion

        #region Constructors/Destructors
        /// <summary>
        /// Private constructor b/c this is a singleton
        /// </summary>
        private ManageEntitiesForm(MainForm mainForm) : base(mainForm, "Entities", "Entity")
        {
            InitializeComponent();
            this.FormClosed += delegate { formInstance = null; };
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Shows the entity and makes it the one the Entity Draw brush places.
        /// </summary>
        protected override void LoadItem(string file, string resourcePath)
        {
            string error;
            MapEntityDesc entityDesc = MainForm.ContentManager.LoadContent<MapEntityDesc>(file, null, null, out error, false, true);
            ShowFields(entityDesc.Name, entityDesc.SpriteTexture, entityDesc.Frames, entityDesc.FrameTime);
            idText.Text = entityDesc.ID;
            typeText.Text = entityDesc.Type;
            // The stored XNA colour is converted for the WinForms button, and SaveItem converts it
            // back channel by channel, alpha included.
            colorButton.BackColor = ColorHelper.XnaToDrawing(entityDesc.EditorColor);

            MapEntity entity = new MapEntity(entityDesc);
            entity.Initialize(mainForm, mainForm.MapTileSize);
            entity.ResourcePath = resourcePath;
            mainForm.SelectedEntity = entity;
        }

        /// <summary>
        /// Writes the entity; an entity without a texture is drawn in its colour.
        /// </summary>
        protected override void SaveItem(string file, string texture, string checksum, bool edit)
        {
            MapEntityDesc entityDesc = new MapEntityDesc();
            entityDesc.Name = nameText.Text;
            entityDesc.ID = idText.Text;
            entityDesc.Type = typeText.Text;
            entityDesc.EditorColor = new Color(colorButton.BackColor.R, colorButton.BackColor.G, colorButton.BackColor.B, colorButton.BackColor.A);
            // HasTexture depends only on whether the path is empty. The path and checksum are
            // stored either way.
            entityDesc.HasTexture = texture != "";
            entityDesc.SpriteTexture = texture;
            entityDesc.SpriteChecksum = checksum;
            entityDesc.Frames = (int)framesUpDown.Value;
            entityDesc.FrameTime = (float)frameTimeUpDown.Value;

            ResourceTree.Serialize(entityDesc, file);
            // A newly created entity stops after it is written. Only an edit passes the new
            // description to the main form.
            if (edit)
                mainForm.UpdateSpawnLayer(entityDesc);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Picks the entity's colour.
        /// </summary>
        private void colorButton_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.FullOpen = true;
            // Seeding the dialog with the current colour matters because its result is not
            // checked. On Cancel the dialog's Color keeps this value, so the assignment below
            // leaves the button unchanged.
            colorDialog.Color = colorButton.BackColor;
            colorDialog.ShowDialog();
            colorButton.BackColor = colorDialog.Color;
            colorDialog.Dispose();
        }
        #endregion

        /// <summary>
        /// Creates a form instance.
        /// </summary>
        /// <param name="mainForm">The main parent form.</param>
        /// <returns>A form instance if it doesn't exist yet or null if one does.</returns>
        public static ManageEntitiesForm CreateInstance(MainForm mainForm)
        {
            if (formInstance == null)
            {
                formInstance = new ManageEntitiesForm(mainForm);
                return formInstance;
            }

            return null;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Lays out the entity-only controls, which are added to this form's controls next to the
        /// fields the base form supplies.
        /// </summary>
        private void InitializeComponent()
        {
            this.label6 = new System.Windows.Forms.Label();
            this.idText = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.typeText = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.colorButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(245, 132);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(21, 13);
            this.label6.TabIndex = 11;
            this.label6.Text = "ID:";
            // 
            // idText
            // 
            this.idText.Location = new System.Drawing.Point(315, 129);
            this.idText.Name = "idText";
            this.idText.Size = new System.Drawing.Size(143, 20);
            this.idText.TabIndex = 12;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(245, 158);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(34, 13);
            this.label7.TabIndex = 13;
            this.label7.Text = "Type:";
            // 
            // typeText
            // 
            this.typeText.Location = new System.Drawing.Point(315, 155);
            this.typeText.Name = "typeText";
            this.typeText.Size = new System.Drawing.Size(143, 20);
            this.typeText.TabIndex = 14;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(245, 184);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(34, 13);
            this.label8.TabIndex = 15;
            this.label8.Text = "Color:";
            // 
            // colorButton
            // 
            this.colorButton.BackColor = System.Drawing.Color.Red;
            this.colorButton.Location = new System.Drawing.Point(315, 179);
            this.colorButton.Name = "colorButton";
            this.colorButton.Size = new System.Drawing.Size(143, 23);
            this.colorButton.TabIndex = 16;
            this.colorButton.UseVisualStyleBackColor = false;
            this.colorButton.Click += new System.EventHandler(this.colorButton_Click);
            // 
            // ManageEntitiesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label6);
            this.Controls.Add(this.idText);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.typeText);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.colorButton);
            this.Name = "ManageEntitiesForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox idText;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox typeText;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button colorButton;
    }
}
