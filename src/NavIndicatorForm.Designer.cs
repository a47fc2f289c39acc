public sealed partial class NavIndicatorForm
{
	private System.ComponentModel.IContainer components;

	private PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget indicatorWidget1;
	private System.Windows.Forms.Timer timer1;
	private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
	private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
	private System.Windows.Forms.ToolStripMenuItem lockInstrumentToolStripMenuItem;
	private System.Windows.Forms.ToolStripMenuItem hideBezelToolStripMenuItem;
	private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
	private System.Windows.Forms.ToolStripMenuItem resetSizeToolStripMenuItem;
	private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
	private System.Windows.Forms.ToolStripMenuItem closeApplicationToolStripMenuItem;

	protected override void Dispose(bool disposing)
	{
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		components = new System.ComponentModel.Container();
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NavIndicatorForm));
		this.indicatorWidget1 = new PerpetuumSoft.Instrumentation.Windows.Forms.IndicatorWidget();
		this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
		this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.lockInstrumentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.hideBezelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
		this.resetSizeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
		this.closeApplicationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
		this.timer1 = new System.Windows.Forms.Timer(this.components);
		this.contextMenuStrip1.SuspendLayout();
		this.SuspendLayout();
		// 
		// indicatorWidget1
		// 
		this.indicatorWidget1.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
		this.indicatorWidget1.ContextMenuStrip = this.contextMenuStrip1;
		this.indicatorWidget1.Cursor = System.Windows.Forms.Cursors.Default;
		this.indicatorWidget1.HideFocusRectangle = true;
		this.indicatorWidget1.InstrumentationStream = resources.GetString("indicatorWidget1.InstrumentationStream");
		this.indicatorWidget1.Location = new System.Drawing.Point(0, 0);
		this.indicatorWidget1.Maximum = 3D;
		this.indicatorWidget1.Minimum = 0D;
		this.indicatorWidget1.Name = "indicatorWidget1";
		this.indicatorWidget1.Size = new System.Drawing.Size(400, 120);
		this.indicatorWidget1.SliderName = "Slider_0";
		this.indicatorWidget1.TabIndex = 1;
		this.indicatorWidget1.ValueChanged += new System.EventHandler(this.Instrument_ValueChanged);
		this.indicatorWidget1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Instrument_KeyDown);
		this.indicatorWidget1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Instrument_MouseDown);
		this.indicatorWidget1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Instrument_MouseMove);
		this.indicatorWidget1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Instrument_MouseUp);
		// 
		// contextMenuStrip1
		// 
		this.contextMenuStrip1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
		this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.editToolStripMenuItem,
			this.lockInstrumentToolStripMenuItem,
			this.hideBezelToolStripMenuItem,
			this.toolStripSeparator1,
			this.resetSizeToolStripMenuItem,
			this.toolStripSeparator2,
			this.closeApplicationToolStripMenuItem});
		this.contextMenuStrip1.Name = "contextMenuStrip1";
		this.contextMenuStrip1.Size = new System.Drawing.Size(186, 126);
		// 
		// editToolStripMenuItem
		// 
		this.editToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("editToolStripMenuItem.Image")));
		this.editToolStripMenuItem.Name = "editToolStripMenuItem";
		this.editToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
		this.editToolStripMenuItem.Text = "Launch DME Data Editor";
		this.editToolStripMenuItem.ToolTipText = "Launch a data editor for the DME instrument.";
		this.editToolStripMenuItem.Click += new System.EventHandler(this.EditMenuItem_Click);
		// 
		// lockInstrumentToolStripMenuItem
		// 
		this.lockInstrumentToolStripMenuItem.CheckOnClick = true;
		this.lockInstrumentToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("lockInstrumentToolStripMenuItem.Image")));
		this.lockInstrumentToolStripMenuItem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		this.lockInstrumentToolStripMenuItem.Name = "lockInstrumentToolStripMenuItem";
		this.lockInstrumentToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
		this.lockInstrumentToolStripMenuItem.Text = "Lock DME in Place";
		this.lockInstrumentToolStripMenuItem.ToolTipText = "Disable controlling the instrument with the mouse wheel, allow the instrument to " +
    "be moved and disables the context menu";
		this.lockInstrumentToolStripMenuItem.Click += new System.EventHandler(this.LockMenuItem_Click);
		// 
		// hideBezelToolStripMenuItem
		// 
		this.hideBezelToolStripMenuItem.CheckOnClick = true;
		this.hideBezelToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("hideBezelToolStripMenuItem.Image")));
		this.hideBezelToolStripMenuItem.Name = "hideBezelToolStripMenuItem";
		this.hideBezelToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
		this.hideBezelToolStripMenuItem.Text = "Hide Bezel";
		this.hideBezelToolStripMenuItem.Click += new System.EventHandler(this.HideBezelMenuItem_Click);
		// 
		// toolStripSeparator1
		// 
		this.toolStripSeparator1.Name = "toolStripSeparator1";
		this.toolStripSeparator1.Size = new System.Drawing.Size(182, 6);
		// 
		// resetSizeToolStripMenuItem
		// 
		this.resetSizeToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("resetSizeToolStripMenuItem.Image")));
		this.resetSizeToolStripMenuItem.Name = "resetSizeToolStripMenuItem";
		this.resetSizeToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
		this.resetSizeToolStripMenuItem.Text = "Reset the DME Instrument Size";
		this.resetSizeToolStripMenuItem.Click += new System.EventHandler(this.ResetSizeMenuItem_Click);
		// 
		// toolStripSeparator2
		// 
		this.toolStripSeparator2.Name = "toolStripSeparator2";
		this.toolStripSeparator2.Size = new System.Drawing.Size(182, 6);
		// 
		// closeApplicationToolStripMenuItem
		// 
		this.closeApplicationToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("closeApplicationToolStripMenuItem.Image")));
		this.closeApplicationToolStripMenuItem.Name = "closeApplicationToolStripMenuItem";
		this.closeApplicationToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
		this.closeApplicationToolStripMenuItem.Text = "Close";
		this.closeApplicationToolStripMenuItem.ToolTipText = "Close the instrument";
		this.closeApplicationToolStripMenuItem.Click += new System.EventHandler(this.CloseMenuItem_Click);
		// 
		// timer1
		// 
		this.timer1.Tick += new System.EventHandler(this.Timer_Tick);
		// 
		// NavIndicatorForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.BackColor = System.Drawing.Color.DarkSlateGray;
		this.ClientSize = new System.Drawing.Size(400, 120);
		this.ControlBox = false;
		this.Controls.Add(this.indicatorWidget1);
		this.DoubleBuffered = true;
		this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		this.ForeColor = System.Drawing.SystemColors.ControlText;
		this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
		this.MaximizeBox = false;
		this.MinimizeBox = false;
		this.Name = "NavIndicatorForm";
		this.ShowIcon = false;
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
		this.TopMost = true;
		this.TransparencyKey = System.Drawing.Color.DarkSlateGray;
		this.Deactivate += new System.EventHandler(this.Form_Deactivate);
		this.Load += new System.EventHandler(this.Form_Load);
		this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Instrument_KeyDown);
		this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Instrument_MouseDown);
		this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Instrument_MouseUp);
		this.contextMenuStrip1.ResumeLayout(false);
		this.ResumeLayout(false);
	}
}
