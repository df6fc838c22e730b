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
            this.levelText = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.hitPointsText = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.magicPointsText = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.attackPowerText = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.defenseText = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.hitPercentText = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.evadePercentText = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.intelligenceText = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.resistanceText = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.speedText = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.idleAnimationText = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.idleFramesText = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.meleeAnimationText = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.meleeFramesText = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.spellCastingAnimationText = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.spellCastingFramesText = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.spellCompleteAnimationText = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.spellCompleteFramesText = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.deathAnimationText = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.deathFramesText = new System.Windows.Forms.TextBox();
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
            // levelText
            // 
            this.levelText.Location = new System.Drawing.Point(290, 68);
            this.levelText.MaxLength = 9;
            this.levelText.Name = "levelText";
            this.levelText.Size = new System.Drawing.Size(100, 20);
            this.levelText.TabIndex = 9;
            this.levelText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numberText_KeyPress);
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
            // hitPointsText
            // 
            this.hitPointsText.Location = new System.Drawing.Point(290, 96);
            this.hitPointsText.MaxLength = 9;
            this.hitPointsText.Name = "hitPointsText";
            this.hitPointsText.Size = new System.Drawing.Size(100, 20);
            this.hitPointsText.TabIndex = 11;
            this.hitPointsText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numberText_KeyPress);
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
            // magicPointsText
            // 
            this.magicPointsText.Location = new System.Drawing.Point(290, 124);
            this.magicPointsText.MaxLength = 9;
            this.magicPointsText.Name = "magicPointsText";
            this.magicPointsText.Size = new System.Drawing.Size(100, 20);
            this.magicPointsText.TabIndex = 13;
            this.magicPointsText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numberText_KeyPress);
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
            // attackPowerText
            // 
            this.attackPowerText.Location = new System.Drawing.Point(290, 152);
            this.attackPowerText.MaxLength = 9;
            this.attackPowerText.Name = "attackPowerText";
            this.attackPowerText.Size = new System.Drawing.Size(100, 20);
            this.attackPowerText.TabIndex = 15;
            this.attackPowerText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numberText_KeyPress);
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
            // defenseText
            // 
            this.defenseText.Location = new System.Drawing.Point(290, 180);
            this.defenseText.MaxLength = 9;
            this.defenseText.Name = "defenseText";
            this.defenseText.Size = new System.Drawing.Size(100, 20);
            this.defenseText.TabIndex = 17;
            this.defenseText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numberText_KeyPress);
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
            // hitPercentText
            // 
            this.hitPercentText.Location = new System.Drawing.Point(290, 208);
            this.hitPercentText.MaxLength = 9;
            this.hitPercentText.Name = "hitPercentText";
            this.hitPercentText.Size = new System.Drawing.Size(100, 20);
            this.hitPercentText.TabIndex = 19;
            this.hitPercentText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numberText_KeyPress);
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
            // evadePercentText
            // 
            this.evadePercentText.Location = new System.Drawing.Point(290, 236);
            this.evadePercentText.MaxLength = 9;
            this.evadePercentText.Name = "evadePercentText";
            this.evadePercentText.Size = new System.Drawing.Size(100, 20);
            this.evadePercentText.TabIndex = 21;
            this.evadePercentText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numberText_KeyPress);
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
            // intelligenceText
            // 
            this.intelligenceText.Location = new System.Drawing.Point(290, 264);
            this.intelligenceText.MaxLength = 9;
            this.intelligenceText.Name = "intelligenceText";
            this.intelligenceText.Size = new System.Drawing.Size(100, 20);
            this.intelligenceText.TabIndex = 23;
            this.intelligenceText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numberText_KeyPress);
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
            // resistanceText
            // 
            this.resistanceText.Location = new System.Drawing.Point(290, 292);
            this.resistanceText.MaxLength = 9;
            this.resistanceText.Name = "resistanceText";
            this.resistanceText.Size = new System.Drawing.Size(100, 20);
            this.resistanceText.TabIndex = 25;
            this.resistanceText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numberText_KeyPress);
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
            // speedText
            // 
            this.speedText.Location = new System.Drawing.Point(290, 320);
            this.speedText.MaxLength = 9;
            this.speedText.Name = "speedText";
            this.speedText.Size = new System.Drawing.Size(100, 20);
            this.speedText.TabIndex = 27;
            this.speedText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numberText_KeyPress);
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
            // idleFramesText
            // 
            this.idleFramesText.Location = new System.Drawing.Point(550, 40);
            this.idleFramesText.MaxLength = 9;
            this.idleFramesText.Name = "idleFramesText";
            this.idleFramesText.Size = new System.Drawing.Size(120, 20);
            this.idleFramesText.TabIndex = 31;
            this.idleFramesText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numberText_KeyPress);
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
            // meleeFramesText
            // 
            this.meleeFramesText.Location = new System.Drawing.Point(550, 96);
            this.meleeFramesText.MaxLength = 9;
            this.meleeFramesText.Name = "meleeFramesText";
            this.meleeFramesText.Size = new System.Drawing.Size(120, 20);
            this.meleeFramesText.TabIndex = 35;
            this.meleeFramesText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numberText_KeyPress);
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
            // spellCastingFramesText
            // 
            this.spellCastingFramesText.Location = new System.Drawing.Point(550, 152);
            this.spellCastingFramesText.MaxLength = 9;
            this.spellCastingFramesText.Name = "spellCastingFramesText";
            this.spellCastingFramesText.Size = new System.Drawing.Size(120, 20);
            this.spellCastingFramesText.TabIndex = 39;
            this.spellCastingFramesText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numberText_KeyPress);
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
            // spellCompleteFramesText
            // 
            this.spellCompleteFramesText.Location = new System.Drawing.Point(550, 208);
            this.spellCompleteFramesText.MaxLength = 9;
            this.spellCompleteFramesText.Name = "spellCompleteFramesText";
            this.spellCompleteFramesText.Size = new System.Drawing.Size(120, 20);
            this.spellCompleteFramesText.TabIndex = 43;
            this.spellCompleteFramesText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numberText_KeyPress);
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
            // deathFramesText
            // 
            this.deathFramesText.Location = new System.Drawing.Point(550, 264);
            this.deathFramesText.MaxLength = 9;
            this.deathFramesText.Name = "deathFramesText";
            this.deathFramesText.Size = new System.Drawing.Size(120, 20);
            this.deathFramesText.TabIndex = 47;
            this.deathFramesText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numberText_KeyPress);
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
            this.Controls.Add(this.deathFramesText);
            this.Controls.Add(this.label23);
            this.Controls.Add(this.deathAnimationText);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.spellCompleteFramesText);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.spellCompleteAnimationText);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.spellCastingFramesText);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.spellCastingAnimationText);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.meleeFramesText);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.meleeAnimationText);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.idleFramesText);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.idleAnimationText);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.speedText);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.resistanceText);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.intelligenceText);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.evadePercentText);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.hitPercentText);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.defenseText);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.attackPowerText);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.magicPointsText);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.hitPointsText);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.levelText);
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
        private System.Windows.Forms.TextBox levelText;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox hitPointsText;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox magicPointsText;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox attackPowerText;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox defenseText;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox hitPercentText;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox evadePercentText;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox intelligenceText;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox resistanceText;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox speedText;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox idleAnimationText;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox idleFramesText;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox meleeAnimationText;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox meleeFramesText;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox spellCastingAnimationText;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox spellCastingFramesText;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox spellCompleteAnimationText;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox spellCompleteFramesText;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox deathAnimationText;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox deathFramesText;
    }
}
