using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ZedGraph;

namespace AudioViewer
{
	partial class frmViewer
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmViewer));
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton4 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton5 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton11 = new System.Windows.Forms.ToolStripButton();
			this.btnIncreaseVolume = new System.Windows.Forms.ToolStripButton();
			this.btnDecreaseVolume = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButton7 = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton10 = new System.Windows.Forms.ToolStripButton();
			this.btnTrim = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButton8 = new System.Windows.Forms.ToolStripButton();
			this.btnPause = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton9 = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.tsStatusbar = new System.Windows.Forms.ToolStripStatusLabel();
			this.tsSampleRate = new System.Windows.Forms.ToolStripStatusLabel();
			this.tsChannel = new System.Windows.Forms.ToolStripStatusLabel();
			this.tsGraphView = new System.Windows.Forms.ToolStripStatusLabel();
			this.tsTotalLength = new System.Windows.Forms.ToolStripStatusLabel();
			this.tsPosition = new System.Windows.Forms.ToolStripStatusLabel();
			this.tsStopTime = new System.Windows.Forms.ToolStripStatusLabel();
			this.tvLength = new System.Windows.Forms.ToolStripStatusLabel();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveAsWavToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuZoomInOnSelection = new System.Windows.Forms.ToolStripMenuItem();
			this.graphToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuRmsPeak = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuRms = new System.Windows.Forms.ToolStripMenuItem();
			this.mnuPeak = new System.Windows.Forms.ToolStripMenuItem();
			this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.removeDCOffsetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.zedGraphControl1 = new ZedGraph.ZedGraphControl();
			this.toolStrip1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripSeparator2,
            this.toolStripButton3,
            this.toolStripButton4,
            this.toolStripButton5,
            this.toolStripSeparator1,
            this.toolStripButton1,
            this.toolStripButton11,
            this.btnIncreaseVolume,
            this.btnDecreaseVolume,
            this.toolStripSeparator3,
            this.toolStripButton7,
            this.toolStripButton10,
            this.btnTrim,
            this.toolStripSeparator5,
            this.toolStripButton8,
            this.btnPause,
            this.toolStripButton9,
            this.toolStripSeparator6});
			this.toolStrip1.Location = new System.Drawing.Point(0, 24);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(697, 25);
			this.toolStrip1.TabIndex = 1;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripButton3
			// 
			this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton3.Image = global::AudioViewer.Properties.Resources.User_Interface_Zoom_In_icon;
			this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton3.Name = "toolStripButton3";
			this.toolStripButton3.Size = new System.Drawing.Size(23, 22);
			this.toolStripButton3.Text = "Zoom In, Hold CTRL for Y";
			this.toolStripButton3.Click += new System.EventHandler(this.zoomIn_Click);
			// 
			// toolStripButton4
			// 
			this.toolStripButton4.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton4.Image = global::AudioViewer.Properties.Resources.User_Interface_Zoom_Out_icon;
			this.toolStripButton4.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton4.Name = "toolStripButton4";
			this.toolStripButton4.Size = new System.Drawing.Size(23, 22);
			this.toolStripButton4.Text = "Zoom Out, Hold CTRL for Y";
			this.toolStripButton4.Click += new System.EventHandler(this.zoomOut_Click);
			// 
			// toolStripButton5
			// 
			this.toolStripButton5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton5.Image = global::AudioViewer.Properties.Resources.User_Interface_Zoom_default_icon;
			this.toolStripButton5.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton5.Name = "toolStripButton5";
			this.toolStripButton5.Size = new System.Drawing.Size(23, 22);
			this.toolStripButton5.Text = "Reset scale to default (R)";
			this.toolStripButton5.Click += new System.EventHandler(this.btnDefaultScale_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripButton1
			// 
			this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton1.Image = global::AudioViewer.Properties.Resources.Media_Controls_Listen_icon;
			this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton1.Name = "toolStripButton1";
			this.toolStripButton1.Size = new System.Drawing.Size(23, 22);
			this.toolStripButton1.Text = "Normalize volume of selection";
			this.toolStripButton1.Click += new System.EventHandler(this.btnNormalize_Click);
			// 
			// toolStripButton11
			// 
			this.toolStripButton11.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton11.Image = global::AudioViewer.Properties.Resources.User_Interface_Minus_icon;
			this.toolStripButton11.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton11.Name = "toolStripButton11";
			this.toolStripButton11.Size = new System.Drawing.Size(23, 22);
			this.toolStripButton11.Text = "Replace selection with silence";
			this.toolStripButton11.Click += new System.EventHandler(this.btnInsertSilence_Click);
			// 
			// btnIncreaseVolume
			// 
			this.btnIncreaseVolume.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnIncreaseVolume.Image = global::AudioViewer.Properties.Resources.Volume_Up_icon;
			this.btnIncreaseVolume.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnIncreaseVolume.Name = "btnIncreaseVolume";
			this.btnIncreaseVolume.Size = new System.Drawing.Size(23, 22);
			this.btnIncreaseVolume.Text = "Increase volume of selection";
			this.btnIncreaseVolume.Click += new System.EventHandler(this.btnIncreaseVolume_Click);
			// 
			// btnDecreaseVolume
			// 
			this.btnDecreaseVolume.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnDecreaseVolume.Image = global::AudioViewer.Properties.Resources.Volume_Down_icon;
			this.btnDecreaseVolume.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnDecreaseVolume.Name = "btnDecreaseVolume";
			this.btnDecreaseVolume.Size = new System.Drawing.Size(23, 22);
			this.btnDecreaseVolume.Text = "Decrease volume of selection";
			this.btnDecreaseVolume.Click += new System.EventHandler(this.btnDecreaseVolume_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripButton7
			// 
			this.toolStripButton7.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripButton7.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton7.Image = global::AudioViewer.Properties.Resources.Help_icon;
			this.toolStripButton7.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton7.Name = "toolStripButton7";
			this.toolStripButton7.Size = new System.Drawing.Size(23, 22);
			this.toolStripButton7.Text = "Help";
			this.toolStripButton7.Visible = false;
			// 
			// toolStripButton10
			// 
			this.toolStripButton10.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton10.Image = global::AudioViewer.Properties.Resources.cut_icon;
			this.toolStripButton10.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton10.Name = "toolStripButton10";
			this.toolStripButton10.Size = new System.Drawing.Size(23, 22);
			this.toolStripButton10.Text = "Cut selection";
			this.toolStripButton10.Click += new System.EventHandler(this.btnRemoveSegment_Click);
			// 
			// btnTrim
			// 
			this.btnTrim.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnTrim.Image = global::AudioViewer.Properties.Resources.Crop_2_icon;
			this.btnTrim.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnTrim.Name = "btnTrim";
			this.btnTrim.Size = new System.Drawing.Size(23, 22);
			this.btnTrim.Text = "Crop selection";
			this.btnTrim.Click += new System.EventHandler(this.btnTrim_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripButton8
			// 
			this.toolStripButton8.BackColor = System.Drawing.Color.White;
			this.toolStripButton8.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton8.Image = global::AudioViewer.Properties.Resources.Play_Music_icon_green;
			this.toolStripButton8.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton8.Name = "toolStripButton8";
			this.toolStripButton8.Size = new System.Drawing.Size(23, 22);
			this.toolStripButton8.Text = "Play segment";
			this.toolStripButton8.Click += new System.EventHandler(this.btnPlay_Click);
			// 
			// btnPause
			// 
			this.btnPause.BackColor = System.Drawing.Color.White;
			this.btnPause.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.btnPause.Image = global::AudioViewer.Properties.Resources.pause_icon2;
			this.btnPause.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.btnPause.Name = "btnPause";
			this.btnPause.Size = new System.Drawing.Size(23, 22);
			this.btnPause.Text = "Pause";
			this.btnPause.Click += new System.EventHandler(this.btnPause_Click);
			// 
			// toolStripButton9
			// 
			this.toolStripButton9.BackColor = System.Drawing.Color.White;
			this.toolStripButton9.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton9.Image = global::AudioViewer.Properties.Resources.Stop_Music_icon_black2;
			this.toolStripButton9.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton9.Name = "toolStripButton9";
			this.toolStripButton9.Size = new System.Drawing.Size(23, 22);
			this.toolStripButton9.Text = "Stop";
			this.toolStripButton9.Click += new System.EventHandler(this.btnStopPlaying_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsStatusbar,
            this.tsSampleRate,
            this.tsChannel,
            this.tsGraphView,
            this.tsTotalLength,
            this.tsPosition,
            this.tsStopTime,
            this.tvLength});
			this.statusStrip1.Location = new System.Drawing.Point(0, 395);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.ShowItemToolTips = true;
			this.statusStrip1.Size = new System.Drawing.Size(697, 24);
			this.statusStrip1.TabIndex = 3;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// tsStatusbar
			// 
			this.tsStatusbar.BackColor = System.Drawing.Color.Orange;
			this.tsStatusbar.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this.tsStatusbar.Name = "tsStatusbar";
			this.tsStatusbar.Size = new System.Drawing.Size(43, 19);
			this.tsStatusbar.Text = "Ready";
			// 
			// tsSampleRate
			// 
			this.tsSampleRate.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this.tsSampleRate.Name = "tsSampleRate";
			this.tsSampleRate.Size = new System.Drawing.Size(39, 19);
			this.tsSampleRate.Text = "? kHz";
			// 
			// tsChannel
			// 
			this.tsChannel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this.tsChannel.Name = "tsChannel";
			this.tsChannel.Size = new System.Drawing.Size(43, 19);
			this.tsChannel.Text = "Mono";
			// 
			// tsGraphView
			// 
			this.tsGraphView.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this.tsGraphView.Name = "tsGraphView";
			this.tsGraphView.Size = new System.Drawing.Size(74, 19);
			this.tsGraphView.Text = "RMS + Peak";
			this.tsGraphView.ToolTipText = "Graph mode";
			// 
			// tsTotalLength
			// 
			this.tsTotalLength.AutoToolTip = true;
			this.tsTotalLength.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.tsTotalLength.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this.tsTotalLength.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
			this.tsTotalLength.Name = "tsTotalLength";
			this.tsTotalLength.Size = new System.Drawing.Size(66, 19);
			this.tsTotalLength.Text = "00:00.000";
			this.tsTotalLength.ToolTipText = "Total time";
			// 
			// tsPosition
			// 
			this.tsPosition.AutoToolTip = true;
			this.tsPosition.BackColor = System.Drawing.Color.PaleTurquoise;
			this.tsPosition.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this.tsPosition.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
			this.tsPosition.Name = "tsPosition";
			this.tsPosition.Size = new System.Drawing.Size(66, 19);
			this.tsPosition.Text = "00:00.000";
			this.tsPosition.ToolTipText = "Marker position";
			// 
			// tsStopTime
			// 
			this.tsStopTime.AutoToolTip = true;
			this.tsStopTime.BackColor = System.Drawing.Color.White;
			this.tsStopTime.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this.tsStopTime.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
			this.tsStopTime.Name = "tsStopTime";
			this.tsStopTime.Size = new System.Drawing.Size(66, 19);
			this.tsStopTime.Text = "00:00.000";
			this.tsStopTime.ToolTipText = "End of selection";
			// 
			// tvLength
			// 
			this.tvLength.AutoToolTip = true;
			this.tvLength.BackColor = System.Drawing.Color.White;
			this.tvLength.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this.tvLength.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
			this.tvLength.Name = "tvLength";
			this.tvLength.Size = new System.Drawing.Size(66, 19);
			this.tvLength.Text = "00:00.000";
			this.tvLength.ToolTipText = "Length of selection";
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.toolsToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(697, 24);
			this.menuStrip1.TabIndex = 7;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.toolStripSeparator8,
            this.saveAsToolStripMenuItem,
            this.saveAsWavToolStripMenuItem,
            this.toolStripSeparator4,
            this.closeToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
			this.fileToolStripMenuItem.Text = "File";
			// 
			// openToolStripMenuItem
			// 
			this.openToolStripMenuItem.Name = "openToolStripMenuItem";
			this.openToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
			this.openToolStripMenuItem.Text = "Open...";
			this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			this.toolStripSeparator8.Size = new System.Drawing.Size(144, 6);
			// 
			// saveAsToolStripMenuItem
			// 
			this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
			this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
			this.saveAsToolStripMenuItem.Text = "Save as...";
			this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsMp3_Click);
			// 
			// saveAsWavToolStripMenuItem
			// 
			this.saveAsWavToolStripMenuItem.Name = "saveAsWavToolStripMenuItem";
			this.saveAsWavToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
			this.saveAsWavToolStripMenuItem.Text = "Save as Wav...";
			this.saveAsWavToolStripMenuItem.Visible = false;
			this.saveAsWavToolStripMenuItem.Click += new System.EventHandler(this.btnSaveAsWav_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(144, 6);
			// 
			// closeToolStripMenuItem
			// 
			this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
			this.closeToolStripMenuItem.Size = new System.Drawing.Size(147, 22);
			this.closeToolStripMenuItem.Text = "Close";
			this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
			// 
			// viewToolStripMenuItem
			// 
			this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuZoomInOnSelection,
            this.graphToolStripMenuItem});
			this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
			this.viewToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
			this.viewToolStripMenuItem.Text = "View";
			// 
			// mnuZoomInOnSelection
			// 
			this.mnuZoomInOnSelection.CheckOnClick = true;
			this.mnuZoomInOnSelection.Name = "mnuZoomInOnSelection";
			this.mnuZoomInOnSelection.Size = new System.Drawing.Size(146, 22);
			this.mnuZoomInOnSelection.Text = "Auto zoom in";
			// 
			// graphToolStripMenuItem
			// 
			this.graphToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuRmsPeak,
            this.mnuRms,
            this.mnuPeak});
			this.graphToolStripMenuItem.Name = "graphToolStripMenuItem";
			this.graphToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
			this.graphToolStripMenuItem.Text = "Graph";
			// 
			// mnuRmsPeak
			// 
			this.mnuRmsPeak.Checked = true;
			this.mnuRmsPeak.CheckState = System.Windows.Forms.CheckState.Checked;
			this.mnuRmsPeak.Name = "mnuRmsPeak";
			this.mnuRmsPeak.Size = new System.Drawing.Size(137, 22);
			this.mnuRmsPeak.Text = "RMS + Peak";
			this.mnuRmsPeak.Click += new System.EventHandler(this.mnuRmsPeak_Click);
			// 
			// mnuRms
			// 
			this.mnuRms.Name = "mnuRms";
			this.mnuRms.Size = new System.Drawing.Size(137, 22);
			this.mnuRms.Text = "RMS";
			this.mnuRms.Click += new System.EventHandler(this.mnuRms_Click);
			// 
			// mnuPeak
			// 
			this.mnuPeak.Name = "mnuPeak";
			this.mnuPeak.Size = new System.Drawing.Size(137, 22);
			this.mnuPeak.Text = "Peak";
			this.mnuPeak.Click += new System.EventHandler(this.mnuPeak_Click);
			// 
			// toolsToolStripMenuItem
			// 
			this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.removeDCOffsetToolStripMenuItem});
			this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
			this.toolsToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
			this.toolsToolStripMenuItem.Text = "Tools";
			// 
			// removeDCOffsetToolStripMenuItem
			// 
			this.removeDCOffsetToolStripMenuItem.Name = "removeDCOffsetToolStripMenuItem";
			this.removeDCOffsetToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
			this.removeDCOffsetToolStripMenuItem.Text = "Remove DC Offset";
			this.removeDCOffsetToolStripMenuItem.Click += new System.EventHandler(this.btnRemoveDcOffset_Click);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "Sound files|*.mp3;*.wav";
			this.openFileDialog1.Title = "Open sound file";
			// 
			// zedGraphControl1
			// 
			this.zedGraphControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.zedGraphControl1.IsEnableVPan = false;
			this.zedGraphControl1.IsEnableVZoom = false;
			this.zedGraphControl1.IsShowHScrollBar = true;
			this.zedGraphControl1.Location = new System.Drawing.Point(0, 49);
			this.zedGraphControl1.Name = "zedGraphControl1";
			this.zedGraphControl1.PanButtons = System.Windows.Forms.MouseButtons.None;
			this.zedGraphControl1.ScrollGrace = 0D;
			this.zedGraphControl1.ScrollMaxX = 0D;
			this.zedGraphControl1.ScrollMaxY = 0D;
			this.zedGraphControl1.ScrollMaxY2 = 0D;
			this.zedGraphControl1.ScrollMinX = 0D;
			this.zedGraphControl1.ScrollMinY = 0D;
			this.zedGraphControl1.ScrollMinY2 = 0D;
			this.zedGraphControl1.SelectButtons = System.Windows.Forms.MouseButtons.None;
			this.zedGraphControl1.SelectModifierKeys = System.Windows.Forms.Keys.None;
			this.zedGraphControl1.Size = new System.Drawing.Size(697, 346);
			this.zedGraphControl1.TabIndex = 6;
			this.zedGraphControl1.ContextMenuBuilder += new ZedGraphControl.ContextMenuBuilderEventHandler(this.zedGraphControl1_ContextMenuBuilder);
			this.zedGraphControl1.ZoomEvent += new ZedGraphControl.ZoomEventHandler(this.zedGraphControl1_ZoomEvent);
			this.zedGraphControl1.ScrollDoneEvent += new ZedGraphControl.ScrollDoneHandler(this.zedGraphControl1_ScrollDoneEvent);
			this.zedGraphControl1.ScrollEvent += new System.Windows.Forms.ScrollEventHandler(this.zedGraphControl1_ScrollEvent);
			this.zedGraphControl1.MouseDownEvent += new ZedGraphControl.ZedMouseEventHandler(this.zedGraphControl1_MouseDownEvent);
			this.zedGraphControl1.MouseUpEvent += new ZedGraphControl.ZedMouseEventHandler(this.zedGraphControl1_MouseUpEvent);
			this.zedGraphControl1.DoubleClick += new System.EventHandler(this.zedGraphControl1_DoubleClick);
			this.zedGraphControl1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.zedGraphControl1_MouseMove);
			// 
			// frmViewer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(697, 419);
			this.Controls.Add(this.zedGraphControl1);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.menuStrip1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "frmViewer";
			this.ShowIcon = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Sound Editor";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmViewer_FormClosing);
			this.Load += new System.EventHandler(this.frmViewer_Load);
			this.Shown += new System.EventHandler(this.frmViewer_Shown);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmViewer_KeyDown);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmViewer_KeyPress);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmViewer_KeyUp);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
		private ToolStrip toolStrip1;
		private StatusStrip statusStrip1;
		private ToolStripStatusLabel tsStatusbar;
		private ToolStripButton toolStripButton1;
		private ToolStripStatusLabel tsChannel;
		private ToolStripStatusLabel tsSampleRate;
		private ToolStripSeparator toolStripSeparator2;
		private ZedGraphControl zedGraphControl1;
		private ToolStripButton toolStripButton3;
		private ToolStripButton toolStripButton4;
		private MenuStrip menuStrip1;
		private ToolStripMenuItem fileToolStripMenuItem;
		private ToolStripMenuItem viewToolStripMenuItem;
		private ToolStripButton toolStripButton5;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem toolsToolStripMenuItem;
		private ToolStripMenuItem removeDCOffsetToolStripMenuItem;
		private ToolStripButton btnIncreaseVolume;
		private ToolStripButton btnDecreaseVolume;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripMenuItem saveAsToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripButton toolStripButton7;
		private ToolStripButton toolStripButton8;
		private ToolStripButton toolStripButton9;
		private ToolStripSeparator toolStripSeparator5;
		private ToolStripButton toolStripButton10;
		private ToolStripButton toolStripButton11;
		private ToolStripButton btnTrim;
		private ToolStripSeparator toolStripSeparator6;
		private ToolStripMenuItem saveAsWavToolStripMenuItem;
		private ToolStripMenuItem closeToolStripMenuItem;
		private SaveFileDialog saveFileDialog1;
		private ToolStripStatusLabel tsPosition;
		private ToolStripStatusLabel tvLength;
		private ToolStripButton btnPause;
		private ToolStripMenuItem mnuZoomInOnSelection;
		private ToolStripStatusLabel tsTotalLength;
		private ToolStripMenuItem openToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator8;
		private ToolStripStatusLabel tsStopTime;
		private ToolStripMenuItem graphToolStripMenuItem;
		private ToolStripMenuItem mnuRmsPeak;
		private ToolStripMenuItem mnuRms;
		private ToolStripMenuItem mnuPeak;
		private ToolStripStatusLabel tsGraphView;
		private OpenFileDialog openFileDialog1;
	}
}
