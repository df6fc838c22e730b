/*
 * A dialog collecting a particle description: name, type (only "Fire" is listed), minimum and
 * maximum trajectory vectors, and a size range. It opens blank with the designer defaults through
 * CreateInstance, which allows one blank instance at a time. It can also be pre-filled from an
 * existing emitter's description through the public constructor. The vector properties parse their
 * text boxes on each read, so bad input surfaces only when a caller reads them.
 */
using System.Windows.Forms;
using Microsoft.Xna.Framework;
using ParadigmEngine.ParticleSystem;

namespace Paradigm
{
    public class NewParticle : Form
    {
        #region Fields
        private static NewParticle formInstance = null;
        #endregion

        #region Properties
        public string ParticleName { get { return nameText.Text; } }
        public string Type { get { return typeCombo.Text; } }
        public Vector2 TrajectoryMinValues { get { return ReadVector(trajectoryMinXText, trajectoryMinYText); } }
        public Vector2 TrajectoryMaxValues { get { return ReadVector(trajectoryMaxXText, trajectoryMaxYText); } }
        /// <summary>
        /// X holds the minimum size and Y the maximum size, read from the two size boxes.
        /// </summary>
        public Vector2 SizeRange { get { return ReadVector(sizeMinText, sizeMaxText); } }
        #endregion

        #region Constructors/Destructors
        /// <summary>
        /// Private constructor b/c a new particle is made by one form at a time.
        /// </summary>
        private NewParticle()
        {
            InitializeComponent();
            // Only the form held in the static slot clears it. A form built from an emitter is
            // never stored there, so closing it leaves an open blank form's slot untouched.
            this.FormClosed += delegate { if (formInstance == this) formInstance = null; };
        }

        /// <summary>
        /// Edits the description of an emitter.
        /// </summary>
        public NewParticle(ParticleEmitter emitter) : this()
        {
            nameText.Text = emitter.ParticleDesc.Name;
            typeCombo.Text = emitter.ParticleDesc.Type;
            // ToString and float.Parse in ReadVector both use the current culture, so the decimal
            // separator written here parses back.
            trajectoryMinXText.Text = emitter.ParticleDesc.TrajectoryMin.X.ToString();
            trajectoryMinYText.Text = emitter.ParticleDesc.TrajectoryMin.Y.ToString();
            trajectoryMaxXText.Text = emitter.ParticleDesc.TrajectoryMax.X.ToString();
            trajectoryMaxYText.Text = emitter.ParticleDesc.TrajectoryMax.Y.ToString();
            sizeMinText.Text = emitter.ParticleDesc.SizeRange.X.ToString();
            sizeMaxText.Text = emitter.ParticleDesc.SizeRange.Y.ToString();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Reads a vector from two text fields; throws if one is not a number.
        /// </summary>
        private static Vector2 ReadVector(TextBox x, TextBox y)
        {
            // float.Parse throws FormatException on empty or non-numeric text such as "abc". Under
            // a culture that uses a dot separator, "0.5" parses to 0.5.
            return new Vector2(float.Parse(x.Text), float.Parse(y.Text));
        }
        #endregion

        /// <summary>
        /// Creates a form instance.
        /// </summary>
        /// <returns>A form instance if it doesn't exist yet or null if one does.</returns>
        public static NewParticle CreateInstance()
        {
            // This returns null while a blank form is open, so a caller has to check the result
            // before showing it.
            if (formInstance == null)
            {
                formInstance = new NewParticle();
                return formInstance;
            }

            return null;
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.nameText = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.typeCombo = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.trajectoryMinXText = new System.Windows.Forms.TextBox();
            this.trajectoryMinYText = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.trajectoryMaxXText = new System.Windows.Forms.TextBox();
            this.trajectoryMaxYText = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.sizeMinText = new System.Windows.Forms.TextBox();
            this.sizeMaxText = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Name:";
            // 
            // nameText
            // 
            this.nameText.Location = new System.Drawing.Point(110, 12);
            this.nameText.Name = "nameText";
            this.nameText.Size = new System.Drawing.Size(136, 20);
            this.nameText.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(34, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Type:";
            // 
            // typeCombo
            // 
            this.typeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.typeCombo.Items.AddRange(new object[] {
            "Fire"});
            this.typeCombo.Location = new System.Drawing.Point(110, 38);
            this.typeCombo.Name = "typeCombo";
            this.typeCombo.Size = new System.Drawing.Size(136, 21);
            this.typeCombo.TabIndex = 3;
            this.typeCombo.SelectedIndex = 0;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 68);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(80, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Trajectory Min:";
            // 
            // trajectoryMinXText
            // 
            this.trajectoryMinXText.Location = new System.Drawing.Point(110, 65);
            this.trajectoryMinXText.Name = "trajectoryMinXText";
            this.trajectoryMinXText.Size = new System.Drawing.Size(65, 20);
            this.trajectoryMinXText.TabIndex = 5;
            this.trajectoryMinXText.Text = "-20";
            // 
            // trajectoryMinYText
            // 
            this.trajectoryMinYText.Location = new System.Drawing.Point(181, 65);
            this.trajectoryMinYText.Name = "trajectoryMinYText";
            this.trajectoryMinYText.Size = new System.Drawing.Size(65, 20);
            this.trajectoryMinYText.TabIndex = 6;
            this.trajectoryMinYText.Text = "-100";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 94);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(83, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Trajectory Max:";
            // 
            // trajectoryMaxXText
            // 
            this.trajectoryMaxXText.Location = new System.Drawing.Point(110, 91);
            this.trajectoryMaxXText.Name = "trajectoryMaxXText";
            this.trajectoryMaxXText.Size = new System.Drawing.Size(65, 20);
            this.trajectoryMaxXText.TabIndex = 8;
            this.trajectoryMaxXText.Text = "20";
            // 
            // trajectoryMaxYText
            // 
            this.trajectoryMaxYText.Location = new System.Drawing.Point(181, 91);
            this.trajectoryMaxYText.Name = "trajectoryMaxYText";
            this.trajectoryMaxYText.Size = new System.Drawing.Size(65, 20);
            this.trajectoryMaxYText.TabIndex = 9;
            this.trajectoryMaxYText.Text = "-50";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 120);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "Size Range:";
            // 
            // sizeMinText
            // 
            this.sizeMinText.Location = new System.Drawing.Point(110, 117);
            this.sizeMinText.Name = "sizeMinText";
            this.sizeMinText.Size = new System.Drawing.Size(65, 20);
            this.sizeMinText.TabIndex = 11;
            this.sizeMinText.Text = "0.5";
            // 
            // sizeMaxText
            // 
            this.sizeMaxText.Location = new System.Drawing.Point(181, 117);
            this.sizeMaxText.Name = "sizeMaxText";
            this.sizeMaxText.Size = new System.Drawing.Size(65, 20);
            this.sizeMaxText.TabIndex = 12;
            this.sizeMaxText.Text = "1";
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(90, 150);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 13;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(171, 150);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 14;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // NewParticle
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(258, 185);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.nameText);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.typeCombo);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.trajectoryMinXText);
            this.Controls.Add(this.trajectoryMinYText);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.trajectoryMaxXText);
            this.Controls.Add(this.trajectoryMaxYText);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.sizeMinText);
            this.Controls.Add(this.sizeMaxText);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NewParticle";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Particle";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox nameText;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox typeCombo;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox trajectoryMinXText;
        private System.Windows.Forms.TextBox trajectoryMinYText;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox trajectoryMaxXText;
        private System.Windows.Forms.TextBox trajectoryMaxYText;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox sizeMinText;
        private System.Windows.Forms.TextBox sizeMaxText;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button cancelButton;
    }
}
