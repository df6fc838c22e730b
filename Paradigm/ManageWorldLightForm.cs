/*
 * Dialog that edits a LightParams object's ambient colour, ambient brightness and boost in place.
 * Each change is written straight into the object as it happens, so there is no cancel, and Ok
 * only closes the form. The controls are filled from lightParams before the TextChanged handlers
 * are attached, so the initial fill does not write values back. Only one instance can be open at a
 * time: CreateInstance returns null while the static instance exists, and FormClosed clears it.
 */
#region Using Statements
using System;
using System.Windows.Forms;
using Paradigm.Shorty.Windows.Forms; // To use NumericTextBox
using ParadigmEngine.DeferredRenderer;
using ParadigmCommon;
#endregion

namespace Paradigm
{
    public class ManageWorldLightForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.PictureBox colorImage;
        private System.Windows.Forms.Button colorButton;
        private Paradigm.Shorty.Windows.Forms.NumericTextBox ambientBrightnessText;
        private Paradigm.Shorty.Windows.Forms.NumericTextBox overallLightingBoostText;
        private System.Windows.Forms.Button okButton;
        private MainForm mainForm;
        private LightParams lightParams;
        private static ManageWorldLightForm formInstance;

        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.colorImage = new System.Windows.Forms.PictureBox();
            this.colorButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.overallLightingBoostText = new Paradigm.Shorty.Windows.Forms.NumericTextBox();
            this.ambientBrightnessText = new Paradigm.Shorty.Windows.Forms.NumericTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.colorImage)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(234, 28);
            this.label1.TabIndex = 0;
            this.label1.Text = "Using this form you can manage world ambient lighting for the current map.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(48, 62);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(75, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Ambient Color:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(23, 88);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Ambient Brightness:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(10, 116);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(113, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Overall Lighting Boost:";
            // 
            // colorImage
            // 
            this.colorImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorImage.Location = new System.Drawing.Point(129, 59);
            this.colorImage.Name = "colorImage";
            this.colorImage.Size = new System.Drawing.Size(20, 20);
            this.colorImage.TabIndex = 13;
            this.colorImage.TabStop = false;
            // 
            // colorButton
            // 
            this.colorButton.Location = new System.Drawing.Point(155, 58);
            this.colorButton.Name = "colorButton";
            this.colorButton.Size = new System.Drawing.Size(65, 20);
            this.colorButton.TabIndex = 14;
            this.colorButton.Text = "Select";
            this.colorButton.UseVisualStyleBackColor = true;
            this.colorButton.Click += new System.EventHandler(this.colorButton_Click);
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(88, 150);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 19;
            this.okButton.Text = "Ok";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // overallLightingBoostText
            // 
            this.overallLightingBoostText.AllowNegative = false;
            this.overallLightingBoostText.Location = new System.Drawing.Point(129, 113);
            this.overallLightingBoostText.Name = "overallLightingBoostText";
            this.overallLightingBoostText.NumericPrecision = 8;
            this.overallLightingBoostText.NumericScaleOnFocus = 2;
            this.overallLightingBoostText.NumericScaleOnLostFocus = 2;
            this.overallLightingBoostText.NumericValue = new decimal(new int[] {
            100,
            0,
            0,
            131072});
            this.overallLightingBoostText.Size = new System.Drawing.Size(59, 20);
            this.overallLightingBoostText.TabIndex = 18;
            this.overallLightingBoostText.Text = "1.00";
            this.overallLightingBoostText.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.overallLightingBoostText.ZeroIsValid = false;
            // 
            // ambientBrightnessText
            // 
            this.ambientBrightnessText.AllowNegative = false;
            this.ambientBrightnessText.Location = new System.Drawing.Point(129, 85);
            this.ambientBrightnessText.Name = "ambientBrightnessText";
            this.ambientBrightnessText.NumericPrecision = 8;
            this.ambientBrightnessText.NumericScaleOnFocus = 2;
            this.ambientBrightnessText.NumericScaleOnLostFocus = 2;
            this.ambientBrightnessText.NumericValue = new decimal(new int[] {
            100,
            0,
            0,
            131072});
            this.ambientBrightnessText.Size = new System.Drawing.Size(59, 20);
            this.ambientBrightnessText.TabIndex = 17;
            this.ambientBrightnessText.Text = "1.00";
            this.ambientBrightnessText.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ambientBrightnessText.ZeroIsValid = true;
            // 
            // ManageWorldLightForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(251, 191);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.overallLightingBoostText);
            this.Controls.Add(this.ambientBrightnessText);
            this.Controls.Add(this.colorButton);
            this.Controls.Add(this.colorImage);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "ManageWorldLightForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Manage World Light";
            ((System.ComponentModel.ISupportInitialize)(this.colorImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public static ManageWorldLightForm CreateInstance(MainForm mainForm, LightParams lightParams)
        {
            if (formInstance == null)
            {
                // Callers must check for null, because a second request while the dialog is open
                // yields nothing.
                formInstance = new ManageWorldLightForm(mainForm, lightParams);
                return formInstance;
            }
            return null;
        }

        private System.ComponentModel.IContainer components = null;

        private ManageWorldLightForm(MainForm mainForm, LightParams lightParams)
        {
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Assignments
            this.mainForm = mainForm;
            this.lightParams = lightParams;
            // This must run before the handlers below are attached, or setting Text would
            // immediately write the parsed values back into lightParams.
            InitializeFormControls();

            // Events
            this.FormClosed += new FormClosedEventHandler(ManageWorldLightForm_FormClosed);
            ambientBrightnessText.TextChanged += new EventHandler(ambientBrightnessText_TextChanged);
            overallLightingBoostText.TextChanged += new EventHandler(overallLightingBoostText_TextChanged);
        }

        // Functions
        private void InitializeFormControls()
        {
            colorImage.BackColor = ColorHelper.Vec4ToDrawing(lightParams.AmbientColor);
            ambientBrightnessText.Text = lightParams.AmbientBrightness.ToString();
            overallLightingBoostText.Text = lightParams.Boost.ToString();
        }

        // Events and sub-functions
        private void colorButton_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.FullOpen = true;
            colorDialog.Color = colorImage.BackColor;
            // The dialog result is not checked. On cancel, Color keeps the value assigned above,
            // so the stored colour is rewritten unchanged.
            colorDialog.ShowDialog();
            
            colorImage.BackColor = colorDialog.Color;
            colorDialog.Dispose();
            lightParams.AmbientColor = ColorHelper.DrawingToVec4(colorImage.BackColor);
        }
        private void ambientBrightnessText_TextChanged(object sender, EventArgs e)
        {
            // The decimal value is converted through double to float. Both boxes reject negatives,
            // and the boost box also rejects zero while the brightness box accepts it.
            lightParams.AmbientBrightness = (float)Convert.ToDouble(ambientBrightnessText.NumericValue);
        }
        private void overallLightingBoostText_TextChanged(object sender, EventArgs e)
        {
            lightParams.Boost = (float)Convert.ToDouble(overallLightingBoostText.NumericValue);
        }

        private void ManageWorldLightForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clearing the static instance lets the next CreateInstance call build a fresh dialog.
            formInstance = null;
        }
        private void okButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
