/*
 * Keeps a list box in step with a list of map entries supplied by a subclass, which also turns the
 * form's fields into entries and back. Every change to the list is followed by UpdateList, which
 * refills the box from UpdateSelections. The handlers use the selected row's index as the index
 * into Entries, so UpdateSelections must list the entries in the same order. Subclasses provide
 * Entries, NewEntry, ShowEntry and UpdateSelections.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Paradigm
{
    /// <summary>
    /// Adds, updates and deletes the entries of one of the map's lists (terrain types, events, shader regions)
    /// as ManagePortalsForm does for portals; MapSelections lists them.
    /// </summary>
    public abstract class ManageMapInfoForm<T> : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label1;
        protected System.Windows.Forms.TextBox nameText;
        private System.Windows.Forms.Label label2;
        protected System.Windows.Forms.TextBox idText;
        private System.Windows.Forms.Button addButton;
        private System.Windows.Forms.Button updateButton;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ListBox infoList;
        private System.Windows.Forms.Button deleteButton;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Set by the constructor before the first UpdateList, so the abstract members can rely on
        /// it.
        /// </summary>
        protected MainForm mainForm;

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
            this.nameText = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.idText = new System.Windows.Forms.TextBox();
            this.addButton = new System.Windows.Forms.Button();
            this.updateButton = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.infoList = new System.Windows.Forms.ListBox();
            this.deleteButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 13);
            this.label1.TabIndex = 0;
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // nameText
            // 
            this.nameText.Location = new System.Drawing.Point(80, 12);
            this.nameText.Name = "nameText";
            this.nameText.Size = new System.Drawing.Size(208, 20);
            this.nameText.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "ID:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // idText
            // 
            this.idText.Location = new System.Drawing.Point(80, 38);
            this.idText.Name = "idText";
            this.idText.Size = new System.Drawing.Size(100, 20);
            this.idText.TabIndex = 3;
            // 
            // addButton
            // 
            this.addButton.Location = new System.Drawing.Point(80, 66);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(90, 23);
            this.addButton.TabIndex = 5;
            this.addButton.Text = "Add New";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // updateButton
            // 
            this.updateButton.Location = new System.Drawing.Point(176, 66);
            this.updateButton.Name = "updateButton";
            this.updateButton.Size = new System.Drawing.Size(90, 23);
            this.updateButton.TabIndex = 6;
            this.updateButton.Text = "Update";
            this.updateButton.UseVisualStyleBackColor = true;
            this.updateButton.Click += new System.EventHandler(this.updateButton_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 98);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(42, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Entries:";
            // 
            // infoList
            // 
            this.infoList.FormattingEnabled = true;
            this.infoList.Location = new System.Drawing.Point(12, 114);
            this.infoList.Name = "infoList";
            this.infoList.ScrollAlwaysVisible = true;
            this.infoList.Size = new System.Drawing.Size(276, 95);
            this.infoList.TabIndex = 8;
            this.infoList.SelectedIndexChanged += new System.EventHandler(this.infoList_SelectedIndexChanged);
            // 
            // deleteButton
            // 
            this.deleteButton.Location = new System.Drawing.Point(12, 215);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(90, 23);
            this.deleteButton.TabIndex = 9;
            this.deleteButton.Text = "Delete";
            this.deleteButton.UseVisualStyleBackColor = true;
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // ManageMapInfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 250);
            this.Controls.Add(this.deleteButton);
            this.Controls.Add(this.infoList);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.updateButton);
            this.Controls.Add(this.addButton);
            this.Controls.Add(this.idText);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.nameText);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "ManageMapInfoForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        protected ManageMapInfoForm(MainForm MainForm, string title, string nameLabel)
        {
            InitializeComponent();

            // This is set before UpdateList because UpdateSelections is called from here, before
            // the subclass constructor's own body runs.
            mainForm = MainForm;
            Text = title;
            label1.Text = nameLabel;

            UpdateList();
        }

        #region Entries

        /// <summary>
        /// The map's list that this form edits.
        /// </summary>
        protected abstract List<T> Entries { get; }

        /// <summary>
        /// An entry made from the form's fields, keeping the region of the entry it replaces
        /// (default(T) for a new one).
        /// </summary>
        protected abstract T NewEntry(T oldEntry);

        /// <summary>
        /// Shows an entry in the form's fields.
        /// </summary>
        protected abstract void ShowEntry(T entry);

        /// <summary>
        /// Refreshes MapSelections and returns its list of these entries.
        /// </summary>
        protected abstract List<string> UpdateSelections();

        #endregion

        private void infoList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // -1 means no row is selected, as after UpdateList clears the box; without the check
            // Entries would be indexed with -1.
            if (infoList.SelectedIndex != -1)
                ShowEntry(Entries[infoList.SelectedIndex]);
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            // The new entry goes to the end of the list, and the refill drops the selection.
            Entries.Add(NewEntry(default(T)));
            UpdateList();
        }

        private void updateButton_Click(object sender, EventArgs e)
        {
            if (infoList.SelectedIndex < 0)
                return;

            // The index is read before UpdateList clears the box, and NewEntry gets the entry it
            // replaces.
            Entries[infoList.SelectedIndex] = NewEntry(Entries[infoList.SelectedIndex]);
            UpdateList();
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            if (infoList.SelectedIndex > -1)
            {
                // Any later entries shift down by one, so the refill keeps rows and indexes
                // matching.
                Entries.RemoveAt(infoList.SelectedIndex);
                UpdateList();
            }
        }

        private void UpdateList()
        {
            infoList.Items.Clear();
            // ToArray gives AddRange the strings in the same order as the entries.
            infoList.Items.AddRange(UpdateSelections().ToArray());
        }
    }
}
