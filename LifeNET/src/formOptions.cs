/*
 * Provides a modal options dialog that edits the settings of a LifeControl and the Interval of a
 * WinForms Timer. The two-argument constructor copies the current settings into the controls,
 * turning stored values into track bar positions. The Scroll and CheckedChanged handlers keep the
 * readout labels and the linked field-size bars in step through UpdateControls. buttonOK_Click
 * maps the positions back and writes every setting at once, so cancelling or closing the dialog
 * leaves the control and timer unchanged.
 */
using Lormenix.Life;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LifeNET
{
    public class formOptions : Form
    {
        #region Controls

        Label labelFillDensityTitle;

        Label labelFillDensity;

        TrackBar trackBarFillDensity;

        TrackBar trackBarRandomLife;

        Label labelRandomLife;

        Label labelRandomLifeTitle;

        TrackBar trackBarSpeed;

        Label labelSpeed;

        Label labelSpeedTitle;

        Label labelCellShape;

        ComboBox comboBoxCellShape;

        Label labelCellSizeTitle;

        TrackBar trackBarCellSize;

        Label labelCellSize;

        Label labelFieldWidth;

        Label labelFieldWidthTitle;

        CheckBox checkBoxSquareField;

        Label labelFieldHeight;

        TrackBar trackBarFieldHeight;

        Label labelFieldHeightTitle;

        Label labelBackground;

        Label labelGrid;

        Label labelSurvive;

        Label labelOvercrowding;

        Label labelLoneliness;

        CheckBox checkBoxShowDying;

        CheckBox checkBoxShowGrid;

        Button buttonOK;

        Button buttonCancel;

        TrackBar trackBarFieldWidth;

        CheckBox checkBoxClosedField;

        Button buttonBackground;

        Button buttonGrid;

        Button buttonSurvive;

        Button buttonOvercrowding;

        Button buttonLoneliness;

        ColorDialog colorDialog;

        #endregion

        /// <summary>
        /// Set only by the two-argument constructor; buttonOK_Click writes all settings back into
        /// it.
        /// </summary>
        LifeControl LifeCtrl;

        /// <summary>
        /// Only its Interval is read and written, in milliseconds, as the speed setting.
        /// </summary>
        System.Windows.Forms.Timer LifeTimer;

        /// <summary>
        /// Disposes the components container when disposing, then lets the base Form dispose the
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Minimum and Maximum set here bound what the constructor may assign: fill density
        /// 0–5, random life 0–5, speed 0–7, cell size 4–32, field width and height 8–256. Setting a
        /// TrackBar Value outside its range throws ArgumentOutOfRangeException.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelFillDensityTitle = new System.Windows.Forms.Label();
            this.labelFillDensity = new System.Windows.Forms.Label();
            this.trackBarFillDensity = new System.Windows.Forms.TrackBar();
            this.trackBarRandomLife = new System.Windows.Forms.TrackBar();
            this.labelRandomLife = new System.Windows.Forms.Label();
            this.labelRandomLifeTitle = new System.Windows.Forms.Label();
            this.trackBarSpeed = new System.Windows.Forms.TrackBar();
            this.labelSpeed = new System.Windows.Forms.Label();
            this.labelSpeedTitle = new System.Windows.Forms.Label();
            this.labelCellShape = new System.Windows.Forms.Label();
            this.comboBoxCellShape = new System.Windows.Forms.ComboBox();
            this.labelCellSizeTitle = new System.Windows.Forms.Label();
            this.trackBarCellSize = new System.Windows.Forms.TrackBar();
            this.labelCellSize = new System.Windows.Forms.Label();
            this.labelFieldWidth = new System.Windows.Forms.Label();
            this.labelFieldWidthTitle = new System.Windows.Forms.Label();
            this.checkBoxSquareField = new System.Windows.Forms.CheckBox();
            this.labelFieldHeight = new System.Windows.Forms.Label();
            this.trackBarFieldHeight = new System.Windows.Forms.TrackBar();
            this.labelFieldHeightTitle = new System.Windows.Forms.Label();
            this.labelBackground = new System.Windows.Forms.Label();
            this.labelGrid = new System.Windows.Forms.Label();
            this.labelSurvive = new System.Windows.Forms.Label();
            this.labelOvercrowding = new System.Windows.Forms.Label();
            this.labelLoneliness = new System.Windows.Forms.Label();
            this.checkBoxShowDying = new System.Windows.Forms.CheckBox();
            this.checkBoxShowGrid = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.trackBarFieldWidth = new System.Windows.Forms.TrackBar();
            this.checkBoxClosedField = new System.Windows.Forms.CheckBox();
            this.buttonBackground = new System.Windows.Forms.Button();
            this.buttonGrid = new System.Windows.Forms.Button();
            this.buttonSurvive = new System.Windows.Forms.Button();
            this.buttonOvercrowding = new System.Windows.Forms.Button();
            this.buttonLoneliness = new System.Windows.Forms.Button();
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarFillDensity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarRandomLife)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarCellSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarFieldHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarFieldWidth)).BeginInit();
            this.SuspendLayout();
            // 
            // labelFillDensityTitle
            // 
            this.labelFillDensityTitle.AutoSize = true;
            this.labelFillDensityTitle.Location = new System.Drawing.Point(12, 9);
            this.labelFillDensityTitle.Name = "labelFillDensityTitle";
            this.labelFillDensityTitle.Size = new System.Drawing.Size(69, 18);
            this.labelFillDensityTitle.TabIndex = 18;
            this.labelFillDensityTitle.Text = "fill density";
            // 
            // labelFillDensity
            // 
            this.labelFillDensity.Location = new System.Drawing.Point(87, 9);
            this.labelFillDensity.Name = "labelFillDensity";
            this.labelFillDensity.Size = new System.Drawing.Size(74, 18);
            this.labelFillDensity.TabIndex = 19;
            this.labelFillDensity.Text = "20%";
            this.labelFillDensity.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // trackBarFillDensity
            // 
            this.trackBarFillDensity.AutoSize = false;
            this.trackBarFillDensity.Location = new System.Drawing.Point(9, 27);
            this.trackBarFillDensity.Margin = new System.Windows.Forms.Padding(0);
            this.trackBarFillDensity.Maximum = 5;
            this.trackBarFillDensity.Name = "trackBarFillDensity";
            this.trackBarFillDensity.Size = new System.Drawing.Size(152, 41);
            this.trackBarFillDensity.TabIndex = 0;
            this.trackBarFillDensity.Value = 2;
            this.trackBarFillDensity.Scroll += new System.EventHandler(this.trackBarFillDensity_Scroll);
            // 
            // trackBarRandomLife
            // 
            this.trackBarRandomLife.AutoSize = false;
            this.trackBarRandomLife.Location = new System.Drawing.Point(196, 27);
            this.trackBarRandomLife.Margin = new System.Windows.Forms.Padding(0);
            this.trackBarRandomLife.Maximum = 5;
            this.trackBarRandomLife.Name = "trackBarRandomLife";
            this.trackBarRandomLife.Size = new System.Drawing.Size(152, 41);
            this.trackBarRandomLife.TabIndex = 1;
            this.trackBarRandomLife.Scroll += new System.EventHandler(this.trackBarRandomLife_Scroll);
            // 
            // labelRandomLife
            // 
            this.labelRandomLife.Location = new System.Drawing.Point(274, 9);
            this.labelRandomLife.Name = "labelRandomLife";
            this.labelRandomLife.Size = new System.Drawing.Size(74, 18);
            this.labelRandomLife.TabIndex = 21;
            this.labelRandomLife.Text = "0";
            this.labelRandomLife.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelRandomLifeTitle
            // 
            this.labelRandomLifeTitle.AutoSize = true;
            this.labelRandomLifeTitle.Location = new System.Drawing.Point(199, 9);
            this.labelRandomLifeTitle.Name = "labelRandomLifeTitle";
            this.labelRandomLifeTitle.Size = new System.Drawing.Size(75, 18);
            this.labelRandomLifeTitle.TabIndex = 20;
            this.labelRandomLifeTitle.Text = "random life";
            // 
            // trackBarSpeed
            // 
            this.trackBarSpeed.AutoSize = false;
            this.trackBarSpeed.Location = new System.Drawing.Point(371, 27);
            this.trackBarSpeed.Margin = new System.Windows.Forms.Padding(0);
            this.trackBarSpeed.Maximum = 7;
            this.trackBarSpeed.Name = "trackBarSpeed";
            this.trackBarSpeed.Size = new System.Drawing.Size(152, 41);
            this.trackBarSpeed.TabIndex = 2;
            this.trackBarSpeed.Value = 2;
            this.trackBarSpeed.Scroll += new System.EventHandler(this.trackBarSpeed_Scroll);
            // 
            // labelSpeed
            // 
            this.labelSpeed.Location = new System.Drawing.Point(449, 9);
            this.labelSpeed.Name = "labelSpeed";
            this.labelSpeed.Size = new System.Drawing.Size(74, 18);
            this.labelSpeed.TabIndex = 23;
            this.labelSpeed.Text = "1/sec";
            this.labelSpeed.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelSpeedTitle
            // 
            this.labelSpeedTitle.AutoSize = true;
            this.labelSpeedTitle.Location = new System.Drawing.Point(374, 9);
            this.labelSpeedTitle.Name = "labelSpeedTitle";
            this.labelSpeedTitle.Size = new System.Drawing.Size(42, 18);
            this.labelSpeedTitle.TabIndex = 22;
            this.labelSpeedTitle.Text = "speed";
            // 
            // labelCellShape
            // 
            this.labelCellShape.AutoSize = true;
            this.labelCellShape.Location = new System.Drawing.Point(375, 93);
            this.labelCellShape.Name = "labelCellShape";
            this.labelCellShape.Size = new System.Drawing.Size(65, 18);
            this.labelCellShape.TabIndex = 33;
            this.labelCellShape.Text = "cell shape";
            // 
            // comboBoxCellShape
            // 
            this.comboBoxCellShape.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCellShape.FormattingEnabled = true;
            this.comboBoxCellShape.Items.AddRange(new object[] {
            "square",
            "circle"});
            this.comboBoxCellShape.Location = new System.Drawing.Point(378, 114);
            this.comboBoxCellShape.Name = "comboBoxCellShape";
            this.comboBoxCellShape.Size = new System.Drawing.Size(146, 26);
            this.comboBoxCellShape.TabIndex = 14;
            // 
            // labelCellSizeTitle
            // 
            this.labelCellSizeTitle.AutoSize = true;
            this.labelCellSizeTitle.Location = new System.Drawing.Point(374, 164);
            this.labelCellSizeTitle.Name = "labelCellSizeTitle";
            this.labelCellSizeTitle.Size = new System.Drawing.Size(54, 18);
            this.labelCellSizeTitle.TabIndex = 34;
            this.labelCellSizeTitle.Text = "cell size";
            // 
            // trackBarCellSize
            // 
            this.trackBarCellSize.LargeChange = 4;
            this.trackBarCellSize.Location = new System.Drawing.Point(371, 182);
            this.trackBarCellSize.Margin = new System.Windows.Forms.Padding(0);
            this.trackBarCellSize.Maximum = 32;
            this.trackBarCellSize.Minimum = 4;
            this.trackBarCellSize.Name = "trackBarCellSize";
            this.trackBarCellSize.Size = new System.Drawing.Size(152, 53);
            this.trackBarCellSize.TabIndex = 15;
            this.trackBarCellSize.TickFrequency = 2;
            this.trackBarCellSize.Value = 16;
            this.trackBarCellSize.Scroll += new System.EventHandler(this.trackBarCellSize_Scroll);
            // 
            // labelCellSize
            // 
            this.labelCellSize.Location = new System.Drawing.Point(449, 164);
            this.labelCellSize.Name = "labelCellSize";
            this.labelCellSize.Size = new System.Drawing.Size(74, 18);
            this.labelCellSize.TabIndex = 35;
            this.labelCellSize.Text = "16";
            this.labelCellSize.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelFieldWidth
            // 
            this.labelFieldWidth.Location = new System.Drawing.Point(274, 93);
            this.labelFieldWidth.Name = "labelFieldWidth";
            this.labelFieldWidth.Size = new System.Drawing.Size(74, 18);
            this.labelFieldWidth.TabIndex = 30;
            this.labelFieldWidth.Text = "32";
            this.labelFieldWidth.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelFieldWidthTitle
            // 
            this.labelFieldWidthTitle.AutoSize = true;
            this.labelFieldWidthTitle.Location = new System.Drawing.Point(199, 93);
            this.labelFieldWidthTitle.Name = "labelFieldWidthTitle";
            this.labelFieldWidthTitle.Size = new System.Drawing.Size(70, 18);
            this.labelFieldWidthTitle.TabIndex = 29;
            this.labelFieldWidthTitle.Text = "field width";
            // 
            // checkBoxSquareField
            // 
            this.checkBoxSquareField.AutoSize = true;
            this.checkBoxSquareField.Checked = true;
            this.checkBoxSquareField.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSquareField.Location = new System.Drawing.Point(202, 237);
            this.checkBoxSquareField.Name = "checkBoxSquareField";
            this.checkBoxSquareField.Size = new System.Drawing.Size(98, 22);
            this.checkBoxSquareField.TabIndex = 12;
            this.checkBoxSquareField.Text = "square field";
            this.checkBoxSquareField.UseVisualStyleBackColor = true;
            this.checkBoxSquareField.CheckedChanged += new System.EventHandler(this.checkBoxSquareField_CheckedChanged);
            // 
            // labelFieldHeight
            // 
            this.labelFieldHeight.Location = new System.Drawing.Point(274, 164);
            this.labelFieldHeight.Name = "labelFieldHeight";
            this.labelFieldHeight.Size = new System.Drawing.Size(74, 18);
            this.labelFieldHeight.TabIndex = 32;
            this.labelFieldHeight.Text = "32";
            this.labelFieldHeight.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // trackBarFieldHeight
            // 
            this.trackBarFieldHeight.LargeChange = 8;
            this.trackBarFieldHeight.Location = new System.Drawing.Point(196, 182);
            this.trackBarFieldHeight.Margin = new System.Windows.Forms.Padding(0);
            this.trackBarFieldHeight.Maximum = 256;
            this.trackBarFieldHeight.Minimum = 8;
            this.trackBarFieldHeight.Name = "trackBarFieldHeight";
            this.trackBarFieldHeight.Size = new System.Drawing.Size(152, 53);
            this.trackBarFieldHeight.TabIndex = 11;
            this.trackBarFieldHeight.TickFrequency = 32;
            this.trackBarFieldHeight.Value = 32;
            this.trackBarFieldHeight.Scroll += new System.EventHandler(this.trackBarFieldSize_Scroll);
            // 
            // labelFieldHeightTitle
            // 
            this.labelFieldHeightTitle.AutoSize = true;
            this.labelFieldHeightTitle.Location = new System.Drawing.Point(199, 164);
            this.labelFieldHeightTitle.Name = "labelFieldHeightTitle";
            this.labelFieldHeightTitle.Size = new System.Drawing.Size(75, 18);
            this.labelFieldHeightTitle.TabIndex = 31;
            this.labelFieldHeightTitle.Text = "field height";
            // 
            // labelBackground
            // 
            this.labelBackground.AutoSize = true;
            this.labelBackground.Location = new System.Drawing.Point(12, 93);
            this.labelBackground.Name = "labelBackground";
            this.labelBackground.Size = new System.Drawing.Size(75, 18);
            this.labelBackground.TabIndex = 24;
            this.labelBackground.Text = "background";
            // 
            // labelGrid
            // 
            this.labelGrid.AutoSize = true;
            this.labelGrid.Location = new System.Drawing.Point(12, 119);
            this.labelGrid.Name = "labelGrid";
            this.labelGrid.Size = new System.Drawing.Size(31, 18);
            this.labelGrid.TabIndex = 25;
            this.labelGrid.Text = "grid";
            // 
            // labelSurvive
            // 
            this.labelSurvive.AutoSize = true;
            this.labelSurvive.Location = new System.Drawing.Point(12, 145);
            this.labelSurvive.Name = "labelSurvive";
            this.labelSurvive.Size = new System.Drawing.Size(51, 18);
            this.labelSurvive.TabIndex = 26;
            this.labelSurvive.Text = "survive";
            // 
            // labelOvercrowding
            // 
            this.labelOvercrowding.AutoSize = true;
            this.labelOvercrowding.Location = new System.Drawing.Point(12, 171);
            this.labelOvercrowding.Name = "labelOvercrowding";
            this.labelOvercrowding.Size = new System.Drawing.Size(86, 18);
            this.labelOvercrowding.TabIndex = 27;
            this.labelOvercrowding.Text = "overcrowding";
            // 
            // labelLoneliness
            // 
            this.labelLoneliness.AutoSize = true;
            this.labelLoneliness.Location = new System.Drawing.Point(12, 197);
            this.labelLoneliness.Name = "labelLoneliness";
            this.labelLoneliness.Size = new System.Drawing.Size(65, 18);
            this.labelLoneliness.TabIndex = 28;
            this.labelLoneliness.Text = "loneliness";
            // 
            // checkBoxShowDying
            // 
            this.checkBoxShowDying.AutoSize = true;
            this.checkBoxShowDying.Checked = true;
            this.checkBoxShowDying.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxShowDying.Location = new System.Drawing.Point(15, 237);
            this.checkBoxShowDying.Name = "checkBoxShowDying";
            this.checkBoxShowDying.Size = new System.Drawing.Size(122, 22);
            this.checkBoxShowDying.TabIndex = 8;
            this.checkBoxShowDying.Text = "show dying cells";
            this.checkBoxShowDying.UseVisualStyleBackColor = true;
            // 
            // checkBoxShowGrid
            // 
            this.checkBoxShowGrid.AutoSize = true;
            this.checkBoxShowGrid.Checked = true;
            this.checkBoxShowGrid.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxShowGrid.Location = new System.Drawing.Point(15, 260);
            this.checkBoxShowGrid.Name = "checkBoxShowGrid";
            this.checkBoxShowGrid.Size = new System.Drawing.Size(85, 22);
            this.checkBoxShowGrid.TabIndex = 9;
            this.checkBoxShowGrid.Text = "show grid";
            this.checkBoxShowGrid.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(330, 306);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(94, 31);
            this.buttonOK.TabIndex = 16;
            this.buttonOK.Text = "ok";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(430, 306);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(94, 31);
            this.buttonCancel.TabIndex = 17;
            this.buttonCancel.Text = "cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // trackBarFieldWidth
            // 
            this.trackBarFieldWidth.LargeChange = 8;
            this.trackBarFieldWidth.Location = new System.Drawing.Point(196, 111);
            this.trackBarFieldWidth.Margin = new System.Windows.Forms.Padding(0);
            this.trackBarFieldWidth.Maximum = 256;
            this.trackBarFieldWidth.Minimum = 8;
            this.trackBarFieldWidth.Name = "trackBarFieldWidth";
            this.trackBarFieldWidth.Size = new System.Drawing.Size(152, 53);
            this.trackBarFieldWidth.TabIndex = 10;
            this.trackBarFieldWidth.TickFrequency = 32;
            this.trackBarFieldWidth.Value = 32;
            this.trackBarFieldWidth.Scroll += new System.EventHandler(this.trackBarFieldSize_Scroll);
            // 
            // checkBoxClosedField
            // 
            this.checkBoxClosedField.AutoSize = true;
            this.checkBoxClosedField.Checked = true;
            this.checkBoxClosedField.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxClosedField.Location = new System.Drawing.Point(202, 260);
            this.checkBoxClosedField.Name = "checkBoxClosedField";
            this.checkBoxClosedField.Size = new System.Drawing.Size(95, 22);
            this.checkBoxClosedField.TabIndex = 13;
            this.checkBoxClosedField.Text = "closed field";
            this.checkBoxClosedField.UseVisualStyleBackColor = true;
            // 
            // buttonBackground
            // 
            this.buttonBackground.BackColor = System.Drawing.Color.Black;
            this.buttonBackground.Location = new System.Drawing.Point(108, 92);
            this.buttonBackground.Name = "buttonBackground";
            this.buttonBackground.Size = new System.Drawing.Size(53, 21);
            this.buttonBackground.TabIndex = 3;
            this.buttonBackground.UseVisualStyleBackColor = false;
            this.buttonBackground.Click += new System.EventHandler(this.buttonColor_Click);
            // 
            // buttonGrid
            // 
            this.buttonGrid.BackColor = System.Drawing.Color.Green;
            this.buttonGrid.Location = new System.Drawing.Point(108, 118);
            this.buttonGrid.Name = "buttonGrid";
            this.buttonGrid.Size = new System.Drawing.Size(53, 21);
            this.buttonGrid.TabIndex = 4;
            this.buttonGrid.UseVisualStyleBackColor = false;
            this.buttonGrid.Click += new System.EventHandler(this.buttonColor_Click);
            // 
            // buttonSurvive
            // 
            this.buttonSurvive.BackColor = System.Drawing.Color.Lime;
            this.buttonSurvive.Location = new System.Drawing.Point(108, 144);
            this.buttonSurvive.Name = "buttonSurvive";
            this.buttonSurvive.Size = new System.Drawing.Size(53, 21);
            this.buttonSurvive.TabIndex = 5;
            this.buttonSurvive.UseVisualStyleBackColor = false;
            this.buttonSurvive.Click += new System.EventHandler(this.buttonColor_Click);
            // 
            // buttonOvercrowding
            // 
            this.buttonOvercrowding.BackColor = System.Drawing.Color.Yellow;
            this.buttonOvercrowding.Location = new System.Drawing.Point(108, 170);
            this.buttonOvercrowding.Name = "buttonOvercrowding";
            this.buttonOvercrowding.Size = new System.Drawing.Size(53, 21);
            this.buttonOvercrowding.TabIndex = 6;
            this.buttonOvercrowding.UseVisualStyleBackColor = false;
            this.buttonOvercrowding.Click += new System.EventHandler(this.buttonColor_Click);
            // 
            // buttonLoneliness
            // 
            this.buttonLoneliness.BackColor = System.Drawing.Color.Green;
            this.buttonLoneliness.Location = new System.Drawing.Point(108, 196);
            this.buttonLoneliness.Name = "buttonLoneliness";
            this.buttonLoneliness.Size = new System.Drawing.Size(53, 21);
            this.buttonLoneliness.TabIndex = 7;
            this.buttonLoneliness.UseVisualStyleBackColor = false;
            this.buttonLoneliness.Click += new System.EventHandler(this.buttonColor_Click);
            // 
            // formOptions
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(536, 349);
            this.Controls.Add(this.buttonLoneliness);
            this.Controls.Add(this.buttonOvercrowding);
            this.Controls.Add(this.buttonSurvive);
            this.Controls.Add(this.buttonGrid);
            this.Controls.Add(this.buttonBackground);
            this.Controls.Add(this.checkBoxClosedField);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.checkBoxShowGrid);
            this.Controls.Add(this.checkBoxShowDying);
            this.Controls.Add(this.labelLoneliness);
            this.Controls.Add(this.labelOvercrowding);
            this.Controls.Add(this.labelSurvive);
            this.Controls.Add(this.labelGrid);
            this.Controls.Add(this.labelBackground);
            this.Controls.Add(this.labelFieldHeight);
            this.Controls.Add(this.trackBarFieldHeight);
            this.Controls.Add(this.labelFieldHeightTitle);
            this.Controls.Add(this.checkBoxSquareField);
            this.Controls.Add(this.labelFieldWidth);
            this.Controls.Add(this.trackBarFieldWidth);
            this.Controls.Add(this.labelFieldWidthTitle);
            this.Controls.Add(this.labelCellSize);
            this.Controls.Add(this.trackBarCellSize);
            this.Controls.Add(this.labelCellSizeTitle);
            this.Controls.Add(this.comboBoxCellShape);
            this.Controls.Add(this.labelCellShape);
            this.Controls.Add(this.trackBarSpeed);
            this.Controls.Add(this.labelSpeed);
            this.Controls.Add(this.labelSpeedTitle);
            this.Controls.Add(this.trackBarRandomLife);
            this.Controls.Add(this.labelRandomLife);
            this.Controls.Add(this.labelRandomLifeTitle);
            this.Controls.Add(this.trackBarFillDensity);
            this.Controls.Add(this.labelFillDensity);
            this.Controls.Add(this.labelFillDensityTitle);
            this.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "formOptions";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            ((System.ComponentModel.ISupportInitialize)(this.trackBarFillDensity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarRandomLife)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarCellSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarFieldHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarFieldWidth)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Leaves LifeCtrl and LifeTimer null.
        /// </summary>
        public formOptions()
        {
            InitializeComponent();
        }

        public formOptions(LifeControl lifeCtrl, System.Windows.Forms.Timer lifeTimer)
        {
            InitializeComponent();
            LifeCtrl = lifeCtrl;
            LifeTimer = lifeTimer;

            // Integer division drops the units, so a density of 37 sets position 3, which later
            // writes back as 30.
            trackBarFillDensity.Value = LifeCtrl.FillDensity / 10;
            // The position is 6 minus log10 of the value, e.g. 1000 gives 3. Any other value
            // leaves the bar at its designer default of 0.
            switch (LifeCtrl.RandomLife)
            {
                case 0:
                    trackBarRandomLife.Value = 0;
                    break;
                case 10:
                    trackBarRandomLife.Value = 5;
                    break;
                case 100:
                    trackBarRandomLife.Value = 4;
                    break;
                case 1000:
                    trackBarRandomLife.Value = 3;
                    break;
                case 10000:
                    trackBarRandomLife.Value = 2;
                    break;
                case 100000:
                    trackBarRandomLife.Value = 1;
                    break;
            }
            // Maps the interval in milliseconds to a position; any interval not listed leaves the
            // designer default of 2 (1/sec).
            switch (LifeTimer.Interval)
            {
                case 1:
                    trackBarSpeed.Value = 7;
                    break;
                case 40:
                    trackBarSpeed.Value = 6;
                    break;
                case 100:
                    trackBarSpeed.Value = 5;
                    break;
                case 200:
                    trackBarSpeed.Value = 4;
                    break;
                case 500:
                    trackBarSpeed.Value = 3;
                    break;
                case 1000:
                    trackBarSpeed.Value = 2;
                    break;
                case 2000:
                    trackBarSpeed.Value = 1;
                    break;
                case 5000:
                    trackBarSpeed.Value = 0;
                    break;
            }
            buttonBackground.BackColor = LifeCtrl.ColorBackground;
            buttonGrid.BackColor = LifeCtrl.ColorGrid;
            buttonSurvive.BackColor = LifeCtrl.ColorSurvive;
            buttonOvercrowding.BackColor = LifeCtrl.ColorOvercrowding;
            buttonLoneliness.BackColor = LifeCtrl.ColorLoneliness;
            checkBoxShowDying.Checked = LifeCtrl.ShowDying;
            checkBoxShowGrid.Checked = LifeCtrl.ShowGrid;
            trackBarFieldWidth.Value = LifeCtrl.FieldSize.Width;
            trackBarFieldHeight.Value = LifeCtrl.FieldSize.Height;
            // This is true only when the sizes are equal, so the CheckedChanged handler never
            // overwrites a different height.
            checkBoxSquareField.Checked = LifeCtrl.FieldSize.Width == LifeCtrl.FieldSize.Height;
            checkBoxClosedField.Checked = LifeCtrl.Closed;
            // The combo index is used as the enum's integer value, so the item order square,
            // circle must follow the CellShape values.
            comboBoxCellShape.SelectedIndex = (int)LifeCtrl.CellShape;
            trackBarCellSize.Value = LifeCtrl.CellSize;
            // Setting Value from code does not raise Scroll, so the labels are refreshed here
            // explicitly.
            UpdateControls();
        }

        private void UpdateControls()
        {
            // Position 3 shows "30%".
            labelFillDensity.Text = 10 * trackBarFillDensity.Value + "%";
            // Position 2 gives 10^(6−2), shown as "1/10000"; position 5 gives "1/10".
            if (trackBarRandomLife.Value == 0) labelRandomLife.Text = "0"; else labelRandomLife.Text = "1/" + Math.Pow(10, 6 - trackBarRandomLife.Value);
            // These texts match the intervals written in buttonOK_Click, e.g. 5000 ms is 0.2/sec
            // and 40 ms is 25/sec.
            switch (trackBarSpeed.Value)
            {
                case 0:
                    labelSpeed.Text = "0.2/sec";
                    break;
                case 1:
                    labelSpeed.Text = "0.5/sec";
                    break;
                case 2:
                    labelSpeed.Text = "1/sec";
                    break;
                case 3:
                    labelSpeed.Text = "2/sec";
                    break;
                case 4:
                    labelSpeed.Text = "5/sec";
                    break;
                case 5:
                    labelSpeed.Text = "10/sec";
                    break;
                case 6:
                    labelSpeed.Text = "25/sec";
                    break;
                case 7:
                    labelSpeed.Text = "maximal";
                    break;
            }
            labelFieldWidth.Text = trackBarFieldWidth.Value.ToString();
            labelFieldHeight.Text = trackBarFieldHeight.Value.ToString();
            labelCellSize.Text = trackBarCellSize.Value.ToString();
        }

        private void trackBarFillDensity_Scroll(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void trackBarRandomLife_Scroll(object sender, EventArgs e)
        {
            UpdateControls();
        }

        private void trackBarSpeed_Scroll(object sender, EventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// Both field-size bars share this handler; in square mode the sender decides which bar the
        /// other one follows.
        /// </summary>
        private void trackBarFieldSize_Scroll(object sender, EventArgs e)
        {
            if (checkBoxSquareField.Checked)
            {
                if (sender == trackBarFieldWidth) trackBarFieldHeight.Value = trackBarFieldWidth.Value;
                else trackBarFieldWidth.Value = trackBarFieldHeight.Value;
            }
            UpdateControls();
        }

        private void checkBoxSquareField_CheckedChanged(object sender, EventArgs e)
        {
            // Turning square mode on makes the height follow the width; turning it off keeps both
            // values.
            if (checkBoxSquareField.Checked) trackBarFieldHeight.Value = trackBarFieldWidth.Value;
            UpdateControls();
        }

        /// <summary>
        /// All five color buttons share this handler; each button's BackColor holds its chosen
        /// color until OK. The dialog opens on the current color, and cancelling it keeps that
        /// color.
        /// </summary>
        private void buttonColor_Click(object sender, EventArgs e)
        {
            colorDialog.Color = ((Button)sender).BackColor;
            if (colorDialog.ShowDialog() == DialogResult.OK) ((Button)sender).BackColor = colorDialog.Color;
        }

        private void trackBarCellSize_Scroll(object sender, EventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// Runs before the OK button's DialogResult closes the form, and is the only place any
        /// setting is applied.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            LifeCtrl.FillDensity = 10 * trackBarFillDensity.Value;
            // The inverse of the constructor mapping: position p gives 10^(6−p), and 0 gives 0.
            switch (trackBarRandomLife.Value)
            {
                case 0:
                    LifeCtrl.RandomLife = 0;
                    break;
                case 5:
                    LifeCtrl.RandomLife = 10;
                    break;
                case 4:
                    LifeCtrl.RandomLife = 100;
                    break;
                case 3:
                    LifeCtrl.RandomLife = 1000;
                    break;
                case 2:
                    LifeCtrl.RandomLife = 10000;
                    break;
                case 1:
                    LifeCtrl.RandomLife = 100000;
                    break;
            }
            // Position 7 gives a 1 ms interval, which the label shows as "maximal".
            switch (trackBarSpeed.Value)
            {
                case 7:
                    LifeTimer.Interval = 1;
                    break;
                case 6:
                    LifeTimer.Interval = 40;
                    break;
                case 5:
                    LifeTimer.Interval = 100;
                    break;
                case 4:
                    LifeTimer.Interval = 200;
                    break;
                case 3:
                    LifeTimer.Interval = 500;
                    break;
                case 2:
                    LifeTimer.Interval = 1000;
                    break;
                case 1:
                    LifeTimer.Interval = 2000;
                    break;
                case 0:
                    LifeTimer.Interval = 5000;
                    break;
            }
            LifeCtrl.ColorBackground = buttonBackground.BackColor;
            LifeCtrl.ColorGrid = buttonGrid.BackColor;
            LifeCtrl.ColorSurvive = buttonSurvive.BackColor;
            LifeCtrl.ColorOvercrowding = buttonOvercrowding.BackColor;
            LifeCtrl.ColorLoneliness = buttonLoneliness.BackColor;
            LifeCtrl.ShowDying = checkBoxShowDying.Checked;
            LifeCtrl.ShowGrid = checkBoxShowGrid.Checked;
            // In square mode the bars were already made equal by the scroll and checkbox handlers.
            LifeCtrl.FieldSize = new System.Drawing.Size(trackBarFieldWidth.Value, trackBarFieldHeight.Value);
            LifeCtrl.Closed = checkBoxClosedField.Checked;
            // The inverse of the cast in the constructor, so the combo index must stay within the
            // enum's values.
            LifeCtrl.CellShape = (CellShape)comboBoxCellShape.SelectedIndex;
            LifeCtrl.CellSize = trackBarCellSize.Value;
        }
    }
}
