/*
 * Edits item files kept as .xml files under one folder of the program directory, shown as a tree
 * of groups built by ResourceTree. Selecting an item node loads its file into the fields through
 * LoadItem. The context menus add or update an item, add a group or delete a node. Save works out
 * the item's file from the group node and the name field. It brings the texture into the program
 * folder and computes its checksum. Then it calls SaveItem and rebuilds the tree. Subclasses
 * override LoadItem and SaveItem; the base versions do nothing.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using Microsoft.Xna.Framework.Graphics;
using ParadigmCommon;

namespace Paradigm
{
    /// <summary>
    /// What ManageEntitiesForm and ManageAnimatedTilesForm share: the tree of their folder and the fields of
    /// the picked item, saved from the context menus as a new item of a group or over the picked one.
    /// </summary>
    public class ManageResourceForm : Form
    {
        #region Fields
        protected MainForm mainForm;
        /// <summary>
        /// The folder under the program directory whose tree is shown; PickItem also strips it from
        /// node paths.
        /// </summary>
        private string folder;
        #endregion

        #region Constructors/Destructors
        /// <summary>
        /// For example, itemName "Entity" gives menu items "Add Entity" and "Update Entity".
        /// </summary>
        protected ManageResourceForm(MainForm mainForm, string folder, string itemName)
        {
            InitializeComponent();
            this.mainForm = mainForm;
            this.folder = folder;
            this.Text = "Manage " + folder;
            this.label1.Text = "Select The " + itemName + " to Place";
            this.masterCmAddItemToolStripMenuItem.Text = "Add " + itemName;
            this.groupCmAddItemToolStripMenuItem.Text = "Add " + itemName;
            this.itemCmUpdateToolStripMenuItem.Text = "Update " + itemName;
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Shows the item's file in the fields and picks it for the brushes.
        /// </summary>
        /// <param name="file">The item's file.</param>
        /// <param name="resourcePath">"group/name", relative to the folder, as the map keeps it.</param>
        protected virtual void LoadItem(string file, string resourcePath)
        {
        }

        /// <summary>
        /// Writes the fields to the item's file; after an edit, updates what the map holds of it.
        /// </summary>
        /// <param name="texture">The texture's path from the program folder, starting with "/", or "".</param>
        /// <param name="checksum">The texture's checksum, so that a changed texture is seen.</param>
        protected virtual void SaveItem(string file, string texture, string checksum, bool edit)
        {
        }

        /// <summary>
        /// Shows the fields every item has.
        /// </summary>
        protected void ShowFields(string name, string texture, int frames, float frameTime)
        {
            nameText.Text = name;
            textureText.Text = texture;
            // Setting Value outside Minimum to Maximum throws. Frames must lie from 1 to 100 (the
            // default Maximum), and frame time from 0.01 to 100.
            framesUpDown.Value = frames;
            frameTimeUpDown.Value = (decimal)frameTime;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Picks an item from its node's path.
        /// </summary>
        private void PickItem(string fullPath)
        {
            // Assumes fullPath starts with folder and "/". With folder "Entities" and path
            // "Entities/Trees/Oak", the file is "<program dir>/Entities/Trees/Oak.xml" and 9
            // characters are removed, giving "Trees/Oak".
            LoadItem(FileHelper.GetAssemblyDirectory() + "/" + fullPath + ".xml", fullPath.Remove(0, folder.Length + 1));
        }

        /// <summary>
        /// Writes the fields as an item of the group: a new one, or over the picked one.
        /// </summary>
        private void Save(TreeNode groupNode, bool edit)
        {
            string assemblyFolder = FileHelper.GetAssemblyDirectory();
            // With group "Entities/Trees" and name "Oak", this is "Entities/Trees/Oak". An updated
            // item is written under whatever name the field now holds.
            string fullPath = groupNode.FullPath + "/" + nameText.Text;
            string file = assemblyFolder + "/" + fullPath + ".xml";
            try
            {
                // Only an add asks first; an update writes over the file without asking.
                if (!edit && !ResourceTree.ConfirmOverwrite(file, nameText.Text))
                    return;

                string texture = textureText.Text;
                // An empty texture field saves no texture and an empty checksum.
                string checksum = "";
                if (texture != "")
                {
                    // A PNG from outside the program folder is copied beside the item.
                    if (!File.Exists(assemblyFolder + texture))
                    {
                        // For example, "C:/art/oak.png" under group "Entities/Trees" becomes
                        // "/Entities/Trees/oak.png". A file of that name already there is
                        // replaced.
                        string copy = "/" + groupNode.FullPath + "/" + Path.GetFileName(texture);
                        File.Copy(texture, assemblyFolder + copy, true);
                        texture = copy;
                    }
                    // The texture may have changed: its checksum tells the map, and the cache must not keep the old one.
                    string error;
                    MainForm.ContentManager.UpdateCache<Texture2D>(assemblyFolder + texture,
                        MainForm.ContentManager.LoadContent<Texture2D>(assemblyFolder + texture, null, null, out error, true, false));
                    // The hash is 16 bytes, written as 32 uppercase hex digits once the dashes
                    // from BitConverter are removed.
                    using (MD5 md5 = MD5.Create())
                        checksum = BitConverter.ToString(md5.ComputeHash(File.ReadAllBytes(assemblyFolder + texture))).Replace("-", "");
                }

                SaveItem(file, texture, checksum, edit);
                // The tree is rebuilt so a new item appears. For an edit, the saved file is then
                // loaded back into the fields.
                ResourceTree.Initialize(resourceTree, folder);
                if (edit)
                    PickItem(fullPath);
            }
            catch (Exception ex)
            {
                // A failure in copying, loading, hashing or SaveItem only shows its message; steps
                // already done, such as a copied PNG, stay done.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Init
        /// </summary>
        private void ManageResourceForm_Load(object sender, EventArgs e)
        {
            ResourceTree.Initialize(resourceTree, folder);
        }

        /// <summary>
        /// Event handler
        /// </summary>
        private void resourceTree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Only nodes with image index 1 count as items, so group and root nodes load nothing.
            if (e.Node.ImageIndex == 1)
                PickItem(e.Node.FullPath);
        }

        /// <summary>
        /// Event handler to show context menus
        /// </summary>
        private void resourceTree_MouseUp(object sender, MouseEventArgs e)
        {
            // ResourceTree picks which of the three menus fits the node under the mouse.
            ResourceTree.ShowContextMenu(resourceTree, e, masterNodeCMenu, groupNodeCMenu, itemNodeCMenu);
        }

        /// <summary>
        /// Picks the texture, kept as its path from the program folder when it is inside it.
        /// </summary>
        private void browseButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = "PNG Image (*.png)|*.png";
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                string assemblyFolder = FileHelper.GetAssemblyDirectory();
                // With program folder "C:/Game", the file "C:/Game/Art/a.png" is kept as
                // "/Art/a.png". Any other path stays whole, and Save copies that file beside the
                // item.
                textureText.Text = fileDialog.FileName.StartsWith(assemblyFolder + "/") ? fileDialog.FileName.Substring(assemblyFolder.Length) : fileDialog.FileName;
            }
            fileDialog.Dispose();
        }

        /// <summary>
        /// Handle context menu clicks.
        /// </summary>
        private void addItemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu was opened on a root or group node, so the new item goes into that node.
            Save(resourceTree.SelectedNode, false);
        }
        /// <summary>
        /// Handle context menu clicks.
        /// </summary>
        private void updateItemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu was opened on an item node, so its parent is the group it is saved in.
            Save(resourceTree.SelectedNode.Parent, true);
        }
        /// <summary>
        /// Handle context menu clicks.
        /// </summary>
        private void addGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ResourceTree.AddGroup(resourceTree);
        }
        /// <summary>
        /// Handle context menu clicks.
        /// </summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ResourceTree.Delete(resourceTree);
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Both Delete items share one handler, and both Add item entries share another. Each acts
        /// on the node selected when its menu opened.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.resourceTree = new System.Windows.Forms.TreeView();
            this.label2 = new System.Windows.Forms.Label();
            this.nameText = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textureText = new System.Windows.Forms.TextBox();
            this.browseButton = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.framesUpDown = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.frameTimeUpDown = new System.Windows.Forms.NumericUpDown();
            this.itemNodeCMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.itemCmUpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.itemCmDeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupNodeCMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.groupCmAddItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupCmAddGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupCmDeleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.masterNodeCMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.masterCmAddItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.masterCmAddGroupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.framesUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.frameTimeUpDown)).BeginInit();
            this.itemNodeCMenu.SuspendLayout();
            this.groupNodeCMenu.SuspendLayout();
            this.masterNodeCMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(150, 13);
            this.label1.TabIndex = 0;
            // 
            // resourceTree
            // 
            this.resourceTree.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.resourceTree.Location = new System.Drawing.Point(12, 25);
            this.resourceTree.Name = "resourceTree";
            this.resourceTree.PathSeparator = "/";
            this.resourceTree.Size = new System.Drawing.Size(220, 213);
            this.resourceTree.TabIndex = 1;
            this.resourceTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.resourceTree_AfterSelect);
            this.resourceTree.MouseUp += new System.Windows.Forms.MouseEventHandler(this.resourceTree_MouseUp);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(245, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Name:";
            // 
            // nameText
            // 
            this.nameText.Location = new System.Drawing.Point(315, 25);
            this.nameText.Name = "nameText";
            this.nameText.Size = new System.Drawing.Size(143, 20);
            this.nameText.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(245, 54);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(46, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Texture:";
            // 
            // textureText
            // 
            this.textureText.Location = new System.Drawing.Point(315, 51);
            this.textureText.Name = "textureText";
            this.textureText.Size = new System.Drawing.Size(110, 20);
            this.textureText.TabIndex = 5;
            // 
            // browseButton
            // 
            this.browseButton.Location = new System.Drawing.Point(428, 50);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(30, 22);
            this.browseButton.TabIndex = 6;
            this.browseButton.Text = "...";
            this.browseButton.UseVisualStyleBackColor = true;
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(245, 80);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(44, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Frames:";
            // 
            // framesUpDown
            // 
            this.framesUpDown.Location = new System.Drawing.Point(315, 77);
            this.framesUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.framesUpDown.Name = "framesUpDown";
            this.framesUpDown.Size = new System.Drawing.Size(143, 20);
            this.framesUpDown.TabIndex = 8;
            this.framesUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(245, 106);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(62, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "Frame Time:";
            // 
            // frameTimeUpDown
            // 
            this.frameTimeUpDown.DecimalPlaces = 2;
            this.frameTimeUpDown.Increment = new decimal(new int[] { 5, 0, 0, 131072 });
            this.frameTimeUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
            this.frameTimeUpDown.Location = new System.Drawing.Point(315, 103);
            this.frameTimeUpDown.Name = "frameTimeUpDown";
            this.frameTimeUpDown.Size = new System.Drawing.Size(143, 20);
            this.frameTimeUpDown.TabIndex = 10;
            this.frameTimeUpDown.Value = new decimal(new int[] { 1, 0, 0, 65536 });
            // 
            // itemNodeCMenu
            // 
            this.itemNodeCMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.itemCmUpdateToolStripMenuItem,
            this.itemCmDeleteToolStripMenuItem});
            this.itemNodeCMenu.Name = "itemNodeCMenu";
            this.itemNodeCMenu.Size = new System.Drawing.Size(160, 48);
            // 
            // itemCmUpdateToolStripMenuItem
            // 
            this.itemCmUpdateToolStripMenuItem.Name = "itemCmUpdateToolStripMenuItem";
            this.itemCmUpdateToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
            this.itemCmUpdateToolStripMenuItem.Click += new System.EventHandler(this.updateItemToolStripMenuItem_Click);
            // 
            // itemCmDeleteToolStripMenuItem
            // 
            this.itemCmDeleteToolStripMenuItem.Name = "itemCmDeleteToolStripMenuItem";
            this.itemCmDeleteToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
            this.itemCmDeleteToolStripMenuItem.Text = "Delete";
            this.itemCmDeleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // groupNodeCMenu
            // 
            this.groupNodeCMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.groupCmAddItemToolStripMenuItem,
            this.groupCmAddGroupToolStripMenuItem,
            this.groupCmDeleteToolStripMenuItem});
            this.groupNodeCMenu.Name = "groupNodeCMenu";
            this.groupNodeCMenu.Size = new System.Drawing.Size(160, 70);
            // 
            // groupCmAddItemToolStripMenuItem
            // 
            this.groupCmAddItemToolStripMenuItem.Name = "groupCmAddItemToolStripMenuItem";
            this.groupCmAddItemToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
            this.groupCmAddItemToolStripMenuItem.Click += new System.EventHandler(this.addItemToolStripMenuItem_Click);
            // 
            // groupCmAddGroupToolStripMenuItem
            // 
            this.groupCmAddGroupToolStripMenuItem.Name = "groupCmAddGroupToolStripMenuItem";
            this.groupCmAddGroupToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
            this.groupCmAddGroupToolStripMenuItem.Text = "Add Group";
            this.groupCmAddGroupToolStripMenuItem.Click += new System.EventHandler(this.addGroupToolStripMenuItem_Click);
            // 
            // groupCmDeleteToolStripMenuItem
            // 
            this.groupCmDeleteToolStripMenuItem.Name = "groupCmDeleteToolStripMenuItem";
            this.groupCmDeleteToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
            this.groupCmDeleteToolStripMenuItem.Text = "Delete";
            this.groupCmDeleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // masterNodeCMenu
            // 
            this.masterNodeCMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.masterCmAddItemToolStripMenuItem,
            this.masterCmAddGroupToolStripMenuItem});
            this.masterNodeCMenu.Name = "masterNodeCMenu";
            this.masterNodeCMenu.Size = new System.Drawing.Size(160, 48);
            // 
            // masterCmAddItemToolStripMenuItem
            // 
            this.masterCmAddItemToolStripMenuItem.Name = "masterCmAddItemToolStripMenuItem";
            this.masterCmAddItemToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
            this.masterCmAddItemToolStripMenuItem.Click += new System.EventHandler(this.addItemToolStripMenuItem_Click);
            // 
            // masterCmAddGroupToolStripMenuItem
            // 
            this.masterCmAddGroupToolStripMenuItem.Name = "masterCmAddGroupToolStripMenuItem";
            this.masterCmAddGroupToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
            this.masterCmAddGroupToolStripMenuItem.Text = "Add Group";
            this.masterCmAddGroupToolStripMenuItem.Click += new System.EventHandler(this.addGroupToolStripMenuItem_Click);
            // 
            // ManageResourceForm
            // 
            this.ClientSize = new System.Drawing.Size(470, 250);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.resourceTree);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.nameText);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textureText);
            this.Controls.Add(this.browseButton);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.framesUpDown);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.frameTimeUpDown);
            this.Name = "ManageResourceForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.ManageResourceForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.framesUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.frameTimeUpDown)).EndInit();
            this.itemNodeCMenu.ResumeLayout(false);
            this.groupNodeCMenu.ResumeLayout(false);
            this.masterNodeCMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TreeView resourceTree;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Protected so subclasses can read the fields in SaveItem; the texture field is private
        /// and reaches them as SaveItem's argument.
        /// </summary>
        protected System.Windows.Forms.TextBox nameText;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textureText;
        private System.Windows.Forms.Button browseButton;
        private System.Windows.Forms.Label label4;
        protected System.Windows.Forms.NumericUpDown framesUpDown;
        private System.Windows.Forms.Label label5;
        protected System.Windows.Forms.NumericUpDown frameTimeUpDown;
        private System.Windows.Forms.ContextMenuStrip itemNodeCMenu;
        private System.Windows.Forms.ToolStripMenuItem itemCmUpdateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem itemCmDeleteToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip groupNodeCMenu;
        private System.Windows.Forms.ToolStripMenuItem groupCmAddItemToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem groupCmAddGroupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem groupCmDeleteToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip masterNodeCMenu;
        private System.Windows.Forms.ToolStripMenuItem masterCmAddItemToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem masterCmAddGroupToolStripMenuItem;
    }
}
