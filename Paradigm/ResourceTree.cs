using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Intermediate;
using ParadigmCommon;

namespace Paradigm
{
    /// <summary>
    /// The folder tree of the resource forms (particles, entities, animated tiles): a folder beside
    /// the program, its sub-folders are the groups and each XML file in them an item.
    /// </summary>
    public static class ResourceTree
    {
        #region Public Methods
        /// <summary>
        /// Sets up the tree view from the folder.
        /// </summary>
        /// <param name="tree">The tree view.</param>
        /// <param name="folder">The folder beside the program, also the root node's text.</param>
        public static void Initialize(TreeView tree, string folder)
        {
            // The images are added once per tree. Index 0 is the folder image and index 1 the item
            // image, and Delete treats ImageIndex 0 as a folder.
            if (tree.ImageList == null)
            {
                tree.ImageList = new ImageList();
                tree.ImageList.Images.Add(System.Drawing.Image.FromFile(FileHelper.GetAssemblyDirectory() + "/Content/folder.png"));
                tree.ImageList.Images.Add(System.Drawing.Image.FromFile(FileHelper.GetAssemblyDirectory() + "/Content/entity.png"));
            }
            // Every change is shown by rebuilding the whole tree, so the current selection is
            // lost.
            tree.Nodes.Clear();

            TreeNode parentNode = new TreeNode(folder);
            parentNode.Name = "mainParentNode";
            parentNode.ImageIndex = 0;
            // These tags decide the menus and deletion: "main" for the root, "Group" for folders
            // and "Item" for files.
            parentNode.Tag = "main";
            tree.Nodes.Add(parentNode);
            // The root's text is the folder name, so a node's FullPath joined to the program
            // directory is its path on disk.
            PopulateTree(FileHelper.GetAssemblyDirectory() + "/" + folder, parentNode);
            parentNode.ExpandAll();
        }

        /// <summary>
        /// Shows the context menu of the node under the mouse on a right click.
        /// </summary>
        public static void ShowContextMenu(TreeView tree, MouseEventArgs e, ContextMenuStrip masterMenu, ContextMenuStrip groupMenu, ContextMenuStrip itemMenu)
        {
            if (e.Button == MouseButtons.Right)
            {
                System.Drawing.Point pt = new System.Drawing.Point(e.X, e.Y);
                TreeNode tn = tree.GetNodeAt(pt);
                tree.SelectedNode = tn;

                if (tn != null)
                {
                    // Convert.ToString gives an empty string for a null Tag, which falls through
                    // to the item menu.
                    switch (Convert.ToString(tn.Tag))
                    {
                        case "main":
                            masterMenu.Show(tree, pt);
                            break;
                        case "Group":
                            groupMenu.Show(tree, pt);
                            break;
                        default:
                            itemMenu.Show(tree, pt);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Adds a group under the selected node.
        /// </summary>
        public static void AddGroup(TreeView tree)
        {
            NewGroup group = new NewGroup();

            group.TopMost = true;
            group.ShowDialog();
            if (group.DialogResult == DialogResult.OK)
            {
                try
                {
                    // A null SelectedNode throws inside the try and is reported in a message box.
                    Directory.CreateDirectory(FileHelper.GetAssemblyDirectory() + "/" + tree.SelectedNode.FullPath + "/" + group.GroupName);
                    // Nodes[0] is the root, whose text is the folder that was passed to
                    // Initialize.
                    Initialize(tree, tree.Nodes[0].Text);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Deletes the selected item or group.
        /// </summary>
        public static void Delete(TreeView tree)
        {
            if (tree.SelectedNode == null)
            {
                MessageBox.Show("You must select a node from the list to delete!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if ((tree.SelectedNode.Tag as string) == "main")
            {
                MessageBox.Show("You cannot delete the root node.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // Confirmation is asked only when the node has children.
                if (tree.SelectedNode.Nodes.Count > 0)
                {
                    DialogResult dr = MessageBox.Show("The selected node is a parent node.  If it is removed, all child nodes will be removed as well.  Continue?",
                        "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);

                    if (dr == DialogResult.Cancel) return;
                }
                string fname = FileHelper.GetAssemblyDirectory() + "/" + tree.SelectedNode.FullPath;
                // ImageIndex 0 marks a folder, which is deleted with everything in it. Item nodes
                // omit ".xml" from their text, so it is added back here.
                if (tree.SelectedNode.ImageIndex == 0)
                    Directory.Delete(fname, true);
                else
                    File.Delete(fname + ".xml");
                Initialize(tree, tree.Nodes[0].Text);
            }
        }

        /// <summary>
        /// Asks before an item's file is overwritten.
        /// </summary>
        /// <returns>False if the file exists and the user keeps it.</returns>
        public static bool ConfirmOverwrite(string file, string name)
        {
            // When the file does not exist, the short-circuit returns true without showing a
            // dialog.
            return !File.Exists(file) || MessageBox.Show("An item already exists in this group with the name " + name + ".  Would you like to overwrite it?",
                "Confirm overwrite", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// Takes the desc and serializes it.
        /// </summary>
        /// <param name="desc">The item to serialize.</param>
        /// <param name="file">The item's file.</param>
        public static void Serialize<T>(T desc, string file)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;

            XmlWriter writer = XmlWriter.Create(file, settings);
            try
            {
                IntermediateSerializer.Serialize<T>(writer, desc, null);
            }
            finally
            {
                // Closing in finally releases the file even when serialization throws. The
                // exception then propagates and skips the cache update below.
                writer.Close();
            }

            MainForm.ContentManager.UpdateCache<T>(file, desc);
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Iterates through the content directory and builds the tree structure.
        /// </summary>
        private static void PopulateTree(string dir, TreeNode node)
        {
            DirectoryInfo directory = new DirectoryInfo(dir);

            // Sub-folders are added before files, so groups are listed above items at every level.
            // The recursion covers every depth.
            foreach (DirectoryInfo subdir in directory.GetDirectories())
            {
                TreeNode childNode = new TreeNode(subdir.Name);
                childNode.ImageIndex = 0;
                childNode.SelectedImageIndex = 0;
                childNode.Tag = "Group";
                PopulateTree(subdir.FullName, childNode);
                node.Nodes.Add(childNode);
            }
            foreach (FileInfo file in directory.GetFiles())
            {
                // Only files ending in .xml, in any letter case, become items. Other files are not
                // shown.
                if (Path.GetExtension(file.Name).ToLower() == ".xml")
                {
                    TreeNode childNode = new TreeNode(Path.GetFileNameWithoutExtension(file.Name));
                    childNode.ImageIndex = 1;
                    childNode.SelectedImageIndex = 1;
                    childNode.Tag = "Item";
                    node.Nodes.Add(childNode);
                }
            }
        }
        #endregion
    }
}
