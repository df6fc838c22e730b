namespace A_World_Apart_EnemyEditor
{
    partial class EnemyEditorMainForm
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
            this.label1 = new System.Windows.Forms.Label();
            this.enemiesList = new System.Windows.Forms.ListBox();
            this.newButton = new System.Windows.Forms.Button();
            this.deleteButton = new System.Windows.Forms.Button();
            this.saveButton = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.nameText = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.enemyTypeCombo = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.levelNumeric = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.hitPointsNumeric = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.magicPointsNumeric = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.attackPowerNumeric = new System.Windows.Forms.NumericUpDown();
            this.label8 = new System.Windows.Forms.Label();
            this.defenseNumeric = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
            this.hitPercentNumeric = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.evadePercentNumeric = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.intelligenceNumeric = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.resistanceNumeric = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.speedNumeric = new System.Windows.Forms.NumericUpDown();
            this.label14 = new System.Windows.Forms.Label();
            this.idleAnimationText = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.idleFramesNumeric = new System.Windows.Forms.NumericUpDown();
            this.label16 = new System.Windows.Forms.Label();
            this.meleeAnimationText = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.meleeFramesNumeric = new System.Windows.Forms.NumericUpDown();
            this.label18 = new System.Windows.Forms.Label();
            this.spellCastingAnimationText = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.spellCastingFramesNumeric = new System.Windows.Forms.NumericUpDown();
            this.label20 = new System.Windows.Forms.Label();
            this.spellCompleteAnimationText = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.spellCompleteFramesNumeric = new System.Windows.Forms.NumericUpDown();
            this.label22 = new System.Windows.Forms.Label();
            this.deathAnimationText = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.deathFramesNumeric = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.levelNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hitPointsNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.magicPointsNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.attackPowerNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.defenseNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hitPercentNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.evadePercentNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.intelligenceNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.resistanceNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.speedNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.idleFramesNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.meleeFramesNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spellCastingFramesNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spellCompleteFramesNumeric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.deathFramesNumeric)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Enemies:";
            // 
            // enemiesList
            // 
            this.enemiesList.FormattingEnabled = true;
            this.enemiesList.Sorted = true;
            this.enemiesList.Location = new System.Drawing.Point(12, 25);
            this.enemiesList.Name = "enemiesList";
            this.enemiesList.Size = new System.Drawing.Size(150, 342);
            this.enemiesList.TabIndex = 1;
            this.enemiesList.SelectedIndexChanged += new System.EventHandler(this.enemiesList_SelectedIndexChanged);
            // 
            // newButton
            // 
            this.newButton.Location = new System.Drawing.Point(12, 376);
            this.newButton.Name = "newButton";
            this.newButton.Size = new System.Drawing.Size(72, 23);
            this.newButton.TabIndex = 2;
            this.newButton.Text = "New";
            this.newButton.UseVisualStyleBackColor = true;
            this.newButton.Click += new System.EventHandler(this.newButton_Click);
            // 
            // deleteButton
            // 
            this.deleteButton.Location = new System.Drawing.Point(90, 376);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(72, 23);
            this.deleteButton.TabIndex = 3;
            this.deleteButton.Text = "Delete";
            this.deleteButton.UseVisualStyleBackColor = true;
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(180, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(30, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Name:";
            // 
            // nameText
            // 
            this.nameText.Location = new System.Drawing.Point(290, 12);
            this.nameText.Name = "nameText";
            this.nameText.Size = new System.Drawing.Size(100, 20);
            this.nameText.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(180, 43);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Enemy Type:";
            // 
            // enemyTypeCombo
            // 
            this.enemyTypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.enemyTypeCombo.FormattingEnabled = true;
            this.enemyTypeCombo.Location = new System.Drawing.Point(290, 40);
            this.enemyTypeCombo.Name = "enemyTypeCombo";
            this.enemyTypeCombo.Size = new System.Drawing.Size(100, 21);
            this.enemyTypeCombo.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(180, 71);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Level:";
            // 
            // levelNumeric
            // 
            this.levelNumeric.Location = new System.Drawing.Point(290, 68);
            this.levelNumeric.Name = "levelNumeric";
            this.levelNumeric.Size = new System.Drawing.Size(100, 20);
            this.levelNumeric.TabIndex = 9;
            this.levelNumeric.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(180, 99);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(63, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "Hit Points:";
            // 
            // hitPointsNumeric
            // 
            this.hitPointsNumeric.Location = new System.Drawing.Point(290, 96);
            this.hitPointsNumeric.Name = "hitPointsNumeric";
            this.hitPointsNumeric.Size = new System.Drawing.Size(100, 20);
            this.hitPointsNumeric.TabIndex = 11;
            this.hitPointsNumeric.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(180, 127);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(74, 13);
            this.label6.TabIndex = 12;
            this.label6.Text = "Magic Points:";
            // 
            // magicPointsNumeric
            // 
            this.magicPointsNumeric.Location = new System.Drawing.Point(290, 124);
            this.magicPointsNumeric.Name = "magicPointsNumeric";
            this.magicPointsNumeric.Size = new System.Drawing.Size(100, 20);
            this.magicPointsNumeric.TabIndex = 13;
            this.magicPointsNumeric.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(180, 155);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(74, 13);
            this.label7.TabIndex = 14;
            this.label7.Text = "Attack Power:";
            // 
            // attackPowerNumeric
            // 
            this.attackPowerNumeric.Location = new System.Drawing.Point(290, 152);
            this.attackPowerNumeric.Name = "attackPowerNumeric";
            this.attackPowerNumeric.Size = new System.Drawing.Size(100, 20);
            this.attackPowerNumeric.TabIndex = 15;
            this.attackPowerNumeric.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(180, 183);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(46, 13);
            this.label8.TabIndex = 16;
            this.label8.Text = "Defense:";
            // 
            // defenseNumeric
            // 
            this.defenseNumeric.Location = new System.Drawing.Point(290, 180);
            this.defenseNumeric.Name = "defenseNumeric";
            this.defenseNumeric.Size = new System.Drawing.Size(100, 20);
            this.defenseNumeric.TabIndex = 17;
            this.defenseNumeric.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(180, 211);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(69, 13);
            this.label9.TabIndex = 18;
            this.label9.Text = "Hit Percent:";
            // 
            // hitPercentNumeric
            // 
            this.hitPercentNumeric.Location = new System.Drawing.Point(290, 208);
            this.hitPercentNumeric.Name = "hitPercentNumeric";
            this.hitPercentNumeric.Size = new System.Drawing.Size(100, 20);
            this.hitPercentNumeric.TabIndex = 19;
            this.hitPercentNumeric.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(180, 239);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(80, 13);
            this.label10.TabIndex = 20;
            this.label10.Text = "Evade Percent:";
            // 
            // evadePercentNumeric
            // 
            this.evadePercentNumeric.Location = new System.Drawing.Point(290, 236);
            this.evadePercentNumeric.Name = "evadePercentNumeric";
            this.evadePercentNumeric.Size = new System.Drawing.Size(100, 20);
            this.evadePercentNumeric.TabIndex = 21;
            this.evadePercentNumeric.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(180, 267);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(74, 13);
            this.label11.TabIndex = 22;
            this.label11.Text = "Intelligence:";
            // 
            // intelligenceNumeric
            // 
            this.intelligenceNumeric.Location = new System.Drawing.Point(290, 264);
            this.intelligenceNumeric.Name = "intelligenceNumeric";
            this.intelligenceNumeric.Size = new System.Drawing.Size(100, 20);
            this.intelligenceNumeric.TabIndex = 23;
            this.intelligenceNumeric.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(180, 295);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(63, 13);
            this.label12.TabIndex = 24;
            this.label12.Text = "Resistance:";
            // 
            // resistanceNumeric
            // 
            this.resistanceNumeric.Location = new System.Drawing.Point(290, 292);
            this.resistanceNumeric.Name = "resistanceNumeric";
            this.resistanceNumeric.Size = new System.Drawing.Size(100, 20);
            this.resistanceNumeric.TabIndex = 25;
            this.resistanceNumeric.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(180, 323);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(35, 13);
            this.label13.TabIndex = 26;
            this.label13.Text = "Speed:";
            // 
            // speedNumeric
            // 
            this.speedNumeric.Location = new System.Drawing.Point(290, 320);
            this.speedNumeric.Name = "speedNumeric";
            this.speedNumeric.Size = new System.Drawing.Size(100, 20);
            this.speedNumeric.TabIndex = 27;
            this.speedNumeric.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(410, 15);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(86, 13);
            this.label14.TabIndex = 28;
            this.label14.Text = "Idle Animation:";
            // 
            // idleAnimationText
            // 
            this.idleAnimationText.Location = new System.Drawing.Point(550, 12);
            this.idleAnimationText.Name = "idleAnimationText";
            this.idleAnimationText.Size = new System.Drawing.Size(120, 20);
            this.idleAnimationText.TabIndex = 29;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(410, 43);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(69, 13);
            this.label15.TabIndex = 30;
            this.label15.Text = "Idle Frames:";
            // 
            // idleFramesNumeric
            // 
            this.idleFramesNumeric.Location = new System.Drawing.Point(550, 40);
            this.idleFramesNumeric.Name = "idleFramesNumeric";
            this.idleFramesNumeric.Size = new System.Drawing.Size(120, 20);
            this.idleFramesNumeric.TabIndex = 31;
            this.idleFramesNumeric.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(410, 71);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(91, 13);
            this.label16.TabIndex = 32;
            this.label16.Text = "Melee Animation:";
            // 
            // meleeAnimationText
            // 
            this.meleeAnimationText.Location = new System.Drawing.Point(550, 68);
            this.meleeAnimationText.Name = "meleeAnimationText";
            this.meleeAnimationText.Size = new System.Drawing.Size(120, 20);
            this.meleeAnimationText.TabIndex = 33;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(410, 99);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(74, 13);
            this.label17.TabIndex = 34;
            this.label17.Text = "Melee Frames:";
            // 
            // meleeFramesNumeric
            // 
            this.meleeFramesNumeric.Location = new System.Drawing.Point(550, 96);
            this.meleeFramesNumeric.Name = "meleeFramesNumeric";
            this.meleeFramesNumeric.Size = new System.Drawing.Size(120, 20);
            this.meleeFramesNumeric.TabIndex = 35;
            this.meleeFramesNumeric.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(410, 127);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(136, 13);
            this.label18.TabIndex = 36;
            this.label18.Text = "Spell Casting Animation:";
            // 
            // spellCastingAnimationText
            // 
            this.spellCastingAnimationText.Location = new System.Drawing.Point(550, 124);
            this.spellCastingAnimationText.Name = "spellCastingAnimationText";
            this.spellCastingAnimationText.Size = new System.Drawing.Size(120, 20);
            this.spellCastingAnimationText.TabIndex = 37;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(410, 155);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(119, 13);
            this.label19.TabIndex = 38;
            this.label19.Text = "Spell Casting Frames:";
            // 
            // spellCastingFramesNumeric
            // 
            this.spellCastingFramesNumeric.Location = new System.Drawing.Point(550, 152);
            this.spellCastingFramesNumeric.Name = "spellCastingFramesNumeric";
            this.spellCastingFramesNumeric.Size = new System.Drawing.Size(120, 20);
            this.spellCastingFramesNumeric.TabIndex = 39;
            this.spellCastingFramesNumeric.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(410, 183);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(142, 13);
            this.label20.TabIndex = 40;
            this.label20.Text = "Spell Complete Animation:";
            // 
            // spellCompleteAnimationText
            // 
            this.spellCompleteAnimationText.Location = new System.Drawing.Point(550, 180);
            this.spellCompleteAnimationText.Name = "spellCompleteAnimationText";
            this.spellCompleteAnimationText.Size = new System.Drawing.Size(120, 20);
            this.spellCompleteAnimationText.TabIndex = 41;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(410, 211);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(125, 13);
            this.label21.TabIndex = 42;
            this.label21.Text = "Spell Complete Frames:";
            // 
            // spellCompleteFramesNumeric
            // 
            this.spellCompleteFramesNumeric.Location = new System.Drawing.Point(550, 208);
            this.spellCompleteFramesNumeric.Name = "spellCompleteFramesNumeric";
            this.spellCompleteFramesNumeric.Size = new System.Drawing.Size(120, 20);
            this.spellCompleteFramesNumeric.TabIndex = 43;
            this.spellCompleteFramesNumeric.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(410, 239);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(91, 13);
            this.label22.TabIndex = 44;
            this.label22.Text = "Death Animation:";
            // 
            // deathAnimationText
            // 
            this.deathAnimationText.Location = new System.Drawing.Point(550, 236);
            this.deathAnimationText.Name = "deathAnimationText";
            this.deathAnimationText.Size = new System.Drawing.Size(120, 20);
            this.deathAnimationText.TabIndex = 45;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(410, 267);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(74, 13);
            this.label23.TabIndex = 46;
            this.label23.Text = "Death Frames:";
            // 
            // deathFramesNumeric
            // 
            this.deathFramesNumeric.Location = new System.Drawing.Point(550, 264);
            this.deathFramesNumeric.Name = "deathFramesNumeric";
            this.deathFramesNumeric.Size = new System.Drawing.Size(120, 20);
            this.deathFramesNumeric.TabIndex = 47;
            this.deathFramesNumeric.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(598, 376);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(72, 23);
            this.saveButton.TabIndex = 48;
            this.saveButton.Text = "Save";
            this.saveButton.UseVisualStyleBackColor = true;
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // EnemyEditorMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(682, 411);
            this.Controls.Add(this.deathFramesNumeric);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.deathAnimationText);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.spellCompleteFramesNumeric);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.spellCompleteAnimationText);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.spellCastingFramesNumeric);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.spellCastingAnimationText);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.meleeFramesNumeric);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.meleeAnimationText);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.idleFramesNumeric);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.idleAnimationText);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.speedNumeric);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.resistanceNumeric);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.intelligenceNumeric);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.evadePercentNumeric);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.hitPercentNumeric);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.defenseNumeric);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.attackPowerNumeric);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.magicPointsNumeric);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.hitPointsNumeric);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.levelNumeric);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.enemyTypeCombo);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.nameText);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.saveButton);
            this.Controls.Add(this.deleteButton);
            this.Controls.Add(this.newButton);
            this.Controls.Add(this.enemiesList);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "EnemyEditorMainForm";
            this.Text = "A World Apart - Enemy Editor";
            ((System.ComponentModel.ISupportInitialize)(this.levelNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hitPointsNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.magicPointsNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.attackPowerNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.defenseNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hitPercentNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.evadePercentNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.intelligenceNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.resistanceNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.speedNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.idleFramesNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.meleeFramesNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spellCastingFramesNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spellCompleteFramesNumeric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.deathFramesNumeric)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox enemiesList;
        private System.Windows.Forms.Button newButton;
        private System.Windows.Forms.Button deleteButton;
        private System.Windows.Forms.Button saveButton;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox nameText;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox enemyTypeCombo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown levelNumeric;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown hitPointsNumeric;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown magicPointsNumeric;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown attackPowerNumeric;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.NumericUpDown defenseNumeric;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.NumericUpDown hitPercentNumeric;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.NumericUpDown evadePercentNumeric;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.NumericUpDown intelligenceNumeric;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.NumericUpDown resistanceNumeric;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.NumericUpDown speedNumeric;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox idleAnimationText;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.NumericUpDown idleFramesNumeric;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox meleeAnimationText;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.NumericUpDown meleeFramesNumeric;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox spellCastingAnimationText;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.NumericUpDown spellCastingFramesNumeric;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox spellCompleteAnimationText;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.NumericUpDown spellCompleteFramesNumeric;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox deathAnimationText;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.NumericUpDown deathFramesNumeric;
    }
}
