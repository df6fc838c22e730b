using Microsoft.Xna.Framework.Graphics;
using ParadigmCommon;
using ParadigmEngine.TileEngine;

namespace Paradigm
{
    /// <summary>
    /// Editor form for animated tile resources. At most one is open at a time, and it is only
    /// created through CreateInstance.
    /// </summary>
    public class ManageAnimatedTilesForm : ManageResourceForm
    {
        #region Fields
        private static ManageAnimatedTilesForm formInstance = null;
        #endregion

        #region Constructors/Destructors
        /// <summary>
        /// Private constructor b/c this is a singleton
        /// </summary>
        private ManageAnimatedTilesForm(MainForm mainForm) : base(mainForm, "Animated Tiles", "Animated Tile")
        {
            InitializeComponent();
            // Clearing the instance on close lets CreateInstance build a new form later. Without
            // this, the form could never be opened again.
            this.FormClosed += delegate { formInstance = null; };
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Shows the animated tile and makes it the one the Animated Tile brushes place.
        /// </summary>
        protected override void LoadItem(string file, string resourcePath)
        {
            string error;
            // The description file is loaded from the path as given, but its Texture is later
            // joined onto the program folder by LoadTexture.
            AnimatedTileDesc tileDesc = MainForm.ContentManager.LoadContent<AnimatedTileDesc>(file, null, null, out error, false, true);
            ShowFields(tileDesc.Name, tileDesc.Texture, tileDesc.Frames, tileDesc.FrameTime);

            AnimatedTile tile = new AnimatedTile();
            tile.ResourcePath = resourcePath;
            tile.Initialize(LoadTexture(tileDesc.Texture), tileDesc);
            // Loading an item also changes the selected brush tile, not just the fields shown.
            mainForm.SelectedAnimatedTile = tile;
        }

        /// <summary>
        /// Writes the animated tile.
        /// </summary>
        protected override void SaveItem(string file, string texture, string checksum, bool edit)
        {
            AnimatedTileDesc tileDesc = new AnimatedTileDesc();
            tileDesc.Name = nameText.Text;
            tileDesc.Texture = texture;
            tileDesc.TextureChecksum = checksum;
            tileDesc.Frames = (int)framesUpDown.Value;
            tileDesc.FrameTime = (float)frameTimeUpDown.Value;

            ResourceTree.Serialize(tileDesc, file);
            // Only an edit pushes the new description and texture into animated tiles already
            // placed on the map.
            if (edit)
                mainForm.Map.UpdateAnimatedTiles(tileDesc, LoadTexture(texture));
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Loads a texture from its path from the program folder, as MainForm loads a map's animated tiles.
        /// </summary>
        private Texture2D LoadTexture(string texture)
        {
            string error;
            // The texture path is joined on with no separator added, so it must already start the
            // way GetAssemblyDirectory expects.
            return MainForm.ContentManager.LoadContent<Texture2D>(FileHelper.GetAssemblyDirectory() + texture, null, null, out error, false, true);
        }
        #endregion

        /// <summary>
        /// Creates a form instance.
        /// </summary>
        /// <param name="mainForm">The main parent form.</param>
        /// <returns>A form instance if it doesn't exist yet or null if one does.</returns>
        public static ManageAnimatedTilesForm CreateInstance(MainForm mainForm)
        {
            // Returns null while a form is open, so callers must check before showing it.
            if (formInstance == null)
            {
                formInstance = new ManageAnimatedTilesForm(mainForm);
                return formInstance;
            }

            return null;
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ManageAnimatedTilesForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ManageAnimatedTilesForm";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
