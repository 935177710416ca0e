/*
 * Main window of the Game of Life program: a LifeControl sits in an auto-scrolling panel between a
 * toolbar and a status strip. The step, fill and clear buttons call the control's methods
 * directly, and a WinForms timer calls the same step method while it runs. The status line is
 * rewritten in the control's LifeChange handler, so no button handler updates it itself. The
 * options dialog receives both the control and the timer and edits them in place.
 */
using Lormenix.Life;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LifeNET
{
    public class formMain : Form
    {
        #region Controls

        ToolStrip toolStrip;

        ToolStripButton toolStripButtonStart;

        ToolStripButton toolStripButtonStep;

        ToolStripButton toolStripButtonFill;

        ToolStripButton toolStripButtonClear;

        ToolStripButton toolStripButtonOptions;

        Panel panelField;

        StatusStrip statusStrip;

        ToolStripStatusLabel statusLabel;

        #endregion

        LifeControl LifeCtrl;

        /// <summary>
        /// Created on the components container, so Dispose also releases it; its Interval sets the
        /// speed, 1000 ms here unless the options dialog changes it.
        /// </summary>
        System.Windows.Forms.Timer LifeTimer;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonStart = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonStep = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonFill = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonClear = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonOptions = new System.Windows.Forms.ToolStripButton();
            this.panelField = new System.Windows.Forms.Panel();
            this.LifeCtrl = new Lormenix.Life.LifeControl();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.LifeTimer = new System.Windows.Forms.Timer(this.components);
            this.toolStrip.SuspendLayout();
            this.panelField.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonStart,
            this.toolStripButtonStep,
            this.toolStripButtonFill,
            this.toolStripButtonClear,
            this.toolStripButtonOptions});
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.TabIndex = 0;
            // 
            // toolStripButtonStart
            // 
            this.toolStripButtonStart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonStart.Name = "toolStripButtonStart";
            this.toolStripButtonStart.Text = "start";
            this.toolStripButtonStart.Click += new System.EventHandler(this.toolStripButtonStart_Click);
            // 
            // toolStripButtonStep
            // 
            this.toolStripButtonStep.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonStep.Name = "toolStripButtonStep";
            this.toolStripButtonStep.Text = "step";
            this.toolStripButtonStep.Click += new System.EventHandler(this.toolStripButtonStep_Click);
            // 
            // toolStripButtonFill
            // 
            this.toolStripButtonFill.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonFill.Name = "toolStripButtonFill";
            this.toolStripButtonFill.Text = "fill";
            this.toolStripButtonFill.Click += new System.EventHandler(this.toolStripButtonFill_Click);
            // 
            // toolStripButtonClear
            // 
            this.toolStripButtonClear.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonClear.Name = "toolStripButtonClear";
            this.toolStripButtonClear.Text = "clear";
            this.toolStripButtonClear.Click += new System.EventHandler(this.toolStripButtonClear_Click);
            // 
            // toolStripButtonOptions
            // 
            this.toolStripButtonOptions.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButtonOptions.Name = "toolStripButtonOptions";
            this.toolStripButtonOptions.Text = "options";
            this.toolStripButtonOptions.Click += new System.EventHandler(this.toolStripButtonOptions_Click);
            // 
            // panelField
            // 
            this.panelField.AutoScroll = true;
            this.panelField.Controls.Add(this.LifeCtrl);
            this.panelField.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelField.Name = "panelField";
            this.panelField.TabIndex = 1;
            // 
            // LifeCtrl
            // 
            this.LifeCtrl.CellSize = 16;
            this.LifeCtrl.FieldSize = new System.Drawing.Size(32, 32);
            this.LifeCtrl.FillDensity = 20;
            this.LifeCtrl.Location = new System.Drawing.Point(0, 0);
            this.LifeCtrl.Name = "LifeCtrl";
            this.LifeCtrl.TabIndex = 0;
            this.LifeCtrl.LifeChange += new Lormenix.Life.LifeChangeEventHandler(this.LifeCtrl_LifeChange);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel});
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.TabIndex = 2;
            // 
            // statusLabel
            // 
            this.statusLabel.Name = "statusLabel";
            // 
            // LifeTimer
            // 
            this.LifeTimer.Interval = 1000;
            this.LifeTimer.Tick += new System.EventHandler(this.LifeTimer_Tick);
            // 
            // formMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panelField);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.toolStrip);
            this.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "formMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LifeNET";
            this.Load += new System.EventHandler(this.formMain_Load);
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.panelField.ResumeLayout(false);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components = null;

        public formMain()
        {
            InitializeComponent();
        }

        private void formMain_Load(object sender, EventArgs e)
        {
            // The window opens just large enough to show the whole first field, once the strips
            // have their final heights; larger fields scroll in panelField.
            ClientSize = new Size(LifeCtrl.Width, LifeCtrl.Height + toolStrip.Height + statusStrip.Height);
        }

        /// <summary>
        /// Produces text such as "generation 2   cells 40   density 3.9%", with density rounded to
        /// one decimal.
        /// </summary>
        private void UpdateStatus()
        {
            statusLabel.Text = "generation " + LifeCtrl.Generation + "   cells " + LifeCtrl.SurviveCellCount +
                "   density " + LifeCtrl.SurviveDensity.ToString("0.0") + "%";
        }

        private void LifeCtrl_LifeChange(object sender, LifeChangeEventArgs e)
        {
            UpdateStatus();
        }

        private void LifeTimer_Tick(object sender, EventArgs e)
        {
            LifeCtrl.NextGeneration();
        }

        private void toolStripButtonStart_Click(object sender, EventArgs e)
        {
            // One button both starts and stops; its caption names the action the next click will
            // take.
            LifeTimer.Enabled = !LifeTimer.Enabled;
            if (LifeTimer.Enabled) toolStripButtonStart.Text = "stop"; else toolStripButtonStart.Text = "start";
        }

        private void toolStripButtonStep_Click(object sender, EventArgs e)
        {
            LifeCtrl.NextGeneration();
        }

        private void toolStripButtonFill_Click(object sender, EventArgs e)
        {
            LifeCtrl.Fill();
        }

        private void toolStripButtonClear_Click(object sender, EventArgs e)
        {
            LifeCtrl.Clear();
        }

        private void toolStripButtonOptions_Click(object sender, EventArgs e)
        {
            // Shown modally and disposed when it closes; anything it applies goes straight to
            // LifeCtrl and LifeTimer.
            using (formOptions options = new formOptions(LifeCtrl, LifeTimer))
                options.ShowDialog(this);
        }
    }
}
