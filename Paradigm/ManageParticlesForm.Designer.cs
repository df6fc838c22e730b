namespace Paradigm
{
    partial class ManageParticlesForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
private void InitializeComponent()
{
    this.components = new global::System.ComponentModel.Container();
    this.label1 = new global::System.Windows.Forms.Label();
    this.xnaPreview = new global::ParadigmCommon.XNADisplay();
    this.splitContainer1 = new global::System.Windows.Forms.SplitContainer();
    this.particlesTree = new global::System.Windows.Forms.TreeView();
    this.label2 = new global::System.Windows.Forms.Label();
    this.particleNodeCMenu = new global::System.Windows.Forms.ContextMenuStrip(this.components);
    this.particleCmEditToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
    this.particleCmDeleteToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
    this.groupNodeCMenu = new global::System.Windows.Forms.ContextMenuStrip(this.components);
    this.groupCmAddParticleToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
    this.groupCmAddGroupToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
    this.groupCmDeleteToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
    this.masterNodeCMenu = new global::System.Windows.Forms.ContextMenuStrip(this.components);
    this.masterCmAddGroupToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
    this.masterCmAddEntityToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
    this.splitContainer1.Panel1.SuspendLayout();
    this.splitContainer1.Panel2.SuspendLayout();
    this.splitContainer1.SuspendLayout();
    this.particleNodeCMenu.SuspendLayout();
    this.groupNodeCMenu.SuspendLayout();
    this.masterNodeCMenu.SuspendLayout();
    this.SuspendLayout();
    // 
    // label1
    // 
    this.label1.AutoSize = true;
    this.label1.Location = new global::System.Drawing.Point(3, 9);
    this.label1.Name = "label1";
    this.label1.Size = new global::System.Drawing.Size(180, 13);
    this.label1.TabIndex = 3;
    this.label1.Text = "Select The Particle Emitter to Spawn";
    // 
    // xnaPreview
    // 
    this.xnaPreview.Anchor = ((global::System.Windows.Forms.AnchorStyles)((((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom)
				| global::System.Windows.Forms.AnchorStyles.Left)
				| global::System.Windows.Forms.AnchorStyles.Right)));
    this.xnaPreview.Location = new global::System.Drawing.Point(3, 25);
    this.xnaPreview.Name = "xnaPreview";
    this.xnaPreview.Size = new global::System.Drawing.Size(233, 220);
    this.xnaPreview.TabIndex = 12;
    this.xnaPreview.Text = "xnaPreview";
    // 
    // splitContainer1
    // 
    this.splitContainer1.Anchor = ((global::System.Windows.Forms.AnchorStyles)((((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom)
				| global::System.Windows.Forms.AnchorStyles.Left)
				| global::System.Windows.Forms.AnchorStyles.Right)));
    this.splitContainer1.Location = new global::System.Drawing.Point(12, 12);
    this.splitContainer1.Name = "splitContainer1";
    // 
    // splitContainer1.Panel1
    // 
    this.splitContainer1.Panel1.Controls.Add(this.particlesTree);
    this.splitContainer1.Panel1.Controls.Add(this.label1);
    // 
    // splitContainer1.Panel2
    // 
    this.splitContainer1.Panel2.Controls.Add(this.label2);
    this.splitContainer1.Panel2.Controls.Add(this.xnaPreview);
    this.splitContainer1.Size = new global::System.Drawing.Size(522, 248);
    this.splitContainer1.SplitterDistance = 279;
    this.splitContainer1.TabIndex = 13;
    // 
    // particlesTree
    // 
    this.particlesTree.Anchor = ((global::System.Windows.Forms.AnchorStyles)((((global::System.Windows.Forms.AnchorStyles.Top | global::System.Windows.Forms.AnchorStyles.Bottom)
				| global::System.Windows.Forms.AnchorStyles.Left)
				| global::System.Windows.Forms.AnchorStyles.Right)));
    this.particlesTree.Location = new global::System.Drawing.Point(3, 25);
    this.particlesTree.Name = "particlesTree";
    this.particlesTree.PathSeparator = "/";
    this.particlesTree.Size = new global::System.Drawing.Size(273, 220);
    this.particlesTree.TabIndex = 9;
    // 
    // label2
    // 
    this.label2.AutoSize = true;
    this.label2.Location = new global::System.Drawing.Point(3, 9);
    this.label2.Name = "label2";
    this.label2.Size = new global::System.Drawing.Size(45, 13);
    this.label2.TabIndex = 14;
    this.label2.Text = "Preview";
    // 
    // particleNodeCMenu
    // 
    this.particleNodeCMenu.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.particleCmEditToolStripMenuItem,
            this.particleCmDeleteToolStripMenuItem});
    this.particleNodeCMenu.Name = "entityNodeCMenu";
    this.particleNodeCMenu.Size = new global::System.Drawing.Size(137, 48);
    // 
    // particleCmEditToolStripMenuItem
    // 
    this.particleCmEditToolStripMenuItem.Name = "particleCmEditToolStripMenuItem";
    this.particleCmEditToolStripMenuItem.Size = new global::System.Drawing.Size(136, 22);
    this.particleCmEditToolStripMenuItem.Text = "Edit Particle";
    this.particleCmEditToolStripMenuItem.Click += new global::System.EventHandler(this.entityCmEditToolStripMenuItem_Click);
    // 
    // particleCmDeleteToolStripMenuItem
    // 
    this.particleCmDeleteToolStripMenuItem.Name = "particleCmDeleteToolStripMenuItem";
    this.particleCmDeleteToolStripMenuItem.Size = new global::System.Drawing.Size(136, 22);
    this.particleCmDeleteToolStripMenuItem.Text = "Delete";
    this.particleCmDeleteToolStripMenuItem.Click += new global::System.EventHandler(this.entityCmDeleteToolStripMenuItem_Click);
    // 
    // groupNodeCMenu
    // 
    this.groupNodeCMenu.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.groupCmAddParticleToolStripMenuItem,
            this.groupCmAddGroupToolStripMenuItem,
            this.groupCmDeleteToolStripMenuItem});
    this.groupNodeCMenu.Name = "groupNodeCMenu";
    this.groupNodeCMenu.Size = new global::System.Drawing.Size(139, 70);
    // 
    // groupCmAddParticleToolStripMenuItem
    // 
    this.groupCmAddParticleToolStripMenuItem.Name = "groupCmAddParticleToolStripMenuItem";
    this.groupCmAddParticleToolStripMenuItem.Size = new global::System.Drawing.Size(138, 22);
    this.groupCmAddParticleToolStripMenuItem.Text = "Add Particle";
    this.groupCmAddParticleToolStripMenuItem.Click += new global::System.EventHandler(this.groupCmAddEntityToolStripMenuItem_Click);
    // 
    // groupCmAddGroupToolStripMenuItem
    // 
    this.groupCmAddGroupToolStripMenuItem.Name = "groupCmAddGroupToolStripMenuItem";
    this.groupCmAddGroupToolStripMenuItem.Size = new global::System.Drawing.Size(138, 22);
    this.groupCmAddGroupToolStripMenuItem.Text = "Add Group";
    this.groupCmAddGroupToolStripMenuItem.Click += new global::System.EventHandler(this.groupCmAddGroupToolStripMenuItem_Click);
    // 
    // groupCmDeleteToolStripMenuItem
    // 
    this.groupCmDeleteToolStripMenuItem.Name = "groupCmDeleteToolStripMenuItem";
    this.groupCmDeleteToolStripMenuItem.Size = new global::System.Drawing.Size(138, 22);
    this.groupCmDeleteToolStripMenuItem.Text = "Delete";
    this.groupCmDeleteToolStripMenuItem.Click += new global::System.EventHandler(this.groupCmDeleteToolStripMenuItem1_Click);
    // 
    // masterNodeCMenu
    // 
    this.masterNodeCMenu.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.masterCmAddEntityToolStripMenuItem,
            this.masterCmAddGroupToolStripMenuItem});
    this.masterNodeCMenu.Name = "masterNodeCMenu";
    this.masterNodeCMenu.Size = new global::System.Drawing.Size(153, 70);
    // 
    // masterCmAddGroupToolStripMenuItem
    // 
    this.masterCmAddGroupToolStripMenuItem.Name = "masterCmAddGroupToolStripMenuItem";
    this.masterCmAddGroupToolStripMenuItem.Size = new global::System.Drawing.Size(152, 22);
    this.masterCmAddGroupToolStripMenuItem.Text = "Add Group";
    this.masterCmAddGroupToolStripMenuItem.Click += new global::System.EventHandler(this.masterAddGroupToolStripMenuItem1_Click);
    // 
    // masterCmAddEntityToolStripMenuItem
    // 
    this.masterCmAddEntityToolStripMenuItem.Name = "masterCmAddEntityToolStripMenuItem";
    this.masterCmAddEntityToolStripMenuItem.Size = new global::System.Drawing.Size(152, 22);
    this.masterCmAddEntityToolStripMenuItem.Text = "Add Particle";
    this.masterCmAddEntityToolStripMenuItem.Click += new global::System.EventHandler(this.masterAddEntityToolStripMenuItem1_Click);
    // 
    // ManageParticlesForm
    // 
    this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
    this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
    this.ClientSize = new global::System.Drawing.Size(545, 272);
    this.Controls.Add(this.splitContainer1);
    this.Name = "ManageParticlesForm";
    this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterScreen;
    this.Text = "Manage Particles";
    this.Load += new global::System.EventHandler(this.ManageParticlesForm_Load);
    this.splitContainer1.Panel1.ResumeLayout(false);
    this.splitContainer1.Panel1.PerformLayout();
    this.splitContainer1.Panel2.ResumeLayout(false);
    this.splitContainer1.Panel2.PerformLayout();
    this.splitContainer1.ResumeLayout(false);
    this.particleNodeCMenu.ResumeLayout(false);
    this.groupNodeCMenu.ResumeLayout(false);
    this.masterNodeCMenu.ResumeLayout(false);
    this.ResumeLayout(false);
}

        #endregion

        private System.Windows.Forms.Label label1;
        private ParadigmCommon.XNADisplay xnaPreview;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TreeView particlesTree;
        private System.Windows.Forms.ContextMenuStrip particleNodeCMenu;
        private System.Windows.Forms.ToolStripMenuItem particleCmEditToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem particleCmDeleteToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip groupNodeCMenu;
        private System.Windows.Forms.ToolStripMenuItem groupCmAddParticleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem groupCmAddGroupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem groupCmDeleteToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip masterNodeCMenu;
        private System.Windows.Forms.ToolStripMenuItem masterCmAddGroupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem masterCmAddEntityToolStripMenuItem;
    }
}
