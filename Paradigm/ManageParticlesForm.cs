/*
 * Shows a single window that lists particle descriptions as a tree, previews the selected one and
 * lets the user add, edit and delete particles and groups. Selecting a particle node loads its XML
 * description from disk and builds two emitters from it: one for this form's preview manager and
 * one for the main form's manager. A WinForms timer invalidates the XNA preview every 15 ms, and
 * each resulting draw measures elapsed time with a stopwatch, renders the emitter, then advances
 * the particles. The preview's particle manager exists only after the display's initialize event,
 * so drawing depends on that event having fired first. Adding or editing writes XML through
 * ResourceTree and then rebuilds the tree from disk.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Intermediate;
using Microsoft.Xna.Framework.Graphics;
using ParadigmCommon;
using ParadigmEngine;
using ParadigmEngine.ParticleSystem;

namespace Paradigm
{
    public partial class ManageParticlesForm : Form, IXnaGraphicsForm
    {
        #region Fields
        /// <summary>
        /// Exposes the preview control's device to satisfy IXnaGraphicsForm.
        /// </summary>
        public GraphicsDevice GraphicsDevice { get { return xnaPreview.GraphicsDevice; } }
        private MainForm mainForm;
        private ParticleManager particleManager;
        /// <summary>
        /// Preview emitter bound to the local particleManager. It stays null until a particle node
        /// is selected, and EditParticle uses it to prefill its dialog.
        /// </summary>
        private ParticleEmitter selectedParticleEmitter;
        /// <summary>
        /// Last node selected in the tree, set in particlesTree_AfterSelect; AddParticle and
        /// EditParticle act relative to it.
        /// </summary>
        private TreeNode selectedNode;
        private System.Diagnostics.Stopwatch timer;
        /// <summary>
        /// Stopwatch reading at the end of the previous draw, so the difference to the current
        /// reading is the frame's duration.
        /// </summary>
        private TimeSpan lastUpdate;
        private SpriteBatch spriteBatch;
        /// <summary>
        /// The one open instance; CreateInstance fills it and the FormClosed handler clears it.
        /// </summary>
        private static ManageParticlesForm formInstance = null;
        #endregion

        #region Constructors/Destructors
        /// <summary>
        /// Private constructor b/c this is a singleton
        /// </summary>
        private ManageParticlesForm(MainForm MainForm)
        {
            // Must run first: the controls whose events are subscribed below are created here.
            InitializeComponent();
            this.mainForm = MainForm;
            this.xnaPreview.OnInitialize += new EventHandler(xnaPreview_OnInitialize);
            this.xnaPreview.OnDraw += new EventHandler(xnaPreview_OnDraw);
            this.particlesTree.AfterSelect += new TreeViewEventHandler(particlesTree_AfterSelect);
            this.particlesTree.MouseUp += new MouseEventHandler(particlesTree_MouseUp);
            this.FormClosed += new FormClosedEventHandler(ManageParticlesForm_FormClosed);
            // Each invalidation raises OnDraw, which both renders and advances the simulation, so
            // the timer interval sets the preview's frame rate.
            EventHandler eh = delegate { xnaPreview.Invalidate(); };
            // A timer, not Application.Idle: under Mono an idle loop of invalidations starves the other windows' painting.
            Timer previewTimer = new Timer(components);
            // 15 ms gives at most about 66 ticks a second (1000 / 15 ≈ 66.7). The timer is added
            // to components, so the designer's Dispose also disposes it.
            previewTimer.Interval = 15;
            previewTimer.Tick += eh;
            previewTimer.Start();

            // Measures from construction; the first draw's frame span is the time since this
            // point.
            timer = new System.Diagnostics.Stopwatch();
            lastUpdate = new TimeSpan();
            timer.Start();
            
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Method that handles form cleanup.
        /// </summary>
        public void ManageParticlesForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Lets CreateInstance build a fresh form after this one closes.
            formInstance = null;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Event handler to show context menus
        /// </summary>
        private void particlesTree_MouseUp(object sender, MouseEventArgs e)
        {
            // ResourceTree chooses among the root, group and particle menus for the node under the
            // mouse.
            ResourceTree.ShowContextMenu(particlesTree, e, masterNodeCMenu, groupNodeCMenu, particleNodeCMenu);
        }

        /// <summary>
        /// Event handler
        /// </summary>
        private void particlesTree_AfterSelect(object sender, TreeViewEventArgs e)
        {           
            selectedNode = particlesTree.SelectedNode;

            if (selectedParticleEmitter != null)
                if (selectedNode.Text == selectedParticleEmitter.ParticleDesc.Name) return;

            // Image index 1 marks a particle node; selecting any other node only updates
            // selectedNode.
            if (selectedNode.ImageIndex == 1)
            {
                // The tree uses "/" as its path separator, so a node path of
                // "Particles/Fire/Spark" maps to "<assembly dir>/Particles/Fire/Spark.xml".
                String particleFile = FileHelper.GetAssemblyDirectory() + "/" + selectedNode.FullPath + ".xml";
                String error;
                MapParticleDesc particleDesc = MainForm.ContentManager.LoadContent<MapParticleDesc>(particleFile, null, null, out error, false, true);
                selectedParticleEmitter = new ParticleEmitter(this.particleManager, Vector2.Zero, particleDesc);                           
                // Strips the root's name plus one separator: with root "Particles" (9 characters),
                // 10 characters are removed, so "Particles/Fire/Spark" becomes "Fire/Spark".
                selectedParticleEmitter.ResourcePath = selectedNode.FullPath.Remove(0,particlesTree.Nodes[0].Text.Length+1);

                // A second emitter built from the same description but on the main form's particle
                // manager, so the main form holds its own copy of the selection.
                mainForm.SelectedEmitter = new ParticleEmitter(mainForm.ParticleManager, Vector2.Zero, particleDesc);
                mainForm.SelectedEmitter.ResourcePath = selectedNode.FullPath.Remove(0, particlesTree.Nodes[0].Text.Length + 1);
            }
            
        }

        /// <summary>
        /// Init
        /// </summary>
        private void ManageParticlesForm_Load(object sender, EventArgs e)
        {
            // The tree is filled on Load rather than in the constructor.
            InitializeTree();
        }

        /// <summary>
        /// Sets up the tree view
        /// </summary>
        private void InitializeTree()
        {
            // Also called after every add, edit or rename so the tree matches the files on disk.
            ResourceTree.Initialize(particlesTree, "Particles");
        }

        /// <summary>
        /// Takes the desc and serializes it.
        /// </summary>
        /// <param name="particleInfo">The particle to serialize.</param>
        /// <param name="node">The node of the group that holds the particle.</param>
        private void SerializeParticle(MapParticleDesc particleInfo, TreeNode node)
        {
            // Writes to the group's folder using the same path scheme that
            // particlesTree_AfterSelect reads back.
            ResourceTree.Serialize(particleInfo, FileHelper.GetAssemblyDirectory() + "/" + node.FullPath + "/" + particleInfo.Name + ".xml");
        }

        /// <summary>
        /// Inititalize the rendering system.
        /// </summary>
        private void xnaPreview_OnInitialize(object sender, EventArgs e)
        {
            // Created here because the graphics device is only available once the preview control
            // has initialized; OnDraw uses the particleManager created on the next line.
            spriteBatch = new SpriteBatch(GraphicsDevice);
            particleManager = new ParticleManager(spriteBatch);
            
        }

        /// <summary>
        /// Draw.
        /// </summary>
        private void xnaPreview_OnDraw(object sender, EventArgs e)
        {           
            // Example: a stopwatch reading of 1.030 s with lastUpdate at 1.015 s gives a 15 ms
            // span and elapsedTime 0.015.
            TimeSpan elapsed = this.timer.Elapsed;
            TimeSpan updateSpan = elapsed - this.lastUpdate;

            // The same totals and spans are passed for both the game-time and real-time arguments.
            GameTime gameTime = new GameTime(elapsed, updateSpan, elapsed, updateSpan);

            float elapsedTime = (float)gameTime.ElapsedGameTime.TotalSeconds;

            // Renders before updating, and lastUpdate is stored only afterwards, so the next span
            // covers both steps.
            this.Render(gameTime);

            particleManager.UpdateParticles(elapsedTime);

            this.lastUpdate = elapsed;
        }

        /// <summary>
        /// Render the preview display.
        /// </summary>
        private void Render(GameTime gameTime)
        {            
            this.xnaPreview.GraphicsDevice.Clear(Color.CornflowerBlue);
            
            if (this.selectedParticleEmitter != null)
            {
                // Integer division centres the emitter; a 233 × 220 preview gives (116, 110). This
                // is recomputed each frame, so resizing keeps the emitter centred.
                Vector2 pos = new Vector2(xnaPreview.Width / 2, xnaPreview.Height / 2);
                this.selectedParticleEmitter.WorldPosition = pos;
                // Emission happens once per draw, so the particle output follows the timer's rate.
                this.selectedParticleEmitter.CreateParticles();
                
                // Draws with the texture held by the main form.
                particleManager.DrawParticles(mainForm.ParticleTexture);
            }
        }

        /// <summary>
        /// Adds a particle to the hierarchy.
        /// </summary>
        private void AddParticle()
        {
            // Group nodes carry image index 0. No selection, or a particle node, gets the warning
            // instead.
            if (selectedNode == null || selectedNode.ImageIndex > 0)
            {
                MessageBox.Show("You must select a group node from the list before adding another!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // When CreateInstance returns null, nothing happens.
                NewParticle particle = NewParticle.CreateInstance();
                if (particle != null)
                {
                    particle.TopMost = true;
                    particle.ShowDialog();
                    // The dialog's values are copied into a new description, so the emitter's
                    // existing description is not modified.
                    if (particle.DialogResult == DialogResult.OK)
                    {
                        MapParticleDesc p = new MapParticleDesc();
                        try
                        {
                            p.Name = particle.ParticleName;
                            p.TrajectoryMin = particle.TrajectoryMinValues;
                            p.TrajectoryMax = particle.TrajectoryMaxValues;
                            p.Type = particle.Type;
                            p.SizeRange = particle.SizeRange;
                            string fname = FileHelper.GetAssemblyDirectory() + "/" + selectedNode.FullPath + "/" + p.Name + ".xml";

                            // Declining the overwrite returns early and leaves the existing file
                            // untouched.
                            if (!ResourceTree.ConfirmOverwrite(fname, p.Name))
                                return;

                            SerializeParticle(p, selectedNode);
                            particle.Close();
                            InitializeTree();
                            // The rebuilt tree is fully expanded after the new file is written.
                            particlesTree.ExpandAll();
                        }
                        catch (Exception ex)
                        {
                            // Any failure while copying values, writing or rebuilding is reported
                            // in a message box, and the method stops there.
                            MessageBox.Show(ex.Message);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Edits the selected particle.
        /// </summary>
        private void EditParticle()
        {
            // Requires a loaded emitter and a selected node that is not a group.
            if (selectedParticleEmitter == null || selectedNode.ImageIndex == 0)
            {
                MessageBox.Show("You must select an entity node from the list to edit!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // The dialog is prefilled from the current emitter.
                NewParticle particle = new NewParticle(selectedParticleEmitter);
                particle.TopMost = true;
                particle.ShowDialog();
                if (particle.DialogResult == DialogResult.OK)
                {
                    MapParticleDesc p = new MapParticleDesc();
                    try
                    {
                        p.Name = particle.ParticleName;
                        p.TrajectoryMin = particle.TrajectoryMinValues;
                        p.TrajectoryMax = particle.TrajectoryMaxValues;
                        p.Type = particle.Type;
                        p.SizeRange = particle.SizeRange;
                        // The target file sits in the particle's parent group, under the name
                        // entered in the dialog, which may differ from the node's text.
                        string fname = FileHelper.GetAssemblyDirectory() + "/" + selectedNode.Parent.FullPath + "/" + p.Name + ".xml";
                        // Confirmation is asked only when the name changed; saving under the same
                        // name rewrites that file without asking.
                        if (p.Name != selectedNode.Text && !ResourceTree.ConfirmOverwrite(fname, p.Name))
                        {
                            particle.Dispose();
                            return;
                        }
                        SerializeParticle(p, selectedNode.Parent);

                        // Both emitters are rebuilt from the edited description so the preview and
                        // the main form reflect the change at once.
                        this.selectedParticleEmitter = new ParticleEmitter(this.particleManager, Vector2.Zero, p);  
                        
                        // Same root-stripping rule as on selection: "Particles/Fire" plus "Spark"
                        // gives "Fire/Spark".
                        selectedParticleEmitter.ResourcePath = (selectedNode.Parent.FullPath + "/" + p.Name).Remove(0, particlesTree.Nodes[0].Text.Length + 1);
                        this.mainForm.SelectedEmitter = new ParticleEmitter(this.mainForm.ParticleManager, Vector2.Zero, p);
                        this.mainForm.SelectedEmitter.ResourcePath = selectedParticleEmitter.ResourcePath;
                        // Passes the edited description to the main form's particle layer.
                        this.mainForm.UpdateParticleLayer(p);

                        InitializeTree();
                        particlesTree.ExpandAll();

                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }

                }
                // Reached whether the dialog was accepted or cancelled; the early return above
                // disposes the dialog itself.
                particle.Dispose();
            }
        }

        /// <summary>
        /// Edits a group in the hierarchy.
        /// </summary>
        private void EditGroup()
        {
            // Renames the selected group's folder to the name entered in the dialog.
            NewGroup group = new NewGroup();

            group.TopMost = true;
            group.ShowDialog();
            if (group.DialogResult == DialogResult.OK)
            {
                try
                {
                    string assemblyFolder = FileHelper.GetAssemblyDirectory();
                    string particleDirectory = assemblyFolder + "/" + selectedNode.FullPath;
                    // The new folder is a sibling of the old one: "<dir>/Particles/Fire" renamed
                    // to "Smoke" becomes "<dir>/Particles/Smoke".
                    string newPath = Path.GetDirectoryName(particleDirectory) + "/" + group.GroupName;

                    // Directory.Move throws if the target already exists; the catch below reports
                    // this, and the tree is not rebuilt.
                    System.IO.Directory.Move(particleDirectory, newPath);
                    InitializeTree();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            group.Dispose();
        }

        /// <summary>
        /// Handle context menu clicks.
        /// </summary>
        private void groupCmAddGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The group and root menus both add groups through the same ResourceTree call.
            ResourceTree.AddGroup(particlesTree);
        }
        /// <summary>
        /// Handle context menu clicks.
        /// </summary>
        private void groupCmAddEntityToolStripMenuItem_Click(object sender, EventArgs e)

        {
            AddParticle();
        }
        /// <summary>
        /// Handle context menu clicks.
        /// </summary>
        private void groupCmDeleteToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Particle and group deletion share this call; ResourceTree acts on the tree's current
            // selection.
            ResourceTree.Delete(particlesTree);
        }
        /// <summary>
        /// Handle context menu clicks.
        /// </summary>
        private void entityCmEditToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EditParticle();
        }
        /// <summary>
        /// Handle context menu clicks.
        /// </summary>
        private void entityCmDeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ResourceTree.Delete(particlesTree);
        }
        /// <summary>
        /// Handle context menu clicks.
        /// </summary>
        private void masterAddGroupToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ResourceTree.AddGroup(particlesTree);
        }
        /// <summary>
        /// Handle context menu clicks.
        /// </summary>
        private void masterAddEntityToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            AddParticle();
        }
        #endregion

        /// <summary>
        /// Creates a form instance.
        /// </summary>
        /// <param name="mainForm">The main parent form.</param>
        /// <returns>A form instance if it doesn't exist yet or null if one does.</returns>
        public static ManageParticlesForm CreateInstance(MainForm mainForm)
        {
            // Allows only one open instance. A second call while the form is open returns null, so
            // callers must check for it.
            if (formInstance == null)
            {
                formInstance = new ManageParticlesForm(mainForm);
                return formInstance;
            }

            return null;
        }
    }
}
