/*
 * Shows the lights of a LightLayer in a list and edits the color, brightness, cone attenuation,
 * radius and flicker of the selected light. Each edit is written straight into that light's
 * MapLight as the control changes. The form listens to the layer's NewLightSelected and
 * LightsUpdated events so it can move its selection or rebuild its list. While values are loaded
 * from a light, the control change handlers are detached so that loading does not write the values
 * back. Only one form can be open at a time; closing it releases that slot and its layer
 * subscriptions.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ParadigmCommon;

namespace Paradigm
{
    public class ManageLightsForm : Form
    {
        /// <summary>
        /// Holds the one open form. ManageLightsForm_FormClosed sets it back to null, which lets
        /// CreateInstance build a new form.
        /// </summary>
        private static ManageLightsForm formInstance = null;

        /// <summary>
        /// Returns a new form only when none is open and returns null otherwise, so callers must
        /// check the result before calling Show.
        /// </summary>
        public static ManageLightsForm CreateInstance(MainForm mainForm,
                                                      LightLayer lightLayer)
        {
            if (formInstance == null)
            {
                formInstance = new ManageLightsForm(mainForm, lightLayer);
                return formInstance;
            }
            else
            {
                return null;
            }
        }

        private System.ComponentModel.IContainer components = null;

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
            this.lightListBox = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.closeButton = new System.Windows.Forms.Button();
            this.radiusText = new Shorty.Windows.Forms.NumericTextBox();
            this.lightBrightnessText = new Shorty.Windows.Forms.NumericTextBox();
            this.colorButton = new System.Windows.Forms.Button();
            this.colorImage = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.attenuateConeCheck = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.flickerText = new Shorty.Windows.Forms.NumericTextBox();
            this.removeButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.colorImage)).BeginInit();
            this.SuspendLayout();
            // 
            // lightListBox
            // 
            this.lightListBox.FormattingEnabled = true;
            this.lightListBox.Location = new System.Drawing.Point(16, 34);
            this.lightListBox.Name = "lightListBox";
            this.lightListBox.Size = new System.Drawing.Size(73, 160);
            this.lightListBox.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(109, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Lights (click to select)";
            // 
            // closeButton
            // 
            this.closeButton.Location = new System.Drawing.Point(230, 217);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 6;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // radiusText
            // 
            this.radiusText.AllowNegative = false;
            this.radiusText.Location = new System.Drawing.Point(214, 113);
            this.radiusText.Name = "radiusText";
            this.radiusText.NumericPrecision = ((uint)(8u));
            this.radiusText.NumericScaleOnFocus = ((uint)(2u));
            this.radiusText.NumericScaleOnLostFocus = ((uint)(2u));
            this.radiusText.NumericValue = new decimal(new int[] {
            100,
            0,
            0,
            131072});
            this.radiusText.Size = new System.Drawing.Size(59, 20);
            this.radiusText.TabIndex = 4;
            this.radiusText.Text = "1.00";
            this.radiusText.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.radiusText.ZeroIsValid = false;
            // 
            // lightBrightnessText
            // 
            this.lightBrightnessText.AllowNegative = false;
            this.lightBrightnessText.Location = new System.Drawing.Point(214, 57);
            this.lightBrightnessText.Name = "lightBrightnessText";
            this.lightBrightnessText.NumericPrecision = ((uint)(8u));
            this.lightBrightnessText.NumericScaleOnFocus = ((uint)(2u));
            this.lightBrightnessText.NumericScaleOnLostFocus = ((uint)(2u));
            this.lightBrightnessText.NumericValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.lightBrightnessText.Size = new System.Drawing.Size(59, 20);
            this.lightBrightnessText.TabIndex = 2;
            this.lightBrightnessText.Text = "5.00";
            this.lightBrightnessText.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.lightBrightnessText.ZeroIsValid = false;
            // 
            // colorButton
            // 
            this.colorButton.Location = new System.Drawing.Point(240, 30);
            this.colorButton.Name = "colorButton";
            this.colorButton.Size = new System.Drawing.Size(65, 20);
            this.colorButton.TabIndex = 1;
            this.colorButton.Text = "Select";
            this.colorButton.UseVisualStyleBackColor = true;
            this.colorButton.Click += new System.EventHandler(this.colorButton_Click);
            // 
            // colorImage
            // 
            this.colorImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.colorImage.Location = new System.Drawing.Point(214, 31);
            this.colorImage.Name = "colorImage";
            this.colorImage.Size = new System.Drawing.Size(20, 20);
            this.colorImage.TabIndex = 22;
            this.colorImage.TabStop = false;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(89, 116);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(119, 35);
            this.label4.TabIndex = 21;
            this.label4.Text = "Radius:\r\n(Used with attenuation)";
            this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(123, 60);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(85, 13);
            this.label3.TabIndex = 20;
            this.label3.Text = "Light Brightness:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(148, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 13);
            this.label2.TabIndex = 19;
            this.label2.Text = "Light Color:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(124, 93);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(84, 13);
            this.label5.TabIndex = 26;
            this.label5.Text = "Attenuate Cone:";
            // 
            // attenuateConeCheck
            // 
            this.attenuateConeCheck.AutoSize = true;
            this.attenuateConeCheck.Location = new System.Drawing.Point(214, 93);
            this.attenuateConeCheck.Name = "attenuateConeCheck";
            this.attenuateConeCheck.Size = new System.Drawing.Size(15, 14);
            this.attenuateConeCheck.TabIndex = 3;
            this.attenuateConeCheck.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(128, 158);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(80, 26);
            this.label6.TabIndex = 28;
            this.label6.Text = "Flicker Amount:\r\n(0 for no flicker)";
            this.label6.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // flickerText
            // 
            this.flickerText.AllowNegative = false;
            this.flickerText.Location = new System.Drawing.Point(214, 155);
            this.flickerText.Name = "flickerText";
            this.flickerText.NumericPrecision = ((uint)(8u));
            this.flickerText.NumericScaleOnFocus = ((uint)(2u));
            this.flickerText.NumericScaleOnLostFocus = ((uint)(2u));
            this.flickerText.NumericValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.flickerText.Size = new System.Drawing.Size(59, 20);
            this.flickerText.TabIndex = 5;
            this.flickerText.Text = "0.00";
            this.flickerText.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.flickerText.ZeroIsValid = true;
            // 
            // removeButton
            // 
            this.removeButton.Location = new System.Drawing.Point(16, 201);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(73, 39);
            this.removeButton.TabIndex = 29;
            this.removeButton.Text = "Remove Light";
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // ManageLightsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(317, 262);
            this.Controls.Add(this.removeButton);
            this.Controls.Add(this.flickerText);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.attenuateConeCheck);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.radiusText);
            this.Controls.Add(this.lightBrightnessText);
            this.Controls.Add(this.colorButton);
            this.Controls.Add(this.colorImage);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lightListBox);
            this.MaximizeBox = false;
            this.Name = "ManageLightsForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Manage Lights";
            ((System.ComponentModel.ISupportInitialize)(this.colorImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ListBox lightListBox;
        private Label label1;
        private Button closeButton;
        private Shorty.Windows.Forms.NumericTextBox radiusText;
        private Shorty.Windows.Forms.NumericTextBox lightBrightnessText;
        private Button colorButton;
        private PictureBox colorImage;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label label5;
        private CheckBox attenuateConeCheck;
        private Label label6;
        private Shorty.Windows.Forms.NumericTextBox flickerText;
        private Button removeButton;

        private MainForm mainForm;
        private LightLayer lightLayer;

        /// <summary>
        /// InitializeComponent must run first, because InitializeFormControls fills controls that
        /// it creates.
        /// </summary>
        private ManageLightsForm(MainForm mainForm, LightLayer lightLayer)
        {
            InitializeComponent();

            this.mainForm = mainForm;
            this.lightLayer = lightLayer;

            InitializeFormControls();

            this.FormClosed += new FormClosedEventHandler(ManageLightsForm_FormClosed);
            this.lightListBox.SelectedIndexChanged += 
                new EventHandler(lightListBox_SelectedIndexChanged);

            // These subscriptions keep the form reachable from the layer until
            // ManageLightsForm_FormClosed removes them.
            lightLayer.NewLightSelected += new DataUpdatedEvent(lightLayer_NewLightSelected);
            lightLayer.LightsUpdated += new DataUpdatedEvent(lightLayer_LightsUpdated);
        }

        #region Form Initialization

        /// <summary>
        /// Adds one list entry per light, in LightList order. Because of this, a list-box index is
        /// also the LightList index that every handler below uses to find its light.
        /// </summary>
        private void InitializeFormControls()
        {
            lightListBox.Items.Clear();

            for (int i = 0; i < lightLayer.LightList.Count; i++)
            {
                MapLight light = lightLayer.LightList[i];
                lightListBox.Items.Add("Light " + light.Light.ID);
            }

            // Clearing the items drops the list selection, so the layer's selected light is
            // selected again here.
            UpdateLightSelection();
        }

        #endregion

        #region Events

        private void lightLayer_NewLightSelected(object sender)
        {
            UpdateLightSelection();
        }

        private void lightLayer_LightsUpdated(object sender)
        {
            InitializeFormControls();
        }
     
        #endregion

        #region Helper Functions

        /// <summary>
        /// Checks every light in turn, and each selected one sets the list selection and loads its
        /// values. If several lights are selected the last one wins, and if none is selected the
        /// list selection is left as it is. Setting SelectedIndex can raise SelectedIndexChanged,
        /// which passes the same index back to lightLayer.SelectLight.
        /// </summary>
        private void UpdateLightSelection()
        {
            for (int i = 0; i < lightLayer.LightList.Count; i++)
            {
                MapLight light = lightLayer.LightList[i];

                if (light.IsSelected)
                {
                    lightListBox.SelectedIndex = i;
                    GetLightInfo(i);
                }
            }
        }

        private void GetLightInfo(int index)
        {
            // Detaching first stops the Text and Checked assignments below from firing the change
            // handlers, which would otherwise write the values straight back into the light.
            UnHookEvents();

            MapLight light = lightLayer.LightList[index];

            colorImage.BackColor = ColorHelper.Vec4ToDrawing(light.Light.Color);
            lightBrightnessText.Text = light.Light.Brightness.ToString();
            attenuateConeCheck.Checked = light.Light.AttenuateCone;
            radiusText.Text = light.Light.Radius.ToString();
            flickerText.Text = light.Light.Flicker.ToString();

            // HookEvents is only called here, after UnHookEvents, so each handler is attached at
            // most once.
            HookEvents();
        }

        private void HookEvents()
        {
            lightBrightnessText.TextChanged +=
                new EventHandler(lightBrightnessText_TextChanged);
            radiusText.TextChanged += new EventHandler(radiusText_TextChanged);
            flickerText.TextChanged += new EventHandler(flickerText_TextChanged);
            attenuateConeCheck.CheckedChanged +=
                new EventHandler(attenuateConeCheck_CheckedChanged);
        }

        /// <summary>
        /// Removing a handler that was never attached has no effect, so this can run before the
        /// first HookEvents.
        /// </summary>
        private void UnHookEvents()
        {
            lightBrightnessText.TextChanged -=
                new EventHandler(lightBrightnessText_TextChanged);
            radiusText.TextChanged -= new EventHandler(radiusText_TextChanged);
            flickerText.TextChanged -= new EventHandler(flickerText_TextChanged);
            attenuateConeCheck.CheckedChanged -=
                new EventHandler(attenuateConeCheck_CheckedChanged);
        }

        #endregion

        private void lightListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index is passed on even when it is -1, which happens when the list has no
            // selection; values are loaded only for a real index.
            lightLayer.SelectLight(lightListBox.SelectedIndex);
            if (lightListBox.SelectedIndex >= 0)
            {
                GetLightInfo(lightListBox.SelectedIndex);
            }
        }

        /// <summary>
        /// The dialog starts from the swatch color. After Cancel it still holds that preset color,
        /// so the swatch keeps its current color.
        /// </summary>
        private void colorButton_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            colorDialog.FullOpen = true;
            colorDialog.Color = colorImage.BackColor;
            colorDialog.ShowDialog();
            colorImage.BackColor = colorDialog.Color;
            colorDialog.Dispose();

            if (lightListBox.SelectedIndex >= 0)
            {
                MapLight light = lightLayer.LightList[lightListBox.SelectedIndex];
                // The color is converted from the swatch's Drawing color back into the light's
                // vector form.
                light.Light.Color = ColorHelper.DrawingToVec4(colorImage.BackColor);
            }
        }

        /// <summary>
        /// NumericValue is a decimal, so it is turned into a double and then a float. For example,
        /// the text "5.00" becomes 5m and then 5.0f.
        /// </summary>
        private void lightBrightnessText_TextChanged(object sender, EventArgs e)
        {
            if (lightListBox.SelectedIndex >= 0)
            {
                MapLight light = lightLayer.LightList[lightListBox.SelectedIndex];
                light.Light.Brightness =
                    (float)Convert.ToDouble(lightBrightnessText.NumericValue);
            }
        }

        private void radiusText_TextChanged(object sender, EventArgs e)
        {
            if (lightListBox.SelectedIndex >= 0)
            {
                MapLight light = lightLayer.LightList[lightListBox.SelectedIndex];
                light.Light.Radius = (float)Convert.ToDouble(radiusText.NumericValue);
            }
        }

        /// <summary>
        /// Like the numeric handlers, this does nothing while no list entry is selected.
        /// </summary>
        private void attenuateConeCheck_CheckedChanged(object sender, EventArgs e)
        {
            if (lightListBox.SelectedIndex >= 0)
            {
                MapLight light = lightLayer.LightList[lightListBox.SelectedIndex];
                light.Light.AttenuateCone = attenuateConeCheck.Checked;
            }
        }

        private void flickerText_TextChanged(object sender, EventArgs e)
        {
            if (lightListBox.SelectedIndex >= 0)
            {
                MapLight light = lightLayer.LightList[lightListBox.SelectedIndex];
                light.Light.Flicker =
                    (float)Convert.ToDouble(flickerText.NumericValue);
            }
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when no entry is selected, so nothing is removed in that case.
            if (lightListBox.SelectedIndex > -1)
            {
                lightLayer.RemoveLight(lightListBox.SelectedIndex);
            }
        }

        /// <summary>
        /// Unsubscribing stops the layer from calling into a closed form, and clearing formInstance
        /// lets CreateInstance build a new one.
        /// </summary>
        private void ManageLightsForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            lightLayer.NewLightSelected -= new DataUpdatedEvent(lightLayer_NewLightSelected);
            lightLayer.LightsUpdated -= new DataUpdatedEvent(lightLayer_LightsUpdated);
            formInstance = null;
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            // Closing the form raises FormClosed, which runs the cleanup in
            // ManageLightsForm_FormClosed.
            this.Close();
        }
    }
}
