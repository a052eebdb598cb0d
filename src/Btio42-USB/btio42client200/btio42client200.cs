/*
 * Shows the live state of a USB HID board and sends it a mode byte. A background worker loops,
 * writing a 65-byte output report and reading a 65-byte input report into Module1.InReport. A 6 ms
 * UI timer decodes that shared buffer into 42 input check boxes, 8 analog text boxes and 40 scan
 * check boxes. Device discovery looks for a present HID interface whose hardware ID carries
 * VID_04D8 and the PID typed into the box, and keeps its path in Module1.DeviceInterfaceDetail.
 * WndProc opens or closes the handles and sets Module1.Attached and Module1.AttachedButBroken,
 * which both the worker and the timer read.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace btio42client
{
	public partial class Form1 : System.Windows.Forms.Form
	{
		private System.ComponentModel.BackgroundWorker ReadWriteThread;
		private Timer FormUpdateTimer;
		private TextBox tbAD8;
		private CheckBox cbD7;
		private CheckBox cbD14;
		private CheckBox cbD15;
		private CheckBox cbD22;
		private CheckBox cbD29;
		private CheckBox cbD36;
		private CheckBox cbD16;
		private CheckBox cbD17;
		private CheckBox cbD18;
		private CheckBox cbD25;
		private CheckBox cbD20;
		private CheckBox cbD21;
		private CheckBox cbD23;
		private CheckBox cbD24;
		private CheckBox cbD26;
		private CheckBox cbD27;
		private CheckBox cbD42;
		private CheckBox cbD41;
		private CheckBox cbD40;
		private CheckBox cbD39;
		private CheckBox cbD38;
		private CheckBox cbD37;
		private CheckBox cbD35;
		private CheckBox cbD34;
		private CheckBox cbD33;
		private CheckBox cbD32;
		private CheckBox cbD31;
		private CheckBox cbD30;
		private CheckBox cbD28;
		private CheckBox cbD8;
		private CheckBox cbD2;
		private CheckBox cbD9;
		private CheckBox cbD3;
		private CheckBox cbD10;
		private CheckBox cbD4;
		private CheckBox cbD11;
		private CheckBox cbD5;
		private CheckBox cbD12;
		private CheckBox cbD6;
		private CheckBox cbD13;
		private TextBox tbAD1;
		private Label label1;
		private Label label3;
		private Label label4;
		private Label label5;
		private Label label6;
		private Label label8;
		private Label label9;
		private Label label10;
		private TextBox tbAD2;
		private TextBox tbAD3;
		private TextBox tbAD4;
		private TextBox tbAD5;
		private TextBox tbAD6;
		private TextBox tbAD7;
		private CheckBox cbD1;
		private TextBox StatusBox_txtbx;
		private Label label31;
		private Button btRetry;
		private CheckBox cbD19;
		private Label label7;
		private CheckBox CK_SO1;
		private CheckBox CK_SO8;
		private CheckBox CK_SO4;
		private CheckBox CK_SO7;
		private CheckBox CK_SO3;
		private CheckBox CK_SO6;
		private CheckBox CK_SO2;
		private CheckBox CK_SO5;
		private CheckBox CK_SO18;
		private CheckBox CK_SO19;
		private CheckBox CK_SO20;
		private CheckBox CK_SO22;
		private CheckBox CK_SO23;
		private CheckBox CK_SO24;
		private CheckBox CK_SO15;
		private CheckBox CK_SO14;
		private CheckBox CK_SO16;
		private CheckBox CK_SO12;
		private CheckBox CK_SO11;
		private CheckBox CK_SO10;
		private CheckBox CK_SO21;
		private CheckBox CK_SO17;
		private CheckBox CK_SO13;
		private CheckBox CK_SO9;
		private CheckBox CK_SO34;
		private CheckBox CK_SO35;
		private CheckBox CK_SO36;
		private CheckBox CK_SO38;
		private CheckBox CK_SO39;
		private CheckBox CK_SO40;
		private CheckBox CK_SO31;
		private CheckBox CK_SO30;
		private CheckBox CK_SO32;
		private CheckBox CK_SO28;
		private CheckBox CK_SO27;
		private CheckBox CK_SO26;
		private CheckBox CK_SO37;
		private CheckBox CK_SO33;
		private CheckBox CK_SO29;
		private CheckBox CK_SO25;
		private RadioButton RB_DIN42;
		private RadioButton RB_SCN40;
		private Label label2;
		private Label label11;
		private Label label12;
		private Label label13;
		private Label label14;
		private Label label15;
		private TextBox tbPresentPID;
		private IContainer components;
		/// <summary>
		/// Handle returned by RegisterDeviceNotificationW; SetupUSB registers only while this is
		/// null, so pressing Retry never registers a second time.
		/// </summary>
		private unsafe void* deviceNotification;
		/// <summary>
		/// Built on the first timer tick and indexed from zero, so inputBoxes[0] is cbD1 and
		/// scanBoxes[39] is CK_SO40.
		/// </summary>
		private CheckBox[] inputBoxes;
		private TextBox[] analogBoxes;
		private CheckBox[] scanBoxes;
		public Form1()
		{
			InitializeComponent();
			// CheckIfPresentAndGetUSBDevicePath reads this box, so the PID must be set before
			// SetupUSB runs.
			tbPresentPID.Text = "2928";
			SetupUSB();
			RB_DIN42.Checked = true;
			ReadWriteThread.RunWorkerAsync();
			// Matches the checked DIN42 button: scan boxes disabled, cbD29 to cbD42 enabled.
			GrayScanBoxes(false);
		}
		private unsafe void ReleaseResources()
		{
			// Handles are closed only while Attached is 1; a failed open has already closed
			// whichever handle did open.
			if (Module1.Attached == 1)
			{
				Module1.CloseHandle(Module1.WriteHandle);
				Module1.CloseHandle(Module1.ReadHandle);
			}
			if (components != null)
			{
				components.Dispose();
			}
		}
		/// <summary>
		/// Besides placing controls, this wires the worker, the Retry button and both radio
		/// buttons, and enables FormUpdateTimer at a 6 ms interval.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			ReadWriteThread = new System.ComponentModel.BackgroundWorker();
			FormUpdateTimer = new System.Windows.Forms.Timer(components);
			tbAD8 = new System.Windows.Forms.TextBox();
			cbD7 = new System.Windows.Forms.CheckBox();
			cbD14 = new System.Windows.Forms.CheckBox();
			cbD15 = new System.Windows.Forms.CheckBox();
			cbD22 = new System.Windows.Forms.CheckBox();
			cbD29 = new System.Windows.Forms.CheckBox();
			cbD36 = new System.Windows.Forms.CheckBox();
			cbD16 = new System.Windows.Forms.CheckBox();
			cbD17 = new System.Windows.Forms.CheckBox();
			cbD18 = new System.Windows.Forms.CheckBox();
			cbD25 = new System.Windows.Forms.CheckBox();
			cbD20 = new System.Windows.Forms.CheckBox();
			cbD21 = new System.Windows.Forms.CheckBox();
			cbD23 = new System.Windows.Forms.CheckBox();
			cbD24 = new System.Windows.Forms.CheckBox();
			cbD26 = new System.Windows.Forms.CheckBox();
			cbD27 = new System.Windows.Forms.CheckBox();
			cbD42 = new System.Windows.Forms.CheckBox();
			cbD41 = new System.Windows.Forms.CheckBox();
			cbD40 = new System.Windows.Forms.CheckBox();
			cbD39 = new System.Windows.Forms.CheckBox();
			cbD38 = new System.Windows.Forms.CheckBox();
			cbD37 = new System.Windows.Forms.CheckBox();
			cbD35 = new System.Windows.Forms.CheckBox();
			cbD34 = new System.Windows.Forms.CheckBox();
			cbD33 = new System.Windows.Forms.CheckBox();
			cbD32 = new System.Windows.Forms.CheckBox();
			cbD31 = new System.Windows.Forms.CheckBox();
			cbD30 = new System.Windows.Forms.CheckBox();
			cbD28 = new System.Windows.Forms.CheckBox();
			cbD8 = new System.Windows.Forms.CheckBox();
			cbD2 = new System.Windows.Forms.CheckBox();
			cbD9 = new System.Windows.Forms.CheckBox();
			cbD3 = new System.Windows.Forms.CheckBox();
			cbD10 = new System.Windows.Forms.CheckBox();
			cbD4 = new System.Windows.Forms.CheckBox();
			cbD11 = new System.Windows.Forms.CheckBox();
			cbD5 = new System.Windows.Forms.CheckBox();
			cbD12 = new System.Windows.Forms.CheckBox();
			cbD6 = new System.Windows.Forms.CheckBox();
			cbD13 = new System.Windows.Forms.CheckBox();
			tbAD1 = new System.Windows.Forms.TextBox();
			label1 = new System.Windows.Forms.Label();
			label3 = new System.Windows.Forms.Label();
			label4 = new System.Windows.Forms.Label();
			label5 = new System.Windows.Forms.Label();
			label6 = new System.Windows.Forms.Label();
			label8 = new System.Windows.Forms.Label();
			label9 = new System.Windows.Forms.Label();
			label10 = new System.Windows.Forms.Label();
			tbAD2 = new System.Windows.Forms.TextBox();
			tbAD3 = new System.Windows.Forms.TextBox();
			tbAD4 = new System.Windows.Forms.TextBox();
			tbAD5 = new System.Windows.Forms.TextBox();
			tbAD6 = new System.Windows.Forms.TextBox();
			tbAD7 = new System.Windows.Forms.TextBox();
			cbD1 = new System.Windows.Forms.CheckBox();
			StatusBox_txtbx = new System.Windows.Forms.TextBox();
			label31 = new System.Windows.Forms.Label();
			btRetry = new System.Windows.Forms.Button();
			cbD19 = new System.Windows.Forms.CheckBox();
			label7 = new System.Windows.Forms.Label();
			CK_SO1 = new System.Windows.Forms.CheckBox();
			CK_SO8 = new System.Windows.Forms.CheckBox();
			CK_SO4 = new System.Windows.Forms.CheckBox();
			CK_SO7 = new System.Windows.Forms.CheckBox();
			CK_SO3 = new System.Windows.Forms.CheckBox();
			CK_SO6 = new System.Windows.Forms.CheckBox();
			CK_SO2 = new System.Windows.Forms.CheckBox();
			CK_SO5 = new System.Windows.Forms.CheckBox();
			CK_SO18 = new System.Windows.Forms.CheckBox();
			CK_SO19 = new System.Windows.Forms.CheckBox();
			CK_SO20 = new System.Windows.Forms.CheckBox();
			CK_SO22 = new System.Windows.Forms.CheckBox();
			CK_SO23 = new System.Windows.Forms.CheckBox();
			CK_SO24 = new System.Windows.Forms.CheckBox();
			CK_SO15 = new System.Windows.Forms.CheckBox();
			CK_SO14 = new System.Windows.Forms.CheckBox();
			CK_SO16 = new System.Windows.Forms.CheckBox();
			CK_SO12 = new System.Windows.Forms.CheckBox();
			CK_SO11 = new System.Windows.Forms.CheckBox();
			CK_SO10 = new System.Windows.Forms.CheckBox();
			CK_SO21 = new System.Windows.Forms.CheckBox();
			CK_SO17 = new System.Windows.Forms.CheckBox();
			CK_SO13 = new System.Windows.Forms.CheckBox();
			CK_SO9 = new System.Windows.Forms.CheckBox();
			CK_SO34 = new System.Windows.Forms.CheckBox();
			CK_SO35 = new System.Windows.Forms.CheckBox();
			CK_SO36 = new System.Windows.Forms.CheckBox();
			CK_SO38 = new System.Windows.Forms.CheckBox();
			CK_SO39 = new System.Windows.Forms.CheckBox();
			CK_SO40 = new System.Windows.Forms.CheckBox();
			CK_SO31 = new System.Windows.Forms.CheckBox();
			CK_SO30 = new System.Windows.Forms.CheckBox();
			CK_SO32 = new System.Windows.Forms.CheckBox();
			CK_SO28 = new System.Windows.Forms.CheckBox();
			CK_SO27 = new System.Windows.Forms.CheckBox();
			CK_SO26 = new System.Windows.Forms.CheckBox();
			CK_SO37 = new System.Windows.Forms.CheckBox();
			CK_SO33 = new System.Windows.Forms.CheckBox();
			CK_SO29 = new System.Windows.Forms.CheckBox();
			CK_SO25 = new System.Windows.Forms.CheckBox();
			RB_DIN42 = new System.Windows.Forms.RadioButton();
			RB_SCN40 = new System.Windows.Forms.RadioButton();
			label2 = new System.Windows.Forms.Label();
			label11 = new System.Windows.Forms.Label();
			label12 = new System.Windows.Forms.Label();
			label13 = new System.Windows.Forms.Label();
			label14 = new System.Windows.Forms.Label();
			label15 = new System.Windows.Forms.Label();
			tbPresentPID = new System.Windows.Forms.TextBox();
			base.SuspendLayout();
			ReadWriteThread.WorkerReportsProgress = true;
			ReadWriteThread.DoWork += new System.ComponentModel.DoWorkEventHandler(ReadWriteThread_DoWork);
			FormUpdateTimer.Enabled = true;
			FormUpdateTimer.Interval = 6;
			FormUpdateTimer.Tick += new System.EventHandler(FormUpdateTimer_Tick);
			tbAD8.Location = new System.Drawing.Point(71, 228);
			tbAD8.Name = "tbAD8";
			tbAD8.Size = new System.Drawing.Size(63, 20);
			tbAD8.TabIndex = 26;
			cbD7.AutoSize = true;
			cbD7.Location = new System.Drawing.Point(177, 235);
			cbD7.Name = "cbD7";
			cbD7.Size = new System.Drawing.Size(35, 17);
			cbD7.TabIndex = 28;
			cbD7.Text = "I7";
			cbD7.UseVisualStyleBackColor = true;
			cbD14.AutoSize = true;
			cbD14.Location = new System.Drawing.Point(250, 235);
			cbD14.Name = "cbD14";
			cbD14.Size = new System.Drawing.Size(41, 17);
			cbD14.TabIndex = 29;
			cbD14.Text = "I14";
			cbD14.UseVisualStyleBackColor = true;
			cbD15.AutoSize = true;
			cbD15.Location = new System.Drawing.Point(326, 76);
			cbD15.Name = "cbD15";
			cbD15.Size = new System.Drawing.Size(41, 17);
			cbD15.TabIndex = 30;
			cbD15.Text = "I15";
			cbD15.UseVisualStyleBackColor = true;
			cbD22.AutoSize = true;
			cbD22.Location = new System.Drawing.Point(401, 76);
			cbD22.Name = "cbD22";
			cbD22.Size = new System.Drawing.Size(41, 17);
			cbD22.TabIndex = 31;
			cbD22.Text = "I22";
			cbD22.UseVisualStyleBackColor = true;
			cbD29.AutoSize = true;
			cbD29.Location = new System.Drawing.Point(470, 76);
			cbD29.Name = "cbD29";
			cbD29.Size = new System.Drawing.Size(41, 17);
			cbD29.TabIndex = 32;
			cbD29.Text = "I29";
			cbD29.UseVisualStyleBackColor = true;
			cbD36.AutoSize = true;
			cbD36.Location = new System.Drawing.Point(534, 76);
			cbD36.Name = "cbD36";
			cbD36.Size = new System.Drawing.Size(41, 17);
			cbD36.TabIndex = 33;
			cbD36.Text = "I36";
			cbD36.UseVisualStyleBackColor = true;
			cbD16.AutoSize = true;
			cbD16.Location = new System.Drawing.Point(326, 104);
			cbD16.Name = "cbD16";
			cbD16.Size = new System.Drawing.Size(41, 17);
			cbD16.TabIndex = 34;
			cbD16.Text = "I16";
			cbD16.UseVisualStyleBackColor = true;
			cbD17.AutoSize = true;
			cbD17.Location = new System.Drawing.Point(326, 130);
			cbD17.Name = "cbD17";
			cbD17.Size = new System.Drawing.Size(41, 17);
			cbD17.TabIndex = 35;
			cbD17.Text = "I17";
			cbD17.UseVisualStyleBackColor = true;
			cbD18.AutoSize = true;
			cbD18.Location = new System.Drawing.Point(326, 154);
			cbD18.Name = "cbD18";
			cbD18.Size = new System.Drawing.Size(41, 17);
			cbD18.TabIndex = 36;
			cbD18.Text = "I18";
			cbD18.UseVisualStyleBackColor = true;
			cbD25.AutoSize = true;
			cbD25.Location = new System.Drawing.Point(401, 154);
			cbD25.Name = "cbD25";
			cbD25.Size = new System.Drawing.Size(41, 17);
			cbD25.TabIndex = 37;
			cbD25.Text = "I25";
			cbD25.UseVisualStyleBackColor = true;
			cbD20.AutoSize = true;
			cbD20.Location = new System.Drawing.Point(326, 206);
			cbD20.Name = "cbD20";
			cbD20.Size = new System.Drawing.Size(41, 17);
			cbD20.TabIndex = 39;
			cbD20.Text = "I20";
			cbD20.UseVisualStyleBackColor = true;
			cbD21.AutoSize = true;
			cbD21.Location = new System.Drawing.Point(326, 235);
			cbD21.Name = "cbD21";
			cbD21.Size = new System.Drawing.Size(41, 17);
			cbD21.TabIndex = 40;
			cbD21.Text = "I21";
			cbD21.UseVisualStyleBackColor = true;
			cbD23.AutoSize = true;
			cbD23.Location = new System.Drawing.Point(401, 104);
			cbD23.Name = "cbD23";
			cbD23.Size = new System.Drawing.Size(41, 17);
			cbD23.TabIndex = 41;
			cbD23.Text = "I23";
			cbD23.UseVisualStyleBackColor = true;
			cbD24.AutoSize = true;
			cbD24.Location = new System.Drawing.Point(401, 130);
			cbD24.Name = "cbD24";
			cbD24.Size = new System.Drawing.Size(41, 17);
			cbD24.TabIndex = 42;
			cbD24.Text = "I24";
			cbD24.UseVisualStyleBackColor = true;
			cbD26.AutoSize = true;
			cbD26.Location = new System.Drawing.Point(401, 180);
			cbD26.Name = "cbD26";
			cbD26.Size = new System.Drawing.Size(41, 17);
			cbD26.TabIndex = 43;
			cbD26.Text = "I26";
			cbD26.UseVisualStyleBackColor = true;
			cbD27.AutoSize = true;
			cbD27.Location = new System.Drawing.Point(401, 206);
			cbD27.Name = "cbD27";
			cbD27.Size = new System.Drawing.Size(41, 17);
			cbD27.TabIndex = 44;
			cbD27.Text = "I27";
			cbD27.UseVisualStyleBackColor = true;
			cbD42.AutoSize = true;
			cbD42.Location = new System.Drawing.Point(534, 235);
			cbD42.Name = "cbD42";
			cbD42.Size = new System.Drawing.Size(41, 17);
			cbD42.TabIndex = 50;
			cbD42.Text = "I42";
			cbD42.UseVisualStyleBackColor = true;
			cbD41.AutoSize = true;
			cbD41.Location = new System.Drawing.Point(534, 206);
			cbD41.Name = "cbD41";
			cbD41.Size = new System.Drawing.Size(41, 17);
			cbD41.TabIndex = 51;
			cbD41.Text = "I41";
			cbD41.UseVisualStyleBackColor = true;
			cbD40.AutoSize = true;
			cbD40.Location = new System.Drawing.Point(534, 180);
			cbD40.Name = "cbD40";
			cbD40.Size = new System.Drawing.Size(41, 17);
			cbD40.TabIndex = 52;
			cbD40.Text = "I40";
			cbD40.UseVisualStyleBackColor = true;
			cbD39.AutoSize = true;
			cbD39.Location = new System.Drawing.Point(534, 154);
			cbD39.Name = "cbD39";
			cbD39.Size = new System.Drawing.Size(41, 17);
			cbD39.TabIndex = 53;
			cbD39.Text = "I39";
			cbD39.UseVisualStyleBackColor = true;
			cbD38.AutoSize = true;
			cbD38.Location = new System.Drawing.Point(534, 130);
			cbD38.Name = "cbD38";
			cbD38.Size = new System.Drawing.Size(41, 17);
			cbD38.TabIndex = 54;
			cbD38.Text = "I38";
			cbD38.UseVisualStyleBackColor = true;
			cbD37.AutoSize = true;
			cbD37.Location = new System.Drawing.Point(534, 104);
			cbD37.Name = "cbD37";
			cbD37.Size = new System.Drawing.Size(41, 17);
			cbD37.TabIndex = 55;
			cbD37.Text = "I37";
			cbD37.UseVisualStyleBackColor = true;
			cbD35.AutoSize = true;
			cbD35.Location = new System.Drawing.Point(470, 235);
			cbD35.Name = "cbD35";
			cbD35.Size = new System.Drawing.Size(41, 17);
			cbD35.TabIndex = 56;
			cbD35.Text = "I35";
			cbD35.UseVisualStyleBackColor = true;
			cbD34.AutoSize = true;
			cbD34.Location = new System.Drawing.Point(470, 206);
			cbD34.Name = "cbD34";
			cbD34.Size = new System.Drawing.Size(41, 17);
			cbD34.TabIndex = 57;
			cbD34.Text = "I34";
			cbD34.UseVisualStyleBackColor = true;
			cbD33.AutoSize = true;
			cbD33.Location = new System.Drawing.Point(470, 180);
			cbD33.Name = "cbD33";
			cbD33.Size = new System.Drawing.Size(41, 17);
			cbD33.TabIndex = 58;
			cbD33.Text = "I33";
			cbD33.UseVisualStyleBackColor = true;
			cbD32.AutoSize = true;
			cbD32.Location = new System.Drawing.Point(470, 153);
			cbD32.Name = "cbD32";
			cbD32.Size = new System.Drawing.Size(41, 17);
			cbD32.TabIndex = 59;
			cbD32.Text = "I32";
			cbD32.UseVisualStyleBackColor = true;
			cbD31.AutoSize = true;
			cbD31.Location = new System.Drawing.Point(470, 130);
			cbD31.Name = "cbD31";
			cbD31.Size = new System.Drawing.Size(41, 17);
			cbD31.TabIndex = 60;
			cbD31.Text = "I31";
			cbD31.UseVisualStyleBackColor = true;
			cbD30.AutoSize = true;
			cbD30.Location = new System.Drawing.Point(470, 104);
			cbD30.Name = "cbD30";
			cbD30.Size = new System.Drawing.Size(41, 17);
			cbD30.TabIndex = 61;
			cbD30.Text = "I30";
			cbD30.UseVisualStyleBackColor = true;
			cbD28.AutoSize = true;
			cbD28.Location = new System.Drawing.Point(401, 235);
			cbD28.Name = "cbD28";
			cbD28.Size = new System.Drawing.Size(41, 17);
			cbD28.TabIndex = 62;
			cbD28.Text = "I28";
			cbD28.UseVisualStyleBackColor = true;
			cbD8.AutoSize = true;
			cbD8.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			cbD8.Location = new System.Drawing.Point(250, 76);
			cbD8.Name = "cbD8";
			cbD8.Size = new System.Drawing.Size(35, 17);
			cbD8.TabIndex = 63;
			cbD8.Text = "I8";
			cbD8.UseVisualStyleBackColor = false;
			cbD2.AutoSize = true;
			cbD2.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			cbD2.Location = new System.Drawing.Point(177, 104);
			cbD2.Name = "cbD2";
			cbD2.Size = new System.Drawing.Size(35, 17);
			cbD2.TabIndex = 64;
			cbD2.Text = "I2";
			cbD2.UseVisualStyleBackColor = false;
			cbD9.AutoSize = true;
			cbD9.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			cbD9.Location = new System.Drawing.Point(250, 104);
			cbD9.Name = "cbD9";
			cbD9.Size = new System.Drawing.Size(35, 17);
			cbD9.TabIndex = 65;
			cbD9.Text = "I9";
			cbD9.UseVisualStyleBackColor = false;
			cbD3.AutoSize = true;
			cbD3.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			cbD3.Location = new System.Drawing.Point(177, 130);
			cbD3.Name = "cbD3";
			cbD3.Size = new System.Drawing.Size(35, 17);
			cbD3.TabIndex = 66;
			cbD3.Text = "I3";
			cbD3.UseVisualStyleBackColor = false;
			cbD10.AutoSize = true;
			cbD10.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			cbD10.Location = new System.Drawing.Point(250, 130);
			cbD10.Name = "cbD10";
			cbD10.Size = new System.Drawing.Size(41, 17);
			cbD10.TabIndex = 67;
			cbD10.Text = "I10";
			cbD10.UseVisualStyleBackColor = false;
			cbD4.AutoSize = true;
			cbD4.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			cbD4.Location = new System.Drawing.Point(177, 154);
			cbD4.Name = "cbD4";
			cbD4.Size = new System.Drawing.Size(35, 17);
			cbD4.TabIndex = 68;
			cbD4.Text = "I4";
			cbD4.UseVisualStyleBackColor = false;
			cbD11.AutoSize = true;
			cbD11.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			cbD11.Location = new System.Drawing.Point(250, 154);
			cbD11.Name = "cbD11";
			cbD11.Size = new System.Drawing.Size(41, 17);
			cbD11.TabIndex = 69;
			cbD11.Text = "I11";
			cbD11.UseVisualStyleBackColor = false;
			cbD5.AutoSize = true;
			cbD5.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			cbD5.Location = new System.Drawing.Point(177, 180);
			cbD5.Name = "cbD5";
			cbD5.Size = new System.Drawing.Size(35, 17);
			cbD5.TabIndex = 70;
			cbD5.Text = "I5";
			cbD5.UseVisualStyleBackColor = false;
			cbD12.AutoSize = true;
			cbD12.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			cbD12.Location = new System.Drawing.Point(250, 180);
			cbD12.Name = "cbD12";
			cbD12.Size = new System.Drawing.Size(41, 17);
			cbD12.TabIndex = 71;
			cbD12.Text = "I12";
			cbD12.UseVisualStyleBackColor = false;
			cbD6.AutoSize = true;
			cbD6.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			cbD6.Location = new System.Drawing.Point(177, 206);
			cbD6.Name = "cbD6";
			cbD6.Size = new System.Drawing.Size(35, 17);
			cbD6.TabIndex = 72;
			cbD6.Text = "I6";
			cbD6.UseVisualStyleBackColor = false;
			cbD13.AutoSize = true;
			cbD13.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			cbD13.Location = new System.Drawing.Point(250, 206);
			cbD13.Name = "cbD13";
			cbD13.Size = new System.Drawing.Size(41, 17);
			cbD13.TabIndex = 73;
			cbD13.Text = "I13";
			cbD13.UseVisualStyleBackColor = false;
			tbAD1.Location = new System.Drawing.Point(71, 46);
			tbAD1.Name = "tbAD1";
			tbAD1.Size = new System.Drawing.Size(64, 20);
			tbAD1.TabIndex = 76;
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(34, 230);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(31, 13);
			label1.TabIndex = 77;
			label1.Text = "AD 8";
			label3.AutoSize = true;
			label3.Location = new System.Drawing.Point(33, 53);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(31, 13);
			label3.TabIndex = 78;
			label3.Text = "AD 1";
			label4.AutoSize = true;
			label4.Location = new System.Drawing.Point(33, 75);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(31, 13);
			label4.TabIndex = 79;
			label4.Text = "AD 2";
			label5.AutoSize = true;
			label5.Location = new System.Drawing.Point(33, 102);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(31, 13);
			label5.TabIndex = 80;
			label5.Text = "AD 3";
			label6.AutoSize = true;
			label6.Location = new System.Drawing.Point(33, 127);
			label6.Name = "label6";
			label6.Size = new System.Drawing.Size(31, 13);
			label6.TabIndex = 81;
			label6.Text = "AD 4";
			label8.AutoSize = true;
			label8.Location = new System.Drawing.Point(33, 153);
			label8.Name = "label8";
			label8.Size = new System.Drawing.Size(31, 13);
			label8.TabIndex = 82;
			label8.Text = "AD 5";
			label9.AutoSize = true;
			label9.Location = new System.Drawing.Point(33, 179);
			label9.Name = "label9";
			label9.Size = new System.Drawing.Size(31, 13);
			label9.TabIndex = 83;
			label9.Text = "AD 6";
			label10.AutoSize = true;
			label10.Location = new System.Drawing.Point(34, 202);
			label10.Name = "label10";
			label10.Size = new System.Drawing.Size(31, 13);
			label10.TabIndex = 84;
			label10.Text = "AD 7";
			tbAD2.Location = new System.Drawing.Point(71, 72);
			tbAD2.Name = "tbAD2";
			tbAD2.Size = new System.Drawing.Size(64, 20);
			tbAD2.TabIndex = 87;
			tbAD3.Location = new System.Drawing.Point(71, 98);
			tbAD3.Name = "tbAD3";
			tbAD3.Size = new System.Drawing.Size(64, 20);
			tbAD3.TabIndex = 88;
			tbAD4.Location = new System.Drawing.Point(71, 124);
			tbAD4.Name = "tbAD4";
			tbAD4.Size = new System.Drawing.Size(64, 20);
			tbAD4.TabIndex = 89;
			tbAD5.Location = new System.Drawing.Point(70, 150);
			tbAD5.Name = "tbAD5";
			tbAD5.Size = new System.Drawing.Size(64, 20);
			tbAD5.TabIndex = 90;
			tbAD6.Location = new System.Drawing.Point(70, 176);
			tbAD6.Name = "tbAD6";
			tbAD6.Size = new System.Drawing.Size(64, 20);
			tbAD6.TabIndex = 91;
			tbAD6.TextChanged += new System.EventHandler(tbAD6_TextChanged);
			tbAD7.Location = new System.Drawing.Point(71, 202);
			tbAD7.Name = "tbAD7";
			tbAD7.Size = new System.Drawing.Size(64, 20);
			tbAD7.TabIndex = 92;
			cbD1.AutoSize = true;
			cbD1.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			cbD1.Location = new System.Drawing.Point(177, 76);
			cbD1.Name = "cbD1";
			cbD1.Size = new System.Drawing.Size(35, 17);
			cbD1.TabIndex = 96;
			cbD1.Text = "I1";
			cbD1.UseVisualStyleBackColor = false;
			StatusBox_txtbx.Location = new System.Drawing.Point(318, 30);
			StatusBox_txtbx.Name = "StatusBox_txtbx";
			StatusBox_txtbx.Size = new System.Drawing.Size(288, 20);
			StatusBox_txtbx.TabIndex = 98;
			label31.AutoSize = true;
			label31.Location = new System.Drawing.Point(286, 4);
			label31.Name = "label31";
			label31.Size = new System.Drawing.Size(25, 13);
			label31.TabIndex = 182;
			label31.Text = "PID";
			btRetry.Location = new System.Drawing.Point(472, 1);
			btRetry.Name = "btRetry";
			btRetry.Size = new System.Drawing.Size(75, 23);
			btRetry.TabIndex = 183;
			btRetry.Text = "Retry";
			btRetry.UseVisualStyleBackColor = true;
			btRetry.Click += new System.EventHandler(btRetry_Click);
			cbD19.AutoSize = true;
			cbD19.Location = new System.Drawing.Point(326, 180);
			cbD19.Name = "cbD19";
			cbD19.Size = new System.Drawing.Size(41, 17);
			cbD19.TabIndex = 38;
			cbD19.Text = "I19";
			cbD19.UseVisualStyleBackColor = true;
			label7.AutoSize = true;
			label7.Location = new System.Drawing.Point(3, 9);
			label7.Name = "label7";
			label7.Size = new System.Drawing.Size(180, 13);
			label7.TabIndex = 195;
			label7.Text = "btio42 USB Client Code Version 2.00";
			CK_SO1.AutoSize = true;
			CK_SO1.BackColor = System.Drawing.SystemColors.Control;
			CK_SO1.Location = new System.Drawing.Point(35, 282);
			CK_SO1.Name = "CK_SO1";
			CK_SO1.Size = new System.Drawing.Size(39, 17);
			CK_SO1.TabIndex = 219;
			CK_SO1.Text = "S1";
			CK_SO1.UseVisualStyleBackColor = false;
			CK_SO8.AutoSize = true;
			CK_SO8.BackColor = System.Drawing.SystemColors.Control;
			CK_SO8.Location = new System.Drawing.Point(350, 282);
			CK_SO8.Name = "CK_SO8";
			CK_SO8.Size = new System.Drawing.Size(39, 17);
			CK_SO8.TabIndex = 218;
			CK_SO8.Text = "S8";
			CK_SO8.UseVisualStyleBackColor = false;
			CK_SO4.AutoSize = true;
			CK_SO4.BackColor = System.Drawing.SystemColors.Control;
			CK_SO4.Location = new System.Drawing.Point(170, 282);
			CK_SO4.Name = "CK_SO4";
			CK_SO4.Size = new System.Drawing.Size(39, 17);
			CK_SO4.TabIndex = 217;
			CK_SO4.Text = "S4";
			CK_SO4.UseVisualStyleBackColor = false;
			CK_SO7.AutoSize = true;
			CK_SO7.BackColor = System.Drawing.SystemColors.Control;
			CK_SO7.Location = new System.Drawing.Point(305, 282);
			CK_SO7.Name = "CK_SO7";
			CK_SO7.Size = new System.Drawing.Size(39, 17);
			CK_SO7.TabIndex = 216;
			CK_SO7.Text = "S7";
			CK_SO7.UseVisualStyleBackColor = false;
			CK_SO3.AutoSize = true;
			CK_SO3.BackColor = System.Drawing.SystemColors.Control;
			CK_SO3.Location = new System.Drawing.Point(125, 282);
			CK_SO3.Name = "CK_SO3";
			CK_SO3.Size = new System.Drawing.Size(39, 17);
			CK_SO3.TabIndex = 215;
			CK_SO3.Text = "S3";
			CK_SO3.UseVisualStyleBackColor = false;
			CK_SO6.AutoSize = true;
			CK_SO6.BackColor = System.Drawing.SystemColors.Control;
			CK_SO6.Location = new System.Drawing.Point(260, 282);
			CK_SO6.Name = "CK_SO6";
			CK_SO6.Size = new System.Drawing.Size(39, 17);
			CK_SO6.TabIndex = 214;
			CK_SO6.Text = "S6";
			CK_SO6.UseVisualStyleBackColor = false;
			CK_SO2.AutoSize = true;
			CK_SO2.BackColor = System.Drawing.SystemColors.Control;
			CK_SO2.Location = new System.Drawing.Point(80, 282);
			CK_SO2.Name = "CK_SO2";
			CK_SO2.Size = new System.Drawing.Size(39, 17);
			CK_SO2.TabIndex = 213;
			CK_SO2.Text = "S2";
			CK_SO2.UseVisualStyleBackColor = false;
			CK_SO5.AutoSize = true;
			CK_SO5.BackColor = System.Drawing.SystemColors.Control;
			CK_SO5.Location = new System.Drawing.Point(215, 282);
			CK_SO5.Name = "CK_SO5";
			CK_SO5.Size = new System.Drawing.Size(39, 17);
			CK_SO5.TabIndex = 212;
			CK_SO5.Text = "S5";
			CK_SO5.UseVisualStyleBackColor = false;
			CK_SO18.AutoSize = true;
			CK_SO18.Location = new System.Drawing.Point(350, 315);
			CK_SO18.Name = "CK_SO18";
			CK_SO18.Size = new System.Drawing.Size(45, 17);
			CK_SO18.TabIndex = 211;
			CK_SO18.Text = "S18";
			CK_SO18.UseVisualStyleBackColor = true;
			CK_SO19.AutoSize = true;
			CK_SO19.Location = new System.Drawing.Point(395, 315);
			CK_SO19.Name = "CK_SO19";
			CK_SO19.Size = new System.Drawing.Size(45, 17);
			CK_SO19.TabIndex = 210;
			CK_SO19.Text = "S19";
			CK_SO19.UseVisualStyleBackColor = true;
			CK_SO20.AutoSize = true;
			CK_SO20.Location = new System.Drawing.Point(440, 315);
			CK_SO20.Name = "CK_SO20";
			CK_SO20.Size = new System.Drawing.Size(45, 17);
			CK_SO20.TabIndex = 209;
			CK_SO20.Text = "S20";
			CK_SO20.UseVisualStyleBackColor = true;
			CK_SO22.AutoSize = true;
			CK_SO22.Location = new System.Drawing.Point(80, 348);
			CK_SO22.Name = "CK_SO22";
			CK_SO22.Size = new System.Drawing.Size(45, 17);
			CK_SO22.TabIndex = 208;
			CK_SO22.Text = "S22";
			CK_SO22.UseVisualStyleBackColor = true;
			CK_SO23.AutoSize = true;
			CK_SO23.Location = new System.Drawing.Point(125, 348);
			CK_SO23.Name = "CK_SO23";
			CK_SO23.Size = new System.Drawing.Size(45, 17);
			CK_SO23.TabIndex = 207;
			CK_SO23.Text = "S23";
			CK_SO23.UseVisualStyleBackColor = true;
			CK_SO24.AutoSize = true;
			CK_SO24.Location = new System.Drawing.Point(170, 348);
			CK_SO24.Name = "CK_SO24";
			CK_SO24.Size = new System.Drawing.Size(45, 17);
			CK_SO24.TabIndex = 206;
			CK_SO24.Text = "S24";
			CK_SO24.UseVisualStyleBackColor = true;
			CK_SO15.AutoSize = true;
			CK_SO15.Location = new System.Drawing.Point(215, 315);
			CK_SO15.Name = "CK_SO15";
			CK_SO15.Size = new System.Drawing.Size(45, 17);
			CK_SO15.TabIndex = 205;
			CK_SO15.Text = "S15";
			CK_SO15.UseVisualStyleBackColor = true;
			CK_SO14.AutoSize = true;
			CK_SO14.Location = new System.Drawing.Point(170, 315);
			CK_SO14.Name = "CK_SO14";
			CK_SO14.Size = new System.Drawing.Size(45, 17);
			CK_SO14.TabIndex = 204;
			CK_SO14.Text = "S14";
			CK_SO14.UseVisualStyleBackColor = true;
			CK_SO16.AutoSize = true;
			CK_SO16.Location = new System.Drawing.Point(260, 315);
			CK_SO16.Name = "CK_SO16";
			CK_SO16.Size = new System.Drawing.Size(45, 17);
			CK_SO16.TabIndex = 203;
			CK_SO16.Text = "S16";
			CK_SO16.UseVisualStyleBackColor = true;
			CK_SO12.AutoSize = true;
			CK_SO12.Location = new System.Drawing.Point(80, 315);
			CK_SO12.Name = "CK_SO12";
			CK_SO12.Size = new System.Drawing.Size(45, 17);
			CK_SO12.TabIndex = 202;
			CK_SO12.Text = "S12";
			CK_SO12.UseVisualStyleBackColor = true;
			CK_SO11.AutoSize = true;
			CK_SO11.Location = new System.Drawing.Point(35, 315);
			CK_SO11.Name = "CK_SO11";
			CK_SO11.Size = new System.Drawing.Size(45, 17);
			CK_SO11.TabIndex = 201;
			CK_SO11.Text = "S11";
			CK_SO11.UseVisualStyleBackColor = true;
			CK_SO10.AutoSize = true;
			CK_SO10.Location = new System.Drawing.Point(440, 282);
			CK_SO10.Name = "CK_SO10";
			CK_SO10.Size = new System.Drawing.Size(45, 17);
			CK_SO10.TabIndex = 200;
			CK_SO10.Text = "S10";
			CK_SO10.UseVisualStyleBackColor = true;
			CK_SO21.AutoSize = true;
			CK_SO21.Location = new System.Drawing.Point(35, 348);
			CK_SO21.Name = "CK_SO21";
			CK_SO21.Size = new System.Drawing.Size(45, 17);
			CK_SO21.TabIndex = 199;
			CK_SO21.Text = "S21";
			CK_SO21.UseVisualStyleBackColor = true;
			CK_SO17.AutoSize = true;
			CK_SO17.Location = new System.Drawing.Point(305, 315);
			CK_SO17.Name = "CK_SO17";
			CK_SO17.Size = new System.Drawing.Size(45, 17);
			CK_SO17.TabIndex = 198;
			CK_SO17.Text = "S17";
			CK_SO17.UseVisualStyleBackColor = true;
			CK_SO13.AutoSize = true;
			CK_SO13.Location = new System.Drawing.Point(125, 315);
			CK_SO13.Name = "CK_SO13";
			CK_SO13.Size = new System.Drawing.Size(45, 17);
			CK_SO13.TabIndex = 197;
			CK_SO13.Text = "S13";
			CK_SO13.UseVisualStyleBackColor = true;
			CK_SO9.AutoSize = true;
			CK_SO9.Location = new System.Drawing.Point(395, 282);
			CK_SO9.Name = "CK_SO9";
			CK_SO9.Size = new System.Drawing.Size(39, 17);
			CK_SO9.TabIndex = 196;
			CK_SO9.Text = "S9";
			CK_SO9.UseVisualStyleBackColor = true;
			CK_SO34.AutoSize = true;
			CK_SO34.Location = new System.Drawing.Point(170, 380);
			CK_SO34.Name = "CK_SO34";
			CK_SO34.Size = new System.Drawing.Size(45, 17);
			CK_SO34.TabIndex = 235;
			CK_SO34.Text = "S34";
			CK_SO34.UseVisualStyleBackColor = true;
			CK_SO35.AutoSize = true;
			CK_SO35.Location = new System.Drawing.Point(215, 380);
			CK_SO35.Name = "CK_SO35";
			CK_SO35.Size = new System.Drawing.Size(45, 17);
			CK_SO35.TabIndex = 234;
			CK_SO35.Text = "S35";
			CK_SO35.UseVisualStyleBackColor = true;
			CK_SO36.AutoSize = true;
			CK_SO36.Location = new System.Drawing.Point(260, 380);
			CK_SO36.Name = "CK_SO36";
			CK_SO36.Size = new System.Drawing.Size(45, 17);
			CK_SO36.TabIndex = 233;
			CK_SO36.Text = "S36";
			CK_SO36.UseVisualStyleBackColor = true;
			CK_SO38.AutoSize = true;
			CK_SO38.Location = new System.Drawing.Point(350, 380);
			CK_SO38.Name = "CK_SO38";
			CK_SO38.Size = new System.Drawing.Size(45, 17);
			CK_SO38.TabIndex = 232;
			CK_SO38.Text = "S38";
			CK_SO38.UseVisualStyleBackColor = true;
			CK_SO39.AutoSize = true;
			CK_SO39.Location = new System.Drawing.Point(395, 380);
			CK_SO39.Name = "CK_SO39";
			CK_SO39.Size = new System.Drawing.Size(45, 17);
			CK_SO39.TabIndex = 231;
			CK_SO39.Text = "S39";
			CK_SO39.UseVisualStyleBackColor = true;
			CK_SO40.AutoSize = true;
			CK_SO40.Location = new System.Drawing.Point(440, 380);
			CK_SO40.Name = "CK_SO40";
			CK_SO40.Size = new System.Drawing.Size(45, 17);
			CK_SO40.TabIndex = 230;
			CK_SO40.Text = "S40";
			CK_SO40.UseVisualStyleBackColor = true;
			CK_SO31.AutoSize = true;
			CK_SO31.Location = new System.Drawing.Point(35, 380);
			CK_SO31.Name = "CK_SO31";
			CK_SO31.Size = new System.Drawing.Size(45, 17);
			CK_SO31.TabIndex = 229;
			CK_SO31.Text = "S31";
			CK_SO31.UseVisualStyleBackColor = true;
			CK_SO30.AutoSize = true;
			CK_SO30.Location = new System.Drawing.Point(440, 348);
			CK_SO30.Name = "CK_SO30";
			CK_SO30.Size = new System.Drawing.Size(45, 17);
			CK_SO30.TabIndex = 228;
			CK_SO30.Text = "S30";
			CK_SO30.UseVisualStyleBackColor = true;
			CK_SO32.AutoSize = true;
			CK_SO32.Location = new System.Drawing.Point(80, 380);
			CK_SO32.Name = "CK_SO32";
			CK_SO32.Size = new System.Drawing.Size(45, 17);
			CK_SO32.TabIndex = 227;
			CK_SO32.Text = "S32";
			CK_SO32.UseVisualStyleBackColor = true;
			CK_SO28.AutoSize = true;
			CK_SO28.Location = new System.Drawing.Point(350, 348);
			CK_SO28.Name = "CK_SO28";
			CK_SO28.Size = new System.Drawing.Size(45, 17);
			CK_SO28.TabIndex = 226;
			CK_SO28.Text = "S28";
			CK_SO28.UseVisualStyleBackColor = true;
			CK_SO27.AutoSize = true;
			CK_SO27.Location = new System.Drawing.Point(305, 348);
			CK_SO27.Name = "CK_SO27";
			CK_SO27.Size = new System.Drawing.Size(45, 17);
			CK_SO27.TabIndex = 225;
			CK_SO27.Text = "S27";
			CK_SO27.UseVisualStyleBackColor = true;
			CK_SO26.AutoSize = true;
			CK_SO26.Location = new System.Drawing.Point(260, 348);
			CK_SO26.Name = "CK_SO26";
			CK_SO26.Size = new System.Drawing.Size(45, 17);
			CK_SO26.TabIndex = 224;
			CK_SO26.Text = "S26";
			CK_SO26.UseVisualStyleBackColor = true;
			CK_SO37.AutoSize = true;
			CK_SO37.Location = new System.Drawing.Point(305, 380);
			CK_SO37.Name = "CK_SO37";
			CK_SO37.Size = new System.Drawing.Size(45, 17);
			CK_SO37.TabIndex = 223;
			CK_SO37.Text = "S37";
			CK_SO37.UseVisualStyleBackColor = true;
			CK_SO33.AutoSize = true;
			CK_SO33.Location = new System.Drawing.Point(125, 380);
			CK_SO33.Name = "CK_SO33";
			CK_SO33.Size = new System.Drawing.Size(45, 17);
			CK_SO33.TabIndex = 222;
			CK_SO33.Text = "S33";
			CK_SO33.UseVisualStyleBackColor = true;
			CK_SO29.AutoSize = true;
			CK_SO29.Location = new System.Drawing.Point(395, 348);
			CK_SO29.Name = "CK_SO29";
			CK_SO29.Size = new System.Drawing.Size(45, 17);
			CK_SO29.TabIndex = 221;
			CK_SO29.Text = "S29";
			CK_SO29.UseVisualStyleBackColor = true;
			CK_SO25.AutoSize = true;
			CK_SO25.Location = new System.Drawing.Point(215, 348);
			CK_SO25.Name = "CK_SO25";
			CK_SO25.Size = new System.Drawing.Size(45, 17);
			CK_SO25.TabIndex = 220;
			CK_SO25.Text = "S25";
			CK_SO25.UseVisualStyleBackColor = true;
			RB_DIN42.AutoSize = true;
			RB_DIN42.Location = new System.Drawing.Point(156, 33);
			RB_DIN42.Name = "RB_DIN42";
			RB_DIN42.Size = new System.Drawing.Size(56, 17);
			RB_DIN42.TabIndex = 236;
			RB_DIN42.TabStop = true;
			RB_DIN42.Text = "DIN42";
			RB_DIN42.UseVisualStyleBackColor = true;
			RB_DIN42.Click += new System.EventHandler(RB_DIN42_Click);
			RB_DIN42.CheckedChanged += new System.EventHandler(RB_DIN42_CheckedChanged);
			RB_SCN40.AutoSize = true;
			RB_SCN40.Location = new System.Drawing.Point(231, 33);
			RB_SCN40.Name = "RB_SCN40";
			RB_SCN40.Size = new System.Drawing.Size(59, 17);
			RB_SCN40.TabIndex = 237;
			RB_SCN40.TabStop = true;
			RB_SCN40.Text = "SCN40";
			RB_SCN40.UseVisualStyleBackColor = true;
			RB_SCN40.Click += new System.EventHandler(RB_SCN40_Click);
			RB_SCN40.CheckedChanged += new System.EventHandler(RB_SCN40_CheckedChanged);
			label2.AutoSize = true;
			label2.Location = new System.Drawing.Point(272, 263);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(67, 13);
			label2.TabIndex = 238;
			label2.Text = "Scan 40 Bits";
			label11.AutoSize = true;
			label11.Location = new System.Drawing.Point(370, 263);
			label11.Name = "label11";
			label11.Size = new System.Drawing.Size(190, 13);
			label11.TabIndex = 239;
			label11.Text = "-------------------------------------------------------------";
			label12.AutoSize = true;
			label12.BackColor = System.Drawing.SystemColors.Control;
			label12.Location = new System.Drawing.Point(55, 263);
			label12.Name = "label12";
			label12.Size = new System.Drawing.Size(190, 13);
			label12.TabIndex = 240;
			label12.Text = "-------------------------------------------------------------";
			label13.AutoSize = true;
			label13.Location = new System.Drawing.Point(405, 59);
			label13.Name = "label13";
			label13.Size = new System.Drawing.Size(148, 13);
			label13.TabIndex = 241;
			label13.Text = "-----------------------------------------------";
			label14.AutoSize = true;
			label14.Location = new System.Drawing.Point(174, 59);
			label14.Name = "label14";
			label14.Size = new System.Drawing.Size(148, 13);
			label14.TabIndex = 242;
			label14.Text = "-----------------------------------------------";
			label15.AutoSize = true;
			label15.Location = new System.Drawing.Point(329, 61);
			label15.Name = "label15";
			label15.Size = new System.Drawing.Size(70, 13);
			label15.TabIndex = 243;
			label15.Text = "Digital 42 bits";
			tbPresentPID.Location = new System.Drawing.Point(318, 6);
			tbPresentPID.Name = "tbPresentPID";
			tbPresentPID.Size = new System.Drawing.Size(100, 20);
			tbPresentPID.TabIndex = 244;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(624, 435);
			base.Controls.Add(tbPresentPID);
			base.Controls.Add(label15);
			base.Controls.Add(label14);
			base.Controls.Add(label13);
			base.Controls.Add(label12);
			base.Controls.Add(label11);
			base.Controls.Add(label2);
			base.Controls.Add(RB_SCN40);
			base.Controls.Add(RB_DIN42);
			base.Controls.Add(CK_SO34);
			base.Controls.Add(CK_SO35);
			base.Controls.Add(CK_SO36);
			base.Controls.Add(CK_SO38);
			base.Controls.Add(CK_SO39);
			base.Controls.Add(CK_SO40);
			base.Controls.Add(CK_SO31);
			base.Controls.Add(CK_SO30);
			base.Controls.Add(CK_SO32);
			base.Controls.Add(CK_SO28);
			base.Controls.Add(CK_SO27);
			base.Controls.Add(CK_SO26);
			base.Controls.Add(CK_SO37);
			base.Controls.Add(CK_SO33);
			base.Controls.Add(CK_SO29);
			base.Controls.Add(CK_SO25);
			base.Controls.Add(CK_SO1);
			base.Controls.Add(CK_SO8);
			base.Controls.Add(CK_SO4);
			base.Controls.Add(CK_SO7);
			base.Controls.Add(CK_SO3);
			base.Controls.Add(CK_SO6);
			base.Controls.Add(CK_SO2);
			base.Controls.Add(CK_SO5);
			base.Controls.Add(CK_SO18);
			base.Controls.Add(CK_SO19);
			base.Controls.Add(CK_SO20);
			base.Controls.Add(CK_SO22);
			base.Controls.Add(CK_SO23);
			base.Controls.Add(CK_SO24);
			base.Controls.Add(CK_SO15);
			base.Controls.Add(CK_SO14);
			base.Controls.Add(CK_SO16);
			base.Controls.Add(CK_SO12);
			base.Controls.Add(CK_SO11);
			base.Controls.Add(CK_SO10);
			base.Controls.Add(CK_SO21);
			base.Controls.Add(CK_SO17);
			base.Controls.Add(CK_SO13);
			base.Controls.Add(CK_SO9);
			base.Controls.Add(label7);
			base.Controls.Add(btRetry);
			base.Controls.Add(label31);
			base.Controls.Add(StatusBox_txtbx);
			base.Controls.Add(cbD1);
			base.Controls.Add(tbAD7);
			base.Controls.Add(tbAD6);
			base.Controls.Add(tbAD5);
			base.Controls.Add(tbAD4);
			base.Controls.Add(tbAD3);
			base.Controls.Add(tbAD2);
			base.Controls.Add(label10);
			base.Controls.Add(label9);
			base.Controls.Add(label8);
			base.Controls.Add(label6);
			base.Controls.Add(label5);
			base.Controls.Add(label4);
			base.Controls.Add(label3);
			base.Controls.Add(label1);
			base.Controls.Add(tbAD1);
			base.Controls.Add(cbD13);
			base.Controls.Add(cbD6);
			base.Controls.Add(cbD12);
			base.Controls.Add(cbD5);
			base.Controls.Add(cbD11);
			base.Controls.Add(cbD4);
			base.Controls.Add(cbD10);
			base.Controls.Add(cbD3);
			base.Controls.Add(cbD9);
			base.Controls.Add(cbD2);
			base.Controls.Add(cbD8);
			base.Controls.Add(cbD28);
			base.Controls.Add(cbD30);
			base.Controls.Add(cbD31);
			base.Controls.Add(cbD32);
			base.Controls.Add(cbD33);
			base.Controls.Add(cbD34);
			base.Controls.Add(cbD35);
			base.Controls.Add(cbD37);
			base.Controls.Add(cbD38);
			base.Controls.Add(cbD39);
			base.Controls.Add(cbD40);
			base.Controls.Add(cbD41);
			base.Controls.Add(cbD42);
			base.Controls.Add(cbD27);
			base.Controls.Add(cbD26);
			base.Controls.Add(cbD24);
			base.Controls.Add(cbD23);
			base.Controls.Add(cbD21);
			base.Controls.Add(cbD20);
			base.Controls.Add(cbD19);
			base.Controls.Add(cbD25);
			base.Controls.Add(cbD18);
			base.Controls.Add(cbD17);
			base.Controls.Add(cbD16);
			base.Controls.Add(cbD36);
			base.Controls.Add(cbD29);
			base.Controls.Add(cbD22);
			base.Controls.Add(cbD15);
			base.Controls.Add(cbD14);
			base.Controls.Add(cbD7);
			base.Controls.Add(tbAD8);
			base.Name = "Form1";
			base.Text = "btio42 Client";
			base.Load += new System.EventHandler(Form1_Load);
			base.ResumeLayout(false);
			base.PerformLayout();
		}
		/// <summary>
		/// true enables the 40 scan boxes and disables inputs cbD29 to cbD42, and false does the
		/// reverse, so the two sets are never enabled together.
		/// </summary>
		private void GrayScanBoxes(bool state)
		{
			CK_SO1.Enabled = state;
			CK_SO2.Enabled = state;
			CK_SO3.Enabled = state;
			CK_SO4.Enabled = state;
			CK_SO5.Enabled = state;
			CK_SO6.Enabled = state;
			CK_SO7.Enabled = state;
			CK_SO8.Enabled = state;
			CK_SO9.Enabled = state;
			CK_SO10.Enabled = state;
			CK_SO11.Enabled = state;
			CK_SO12.Enabled = state;
			CK_SO13.Enabled = state;
			CK_SO14.Enabled = state;
			CK_SO15.Enabled = state;
			CK_SO16.Enabled = state;
			CK_SO17.Enabled = state;
			CK_SO18.Enabled = state;
			CK_SO19.Enabled = state;
			CK_SO20.Enabled = state;
			CK_SO21.Enabled = state;
			CK_SO22.Enabled = state;
			CK_SO23.Enabled = state;
			CK_SO24.Enabled = state;
			CK_SO25.Enabled = state;
			CK_SO26.Enabled = state;
			CK_SO27.Enabled = state;
			CK_SO28.Enabled = state;
			CK_SO29.Enabled = state;
			CK_SO30.Enabled = state;
			CK_SO31.Enabled = state;
			CK_SO32.Enabled = state;
			CK_SO33.Enabled = state;
			CK_SO34.Enabled = state;
			CK_SO35.Enabled = state;
			CK_SO36.Enabled = state;
			CK_SO37.Enabled = state;
			CK_SO38.Enabled = state;
			CK_SO39.Enabled = state;
			CK_SO40.Enabled = state;
			cbD29.Enabled = !state;
			cbD30.Enabled = !state;
			cbD31.Enabled = !state;
			cbD32.Enabled = !state;
			cbD33.Enabled = !state;
			cbD34.Enabled = !state;
			cbD35.Enabled = !state;
			cbD36.Enabled = !state;
			cbD37.Enabled = !state;
			cbD38.Enabled = !state;
			cbD39.Enabled = !state;
			cbD40.Enabled = !state;
			cbD41.Enabled = !state;
			cbD42.Enabled = !state;
		}
		protected override unsafe void WndProc(ref Message m)
		{
			// Only message 537 with one of these four WParam codes is acted on; every message
			// still reaches base.WndProc at the end.
			if (m.Msg == 537 && ((int)m.WParam == 32768 || (int)m.WParam == 32771 || (int)m.WParam == 32772 || (int)m.WParam == 24))
			{
				if (CheckIfPresentAndGetUSBDevicePath() != 0)
				{
					// Reopens only when not attached or after a failed open, so repeated messages
					// while attached don't open a second pair of handles.
					if (Module1.Attached == 0 || Module1.AttachedButBroken == 1)
					{
						// The path starts 4 bytes into the detail buffer, just past its leading
						// uint size field; the same path is opened once as WriteHandle and once as
						// ReadHandle.
						Module1.WriteHandle = Module1.CreateFileW((char*)((byte*)Module1.DeviceInterfaceDetail + 4), 1073741824u, 3u, null, 3u, 0u, 0);
						uint writeError = Module1.GetLastError();
						Module1.ReadHandle = Module1.CreateFileW((char*)((byte*)Module1.DeviceInterfaceDetail + 4), 2147483648u, 3u, null, 3u, 0u, 0);
						uint readError = Module1.GetLastError();
						// Success is judged from GetLastError after each open. On failure the
						// state becomes AttachedButBroken, and a handle whose open reported no
						// error is closed.
						if (writeError == 0u && readError == 0u)
						{
							Module1.Attached = 1;
							Module1.AttachedButBroken = 0;
						}
						else
						{
							Module1.Attached = 0;
							Module1.AttachedButBroken = 1;
							if (writeError == 0u)
							{
								Module1.CloseHandle(Module1.WriteHandle);
							}
							if (readError == 0u)
							{
								Module1.CloseHandle(Module1.ReadHandle);
							}
						}
					}
				}
				else
				{
					if (Module1.Attached == 1)
					{
						Module1.Attached = 0;
						Module1.CloseHandle(Module1.WriteHandle);
						Module1.CloseHandle(Module1.ReadHandle);
					}
					// Device absent: both flags end at 0 whether or not handles were open.
					Module1.Attached = 0;
					Module1.AttachedButBroken = 0;
				}
			}
			base.WndProc(ref m);
		}
		private unsafe void SetupUSB()
		{
			if (deviceNotification == null)
			{
				// The filter asks for interface notifications of the HID class, delivered to this
				// form's window.
				Module1.DEV_BROADCAST_DEVICEINTERFACE_W filter = default(Module1.DEV_BROADCAST_DEVICEINTERFACE_W);
				filter.dbcc_size = (uint)sizeof(Module1.DEV_BROADCAST_DEVICEINTERFACE_W);
				filter.dbcc_devicetype = 5u;
				filter.dbcc_classguid = Module1.HidGuid;
				deviceNotification = Module1.RegisterDeviceNotificationW((void*)base.Handle, &filter, 0u);
			}
			// Runs WndProc's attach logic now with a synthetic message instead of waiting for a
			// plug event, then refreshes the display once.
			Message m = Message.Create(base.Handle, 537, (System.IntPtr)32768, System.IntPtr.Zero);
			WndProc(ref m);
			FormUpdateTimer_Tick(this, System.EventArgs.Empty);
		}
		private unsafe int CheckIfPresentAndGetUSBDevicePath()
		{
			System.Guid hidGuid = Module1.HidGuid;
			// With the default PID this gives VID_04D8&PID_2928&; the trailing & stops it matching
			// a longer ID such as PID_29281.
			string deviceID = "VID_04D8&PID_" + tbPresentPID.Text + "&";
			void* deviceInfo = Module1.SetupDiGetClassDevsW(&hidGuid, null, null, 18u);
			if (deviceInfo == (void*)(-1))
			{
				return 0;
			}
			Module1.SP_DEVICE_INTERFACE_DATA interfaceData = default(Module1.SP_DEVICE_INTERFACE_DATA);
			interfaceData.cbSize = (uint)sizeof(Module1.SP_DEVICE_INTERFACE_DATA);
			Module1.SP_DEVINFO_DATA devinfoData = default(Module1.SP_DEVINFO_DATA);
			devinfoData.cbSize = (uint)sizeof(Module1.SP_DEVINFO_DATA);
			byte* hardwareID = stackalloc byte[1024];
			int found = 0;
			// Ends at the first match or when enumeration returns 0 past the last interface.
			for (uint i = 0u; found == 0 && Module1.SetupDiEnumDeviceInterfaces(deviceInfo, null, &hidGuid, i, &interfaceData) != 0; i++)
			{
				uint size = 0u;
				uint length = 0u;
				// This first call passes no buffer and only reports the size needed.
				Module1.SetupDiGetDeviceInterfaceDetailW(deviceInfo, &interfaceData, null, 0u, &size, null);
				// The buffer's first uint is the size field the next call checks: 8 in a 64-bit
				// process, 6 otherwise.
				void* detail = (void*)System.Runtime.InteropServices.Marshal.AllocHGlobal((int)size);
				*(uint*)detail = System.IntPtr.Size == 8 ? 8u : 6u;
				// The hardware ID is a list of NUL-separated wide strings. Its length is in bytes,
				// so halving gives chars. Turning each NUL into & lets the last ID end in & too,
				// so ...PID_2928\0 becomes ...PID_2928&. The match ignores case.
				if (Module1.SetupDiGetDeviceInterfaceDetailW(deviceInfo, &interfaceData, detail, size, null, &devinfoData) != 0 && Module1.SetupDiGetDeviceRegistryPropertyW(deviceInfo, &devinfoData, 1u, null, hardwareID, 1024u, &length) != 0 && new string((char*)hardwareID, 0, (int)length / 2).Replace('\0', '&').IndexOf(deviceID, System.StringComparison.OrdinalIgnoreCase) >= 0)
				{
					// Module1.DeviceInterfaceDetail owns one buffer at a time: the old buffer is
					// freed before the new one is stored, and buffers that don't match are freed
					// at once.
					if (Module1.DeviceInterfaceDetail != null)
					{
						System.Runtime.InteropServices.Marshal.FreeHGlobal((System.IntPtr)Module1.DeviceInterfaceDetail);
					}
					Module1.DeviceInterfaceDetail = detail;
					found = 1;
				}
				else
				{
					System.Runtime.InteropServices.Marshal.FreeHGlobal((System.IntPtr)detail);
				}
			}
			Module1.SetupDiDestroyDeviceInfoList(deviceInfo);
			return found;
		}
		private unsafe void ReadWriteThread_DoWork(object sender, DoWorkEventArgs e)
		{
			byte* outReport = stackalloc byte[65];
			uint count = 0u;
			// InReport stays pinned for the whole loop, so ReadFile fills the same array the UI
			// timer decodes, with no copy or lock.
			fixed (byte* inReport = Module1.InReport)
			{
				while (!base.IsDisposed)
				{
					// Byte 1 of each output report carries the current Module1.Mode.
					outReport[1] = (byte)Module1.Mode;
					// Not being attached, or a failed write or read, waits 5 ms before the next
					// try; a full write-then-read cycle loops at once until the form is disposed.
					if (Module1.Attached != 1 || Module1.WriteFile(Module1.WriteHandle, outReport, 65u, &count, null) == 0 || Module1.ReadFile(Module1.ReadHandle, inReport, 65u, &count, null) == 0)
					{
						System.Threading.Thread.Sleep(5);
					}
				}
			}
		}
		private T[] FindNumberedControls<T>(string prefix, int count) where T : Control
		{
			T[] controls = new T[count];
			for (int i = 0; i < count; i++)
			{
				// Finds each control by Name: prefix cbD with i = 0 looks up cbD1.
				controls[i] = (T)base.Controls[prefix + (i + 1)];
			}
			return controls;
		}
		private void FormUpdateTimer_Tick(object sender, System.EventArgs e)
		{
			if (inputBoxes == null)
			{
				inputBoxes = FindNumberedControls<CheckBox>("cbD", 42);
				analogBoxes = FindNumberedControls<TextBox>("tbAD", 8);
				scanBoxes = FindNumberedControls<CheckBox>("CK_SO", 40);
			}
			byte[] report = Module1.InReport;
			for (int i = 0; i < 42; i++)
			{
				// Inputs are packed LSB first from byte 1, so input 42 (i = 41) is bit 1 of byte
				// 6.
				inputBoxes[i].Checked = ((report[1 + i / 8] >> (i % 8)) & 1) != 0;
			}
			for (int i = 0; i < 8; i++)
			{
				// Analog values are little-endian 16-bit pairs from byte 7: bytes 0x34 then 0x12
				// show 4660.
				analogBoxes[i].Text = (report[7 + 2 * i] | (report[8 + 2 * i] << 8)).ToString();
			}
			for (int i = 0; i < 40; i++)
			{
				// Scan bits use the same packing in bytes 23 to 27.
				scanBoxes[i].Checked = ((report[23 + i / 8] >> (i % 8)) & 1) != 0;
			}
			if (Module1.Attached == 1)
			{
				StatusBox_txtbx.Text = "Device found";
			}
			else if (Module1.AttachedButBroken == 1)
			{
				StatusBox_txtbx.Text = "Device found but could not be opened";
			}
			else
			{
				StatusBox_txtbx.Text = "Device not detected";
			}
		}
		private void Form1_Load(object sender, System.EventArgs e)
		{
		}
		private void tbAD6_TextChanged(object sender, System.EventArgs e)
		{
		}
		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
		}
		private void btRetry_Click(object sender, System.EventArgs e)
		{
			// Reruns discovery and attach, so a PID edited in the box takes effect here.
			SetupUSB();
		}
		private void RB_DIN42_CheckedChanged(object sender, System.EventArgs e)
		{
		}
		private void RB_SCN40_CheckedChanged(object sender, System.EventArgs e)
		{
		}
		private void RB_DIN42_Click(object sender, System.EventArgs e)
		{
			GrayScanBoxes(false);
			// The worker sends the new mode in its next output report.
			Module1.Mode = 0;
		}
		private void RB_SCN40_Click(object sender, System.EventArgs e)
		{
			GrayScanBoxes(true);
			Module1.Mode = 1;
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Runs only on explicit disposal; it closes the device handles and disposes the
				// container that holds the timer.
				ReleaseResources();
			}
			base.Dispose(disposing);
		}
	}
}
