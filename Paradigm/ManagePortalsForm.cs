/*
 * Edits the portal list held by the main form through a dialog that can only be open once at a
 * time. CreateInstance hands out a new form only while the static slot is empty, and the
 * FormClosed handler clears that slot again. Selecting a list entry copies its target map, id and
 * both directions into the editor controls. Add, update and delete read those controls back, build
 * a PortalInfo stamped with the main form's current map ID, and change mainForm.PortalInfoList in
 * place. Each of them then calls UpdateList, which rebuilds the list box one item per entry in
 * list order, so list box indices match PortalInfoList indices.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ParadigmEngine.TileEngine;
using ParadigmEngine;

namespace Paradigm
{
    public class ManagePortalsForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox mapIDText;
        private System.Windows.Forms.ListBox portalsList;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button addPortalButton;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox toMapText;
        private System.Windows.Forms.Button deletePortalButton;
        private System.Windows.Forms.TextBox idText;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton inLeftDirectionRadio;
        private System.Windows.Forms.RadioButton inRightDirectionRadio;
        private System.Windows.Forms.RadioButton inTopDirectionRadio;
        private System.Windows.Forms.RadioButton inBottomDirectionRadio;
        private System.Windows.Forms.Button updateButton;
        private System.Windows.Forms.GroupBox entryGroupBox;
        private System.Windows.Forms.GroupBox exitGroupBox;
        private System.Windows.Forms.RadioButton outBottomDirectionRadio;
        private System.Windows.Forms.RadioButton outTopDirectionRadio;
        private System.Windows.Forms.RadioButton outRightDirectionRadio;
        private System.Windows.Forms.RadioButton outLeftDirectionRadio;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        MainForm mainForm;

        /// <summary>
        /// Holds the open form and stays non-null while one exists, which is how CreateInstance
        /// refuses a second window.
        /// </summary>
        private static ManagePortalsForm formInstance;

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
            this.portalsList = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.addPortalButton = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.toMapText = new System.Windows.Forms.TextBox();
            this.deletePortalButton = new System.Windows.Forms.Button();
            this.idText = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.inLeftDirectionRadio = new System.Windows.Forms.RadioButton();
            this.inRightDirectionRadio = new System.Windows.Forms.RadioButton();
            this.inTopDirectionRadio = new System.Windows.Forms.RadioButton();
            this.inBottomDirectionRadio = new System.Windows.Forms.RadioButton();
            this.updateButton = new System.Windows.Forms.Button();
            this.entryGroupBox = new System.Windows.Forms.GroupBox();
            this.exitGroupBox = new System.Windows.Forms.GroupBox();
            this.outBottomDirectionRadio = new System.Windows.Forms.RadioButton();
            this.outTopDirectionRadio = new System.Windows.Forms.RadioButton();
            this.outRightDirectionRadio = new System.Windows.Forms.RadioButton();
            this.outLeftDirectionRadio = new System.Windows.Forms.RadioButton();
            this.entryGroupBox.SuspendLayout();
            this.exitGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(42, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "MapID:";
            // 
            // mapIDText
            // 
            this.mapIDText.Enabled = false;
            this.mapIDText.Location = new System.Drawing.Point(65, 32);
            this.mapIDText.Name = "mapIDText";
            this.mapIDText.Size = new System.Drawing.Size(93, 20);
            this.mapIDText.TabIndex = 1;
            // 
            // portalsList
            // 
            this.portalsList.FormattingEnabled = true;
            this.portalsList.Location = new System.Drawing.Point(12, 183);
            this.portalsList.Name = "portalsList";
            this.portalsList.ScrollAlwaysVisible = true;
            this.portalsList.Size = new System.Drawing.Size(376, 95);
            this.portalsList.TabIndex = 14;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 167);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(42, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Portals:";
            // 
            // addPortalButton
            // 
            this.addPortalButton.Location = new System.Drawing.Point(55, 137);
            this.addPortalButton.Name = "addPortalButton";
            this.addPortalButton.Size = new System.Drawing.Size(90, 23);
            this.addPortalButton.TabIndex = 12;
            this.addPortalButton.Text = "Add New Portal";
            this.addPortalButton.UseVisualStyleBackColor = true;
            this.addPortalButton.Click += new System.EventHandler(this.addPortalButton_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 68);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "To Map:";
            // 
            // toMapText
            // 
            this.toMapText.Location = new System.Drawing.Point(65, 65);
            this.toMapText.Name = "toMapText";
            this.toMapText.Size = new System.Drawing.Size(93, 20);
            this.toMapText.TabIndex = 2;
            // 
            // deletePortalButton
            // 
            this.deletePortalButton.Location = new System.Drawing.Point(55, 284);
            this.deletePortalButton.Name = "deletePortalButton";
            this.deletePortalButton.Size = new System.Drawing.Size(138, 23);
            this.deletePortalButton.TabIndex = 15;
            this.deletePortalButton.Text = "Delete Portal";
            this.deletePortalButton.UseVisualStyleBackColor = true;
            this.deletePortalButton.Click += new System.EventHandler(this.deletePortalButton_Click);
            // 
            // idText
            // 
            this.idText.Location = new System.Drawing.Point(65, 99);
            this.idText.Name = "idText";
            this.idText.Size = new System.Drawing.Size(93, 20);
            this.idText.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(38, 102);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(21, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "ID:";
            // 
            // inLeftDirectionRadio
            // 
            this.inLeftDirectionRadio.AutoSize = true;
            this.inLeftDirectionRadio.Location = new System.Drawing.Point(21, 19);
            this.inLeftDirectionRadio.Name = "inLeftDirectionRadio";
            this.inLeftDirectionRadio.Size = new System.Drawing.Size(43, 17);
            this.inLeftDirectionRadio.TabIndex = 4;
            this.inLeftDirectionRadio.TabStop = true;
            this.inLeftDirectionRadio.Text = "Left";
            this.inLeftDirectionRadio.UseVisualStyleBackColor = true;
            // 
            // inRightDirectionRadio
            // 
            this.inRightDirectionRadio.AutoSize = true;
            this.inRightDirectionRadio.Location = new System.Drawing.Point(21, 42);
            this.inRightDirectionRadio.Name = "inRightDirectionRadio";
            this.inRightDirectionRadio.Size = new System.Drawing.Size(50, 17);
            this.inRightDirectionRadio.TabIndex = 5;
            this.inRightDirectionRadio.TabStop = true;
            this.inRightDirectionRadio.Text = "Right";
            this.inRightDirectionRadio.UseVisualStyleBackColor = true;
            // 
            // inTopDirectionRadio
            // 
            this.inTopDirectionRadio.AutoSize = true;
            this.inTopDirectionRadio.Location = new System.Drawing.Point(21, 65);
            this.inTopDirectionRadio.Name = "inTopDirectionRadio";
            this.inTopDirectionRadio.Size = new System.Drawing.Size(44, 17);
            this.inTopDirectionRadio.TabIndex = 6;
            this.inTopDirectionRadio.TabStop = true;
            this.inTopDirectionRadio.Text = "Top";
            this.inTopDirectionRadio.UseVisualStyleBackColor = true;
            // 
            // inBottomDirectionRadio
            // 
            this.inBottomDirectionRadio.AutoSize = true;
            this.inBottomDirectionRadio.Location = new System.Drawing.Point(21, 89);
            this.inBottomDirectionRadio.Name = "inBottomDirectionRadio";
            this.inBottomDirectionRadio.Size = new System.Drawing.Size(58, 17);
            this.inBottomDirectionRadio.TabIndex = 7;
            this.inBottomDirectionRadio.TabStop = true;
            this.inBottomDirectionRadio.Text = "Bottom";
            this.inBottomDirectionRadio.UseVisualStyleBackColor = true;
            // 
            // updateButton
            // 
            this.updateButton.Location = new System.Drawing.Point(151, 137);
            this.updateButton.Name = "updateButton";
            this.updateButton.Size = new System.Drawing.Size(90, 23);
            this.updateButton.TabIndex = 13;
            this.updateButton.Text = "Update Portal";
            this.updateButton.UseVisualStyleBackColor = true;
            this.updateButton.Click += new System.EventHandler(this.updateButton_Click);
            // 
            // entryGroupBox
            // 
            this.entryGroupBox.Controls.Add(this.inLeftDirectionRadio);
            this.entryGroupBox.Controls.Add(this.inRightDirectionRadio);
            this.entryGroupBox.Controls.Add(this.inTopDirectionRadio);
            this.entryGroupBox.Controls.Add(this.inBottomDirectionRadio);
            this.entryGroupBox.Location = new System.Drawing.Point(164, 12);
            this.entryGroupBox.Name = "entryGroupBox";
            this.entryGroupBox.Size = new System.Drawing.Size(109, 119);
            this.entryGroupBox.TabIndex = 16;
            this.entryGroupBox.TabStop = false;
            this.entryGroupBox.Text = "Entry Direction";
            // 
            // exitGroupBox
            // 
            this.exitGroupBox.Controls.Add(this.outBottomDirectionRadio);
            this.exitGroupBox.Controls.Add(this.outTopDirectionRadio);
            this.exitGroupBox.Controls.Add(this.outRightDirectionRadio);
            this.exitGroupBox.Controls.Add(this.outLeftDirectionRadio);
            this.exitGroupBox.Location = new System.Drawing.Point(279, 12);
            this.exitGroupBox.Name = "exitGroupBox";
            this.exitGroupBox.Size = new System.Drawing.Size(109, 119);
            this.exitGroupBox.TabIndex = 17;
            this.exitGroupBox.TabStop = false;
            this.exitGroupBox.Text = "Exit Direction";
            // 
            // outBottomDirectionRadio
            // 
            this.outBottomDirectionRadio.AutoSize = true;
            this.outBottomDirectionRadio.Location = new System.Drawing.Point(22, 89);
            this.outBottomDirectionRadio.Name = "outBottomDirectionRadio";
            this.outBottomDirectionRadio.Size = new System.Drawing.Size(58, 17);
            this.outBottomDirectionRadio.TabIndex = 11;
            this.outBottomDirectionRadio.TabStop = true;
            this.outBottomDirectionRadio.Text = "Bottom";
            this.outBottomDirectionRadio.UseVisualStyleBackColor = true;
            // 
            // outTopDirectionRadio
            // 
            this.outTopDirectionRadio.AutoSize = true;
            this.outTopDirectionRadio.Location = new System.Drawing.Point(22, 65);
            this.outTopDirectionRadio.Name = "outTopDirectionRadio";
            this.outTopDirectionRadio.Size = new System.Drawing.Size(44, 17);
            this.outTopDirectionRadio.TabIndex = 10;
            this.outTopDirectionRadio.TabStop = true;
            this.outTopDirectionRadio.Text = "Top";
            this.outTopDirectionRadio.UseVisualStyleBackColor = true;
            // 
            // outRightDirectionRadio
            // 
            this.outRightDirectionRadio.AutoSize = true;
            this.outRightDirectionRadio.Location = new System.Drawing.Point(22, 42);
            this.outRightDirectionRadio.Name = "outRightDirectionRadio";
            this.outRightDirectionRadio.Size = new System.Drawing.Size(50, 17);
            this.outRightDirectionRadio.TabIndex = 9;
            this.outRightDirectionRadio.TabStop = true;
            this.outRightDirectionRadio.Text = "Right";
            this.outRightDirectionRadio.UseVisualStyleBackColor = true;
            // 
            // outLeftDirectionRadio
            // 
            this.outLeftDirectionRadio.AutoSize = true;
            this.outLeftDirectionRadio.Location = new System.Drawing.Point(22, 19);
            this.outLeftDirectionRadio.Name = "outLeftDirectionRadio";
            this.outLeftDirectionRadio.Size = new System.Drawing.Size(43, 17);
            this.outLeftDirectionRadio.TabIndex = 8;
            this.outLeftDirectionRadio.TabStop = true;
            this.outLeftDirectionRadio.Text = "Left";
            this.outLeftDirectionRadio.UseVisualStyleBackColor = true;
            // 
            // ManagePortalsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 315);
            this.Controls.Add(this.exitGroupBox);
            this.Controls.Add(this.entryGroupBox);
            this.Controls.Add(this.updateButton);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.idText);
            this.Controls.Add(this.deletePortalButton);
            this.Controls.Add(this.toMapText);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.addPortalButton);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.portalsList);
            this.Controls.Add(this.mapIDText);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "ManagePortalsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Manage Portals";
            this.Load += new System.EventHandler(this.ManagePortalsForm_Load);
            this.entryGroupBox.ResumeLayout(false);
            this.entryGroupBox.PerformLayout();
            this.exitGroupBox.ResumeLayout(false);
            this.exitGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Returns null when a form is already open, so callers must check the result before
        /// showing it; after that form closes, the next call creates a fresh one.
        /// </summary>
        public static ManagePortalsForm CreateInstance(MainForm mainForm)
        {
            if (formInstance == null)
            {
                formInstance = new ManagePortalsForm(mainForm);
                return formInstance;
            }
            else
            {
                return null;
            }
        }
        
        private ManagePortalsForm(MainForm MainForm)
        {
            InitializeComponent();

            // Any selection change refills the editor controls from the chosen portal.
            portalsList.SelectedIndexChanged += new EventHandler(portalsList_SelectedIndexChanged);

            FormClosed += new FormClosedEventHandler(ManagePortalsForm_FormClosed);
            mainForm = MainForm;
            // Starts both groups on Left, matching the fallback direction used when adding or
            // updating.
            inLeftDirectionRadio.Checked = true;
            outLeftDirectionRadio.Checked = true;

            // UpdateList reads mainForm.PortalInfoList, so mainForm must be assigned before this
            // call.
            UpdateList();
        }

        private void ManagePortalsForm_FormClosed(Object sender, FormClosedEventArgs e)
        {
            formInstance = null;
        }

        private void portalsList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, and then the controls keep their
            // current values.
            if (portalsList.SelectedIndex != -1)
            {
                // The selected index is used directly on PortalInfoList, which relies on
                // UpdateList having added the items in the same order.
                toMapText.Text = mainForm.PortalInfoList[portalsList.SelectedIndex].toRoom;
                idText.Text = mainForm.PortalInfoList[portalsList.SelectedIndex].id;

                // Each direction set is its own group box, so checking one radio button unchecks
                // only the others in that group and the entry choice never disturbs the exit
                // choice.
                switch (mainForm.PortalInfoList[portalsList.SelectedIndex].inDirection)
                {
                    case PortalDirection.Left:
                        inLeftDirectionRadio.Checked = true;
                        break;
                    case PortalDirection.Right:
                        inRightDirectionRadio.Checked = true;
                        break;
                    case PortalDirection.Top:
                        inTopDirectionRadio.Checked = true;
                        break;
                    case PortalDirection.Bottom:
                        inBottomDirectionRadio.Checked = true;
                        break;
                }

                switch (mainForm.PortalInfoList[portalsList.SelectedIndex].outDirection)
                {
                    case PortalDirection.Left:
                        outLeftDirectionRadio.Checked = true;
                        break;
                    case PortalDirection.Right:
                        outRightDirectionRadio.Checked = true;
                        break;
                    case PortalDirection.Top:
                        outTopDirectionRadio.Checked = true;
                        break;
                    case PortalDirection.Bottom:
                        outBottomDirectionRadio.Checked = true;
                        break;
                }
            }
        }

        private void ManagePortalsForm_Load(object sender, EventArgs e)
        {
            // The map ID is shown for reference only, since the text box is disabled in
            // InitializeComponent.
            mapIDText.Text = mainForm.MapID;
        }

        private void addPortalButton_Click(object sender, EventArgs e)
        {
            // Left is kept if no radio button in a group is checked; otherwise the checked one
            // sets the direction.
            PortalDirection inPortalDir = PortalDirection.Left;
            PortalDirection outPortalDir = PortalDirection.Left;

            if (inLeftDirectionRadio.Checked) inPortalDir = PortalDirection.Left;
            if (inRightDirectionRadio.Checked) inPortalDir = PortalDirection.Right;
            if (inTopDirectionRadio.Checked) inPortalDir = PortalDirection.Top;
            if (inBottomDirectionRadio.Checked) inPortalDir = PortalDirection.Bottom;

            if (outLeftDirectionRadio.Checked) outPortalDir = PortalDirection.Left;
            if (outRightDirectionRadio.Checked) outPortalDir = PortalDirection.Right;
            if (outTopDirectionRadio.Checked) outPortalDir = PortalDirection.Top;
            if (outBottomDirectionRadio.Checked) outPortalDir = PortalDirection.Bottom;

            // A new portal takes the current map as its source and starts with an empty bounding
            // box.
            PortalInfo pi = new PortalInfo(mainForm.MapID, toMapText.Text, 
                Microsoft.Xna.Framework.Rectangle.Empty, idText.Text, inPortalDir, outPortalDir);
            // The portal is appended, so it shows as the last list item; an id that is already in
            // use is not checked for.
            mainForm.PortalInfoList.Add(pi);
            UpdateList();
        }

        private void updateButton_Click(object sender, EventArgs e)
        {
            // Without a selection there is no entry to replace.
            if (portalsList.SelectedIndex < 0)
                return;

            PortalDirection inPortalDir = PortalDirection.Left;
            PortalDirection outPortalDir = PortalDirection.Left;

            if (inLeftDirectionRadio.Checked) inPortalDir = PortalDirection.Left;
            if (inRightDirectionRadio.Checked) inPortalDir = PortalDirection.Right;
            if (inTopDirectionRadio.Checked) inPortalDir = PortalDirection.Top;
            if (inBottomDirectionRadio.Checked) inPortalDir = PortalDirection.Bottom;

            if (outLeftDirectionRadio.Checked) outPortalDir = PortalDirection.Left;
            if (outRightDirectionRadio.Checked) outPortalDir = PortalDirection.Right;
            if (outTopDirectionRadio.Checked) outPortalDir = PortalDirection.Top;
            if (outBottomDirectionRadio.Checked) outPortalDir = PortalDirection.Bottom;

            // The replacement keeps the old entry's bounding box but takes its source from the
            // current map ID and everything else from the controls.
            PortalInfo pi = new PortalInfo(mainForm.MapID, toMapText.Text,
                mainForm.PortalInfoList[portalsList.SelectedIndex].boundingBox, idText.Text, inPortalDir, outPortalDir);
            
            // The entry is replaced at the same index, so order is kept, but rebuilding the list
            // afterwards clears the selection.
            mainForm.PortalInfoList[portalsList.SelectedIndex] = pi;
            UpdateList();
        }

        private void deletePortalButton_Click(object sender, EventArgs e)
        {
            if (portalsList.SelectedIndex > -1)
            {
                // Later entries shift down by one, and the rebuild realigns list box indices with
                // them.
                mainForm.PortalInfoList.RemoveAt(portalsList.SelectedIndex);
                UpdateList();
            }
        }
        private void portalWidthText_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = (!char.IsDigit(e.KeyChar) && e.KeyChar != (char)Keys.Back);
        }

        private void portalHeightText_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = (!char.IsDigit(e.KeyChar) && e.KeyChar != (char)Keys.Back);
        }

        /// <summary>
        /// Each line reads like "A-&gt;B - 1 - IN: Left - OUT: Top" for fromRoom A, toRoom B, id 1,
        /// with enum values shown by name. MapSelections.UpdatePortals is then called after every
        /// add, update or delete.
        /// </summary>
        private void UpdateList()
        {
            portalsList.Items.Clear();
            foreach (PortalInfo pi in mainForm.PortalInfoList)
                portalsList.Items.Add(pi.fromRoom + "->" + pi.toRoom + " - " + pi.id +
                    " - IN: " + pi.inDirection + " - OUT: " + pi.outDirection);
            MapSelections.UpdatePortals();
        }
    }
}
