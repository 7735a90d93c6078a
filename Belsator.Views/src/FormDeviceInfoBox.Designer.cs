namespace Belsator.Views
{
    partial class FormDeviceInfoBox
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.whiteSpace = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.plCCD = new Belsator.Views.Controls.UCPictureLabel();
            this.plRefSensor = new Belsator.Views.Controls.UCPictureLabel();
            this.plLogging = new Belsator.Views.Controls.UCPictureLabel();
            this.plModbus = new Belsator.Views.Controls.UCPictureLabel();
            this.plEthernet = new Belsator.Views.Controls.UCPictureLabel();
            this.plUSB = new Belsator.Views.Controls.UCPictureLabel();
            this.plRS485 = new Belsator.Views.Controls.UCPictureLabel();
            this.plRS232 = new Belsator.Views.Controls.UCPictureLabel();
            this.plAnalog = new Belsator.Views.Controls.UCPictureLabel();
            this.plDisplay = new Belsator.Views.Controls.UCPictureLabel();
            this.plLED = new Belsator.Views.Controls.UCPictureLabel();
            this.plRelay = new Belsator.Views.Controls.UCPictureLabel();
            this.msgIcon = new System.Windows.Forms.PictureBox();
            this.mainInstruction = new System.Windows.Forms.Label();
            this.whiteSpace.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.msgIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // whiteSpace
            // 
            this.whiteSpace.BackColor = System.Drawing.Color.White;
            this.whiteSpace.Controls.Add(this.tableLayoutPanel1);
            this.whiteSpace.Controls.Add(this.msgIcon);
            this.whiteSpace.Controls.Add(this.mainInstruction);
            this.whiteSpace.Dock = System.Windows.Forms.DockStyle.Fill;
            this.whiteSpace.Location = new System.Drawing.Point(0, 0);
            this.whiteSpace.Name = "whiteSpace";
            this.whiteSpace.Size = new System.Drawing.Size(408, 173);
            this.whiteSpace.TabIndex = 1;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.Controls.Add(this.plCCD, 3, 2);
            this.tableLayoutPanel1.Controls.Add(this.plRefSensor, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.plLogging, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.plModbus, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.plEthernet, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.plUSB, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.plRS485, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.plRS232, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.plAnalog, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.plDisplay, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.plLED, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.plRelay, 3, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(82, 26);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(323, 144);
            this.tableLayoutPanel1.TabIndex = 4;
            this.tableLayoutPanel1.Paint += new System.Windows.Forms.PaintEventHandler(this.TableLayoutPanel1_Paint);
            // 
            // plCCD
            // 
            this.plCCD.AutoSize = true;
            this.plCCD.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plCCD.DisabledImage = global::Belsator.Views.Properties.Resources.ccd_small_disabled;
            this.plCCD.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plCCD.Enabled = false;
            this.plCCD.Image = global::Belsator.Views.Properties.Resources.ccd_small;
            this.plCCD.Location = new System.Drawing.Point(241, 98);
            this.plCCD.Margin = new System.Windows.Forms.Padding(1);
            this.plCCD.Name = "plCCD";
            this.plCCD.Size = new System.Drawing.Size(81, 45);
            this.plCCD.TabIndex = 11;
            this.plCCD.Titel = "CCD";
            // 
            // plRefSensor
            // 
            this.plRefSensor.AutoSize = true;
            this.plRefSensor.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plRefSensor.DisabledImage = global::Belsator.Views.Properties.Resources.refsensor_small_disabled;
            this.plRefSensor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRefSensor.Enabled = false;
            this.plRefSensor.Image = global::Belsator.Views.Properties.Resources.refsensor_small;
            this.plRefSensor.Location = new System.Drawing.Point(161, 98);
            this.plRefSensor.Margin = new System.Windows.Forms.Padding(1);
            this.plRefSensor.Name = "plRefSensor";
            this.plRefSensor.Size = new System.Drawing.Size(78, 45);
            this.plRefSensor.TabIndex = 10;
            this.plRefSensor.Titel = "RefSens";
            // 
            // plLogging
            // 
            this.plLogging.AutoSize = true;
            this.plLogging.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plLogging.DisabledImage = global::Belsator.Views.Properties.Resources.logging_small_disabled;
            this.plLogging.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plLogging.Enabled = false;
            this.plLogging.Image = global::Belsator.Views.Properties.Resources.logging_small;
            this.plLogging.Location = new System.Drawing.Point(81, 98);
            this.plLogging.Margin = new System.Windows.Forms.Padding(1);
            this.plLogging.Name = "plLogging";
            this.plLogging.Size = new System.Drawing.Size(78, 45);
            this.plLogging.TabIndex = 9;
            this.plLogging.Titel = "Logging";
            // 
            // plModbus
            // 
            this.plModbus.AutoSize = true;
            this.plModbus.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plModbus.DisabledImage = global::Belsator.Views.Properties.Resources.modbus_small_disabled;
            this.plModbus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plModbus.Enabled = false;
            this.plModbus.Image = global::Belsator.Views.Properties.Resources.modbus_small;
            this.plModbus.Location = new System.Drawing.Point(1, 98);
            this.plModbus.Margin = new System.Windows.Forms.Padding(1);
            this.plModbus.Name = "plModbus";
            this.plModbus.Size = new System.Drawing.Size(78, 45);
            this.plModbus.TabIndex = 8;
            this.plModbus.Titel = "Modbus";
            this.plModbus.Visible = false;
            // 
            // plEthernet
            // 
            this.plEthernet.AutoSize = true;
            this.plEthernet.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plEthernet.DisabledImage = global::Belsator.Views.Properties.Resources.ethernet_small_disabled;
            this.plEthernet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plEthernet.Enabled = false;
            this.plEthernet.Image = global::Belsator.Views.Properties.Resources.ethernetwA_small;
            this.plEthernet.Location = new System.Drawing.Point(241, 52);
            this.plEthernet.Margin = new System.Windows.Forms.Padding(1);
            this.plEthernet.Name = "plEthernet";
            this.plEthernet.Size = new System.Drawing.Size(81, 44);
            this.plEthernet.TabIndex = 7;
            this.plEthernet.Titel = "Ethernet";
            // 
            // plUSB
            // 
            this.plUSB.AutoSize = true;
            this.plUSB.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plUSB.DisabledImage = global::Belsator.Views.Properties.Resources.usb_small_disabled;
            this.plUSB.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plUSB.Enabled = false;
            this.plUSB.Image = global::Belsator.Views.Properties.Resources.usb_small;
            this.plUSB.Location = new System.Drawing.Point(161, 52);
            this.plUSB.Margin = new System.Windows.Forms.Padding(1);
            this.plUSB.Name = "plUSB";
            this.plUSB.Size = new System.Drawing.Size(78, 44);
            this.plUSB.TabIndex = 6;
            this.plUSB.Titel = "USB";
            // 
            // plRS485
            // 
            this.plRS485.AutoSize = true;
            this.plRS485.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plRS485.DisabledImage = global::Belsator.Views.Properties.Resources.dsub9_small_disabled;
            this.plRS485.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRS485.Enabled = false;
            this.plRS485.Location = new System.Drawing.Point(81, 52);
            this.plRS485.Margin = new System.Windows.Forms.Padding(1);
            this.plRS485.Name = "plRS485";
            this.plRS485.Size = new System.Drawing.Size(78, 44);
            this.plRS485.TabIndex = 5;
            this.plRS485.Titel = "RS485";
            // 
            // plRS232
            // 
            this.plRS232.AutoSize = true;
            this.plRS232.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plRS232.DisabledImage = global::Belsator.Views.Properties.Resources.dsub9_small_disabled;
            this.plRS232.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRS232.Enabled = false;
            this.plRS232.Image = global::Belsator.Views.Properties.Resources.dsub9wA_small;
            this.plRS232.Location = new System.Drawing.Point(1, 52);
            this.plRS232.Margin = new System.Windows.Forms.Padding(1);
            this.plRS232.Name = "plRS232";
            this.plRS232.Size = new System.Drawing.Size(78, 44);
            this.plRS232.TabIndex = 4;
            this.plRS232.Titel = "RS232";
            // 
            // plAnalog
            // 
            this.plAnalog.AutoSize = true;
            this.plAnalog.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plAnalog.DisabledImage = global::Belsator.Views.Properties.Resources.analog_small_disabled;
            this.plAnalog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plAnalog.Enabled = false;
            this.plAnalog.Image = global::Belsator.Views.Properties.Resources.analog_small;
            this.plAnalog.Location = new System.Drawing.Point(161, 6);
            this.plAnalog.Margin = new System.Windows.Forms.Padding(1);
            this.plAnalog.Name = "plAnalog";
            this.plAnalog.Size = new System.Drawing.Size(78, 44);
            this.plAnalog.TabIndex = 3;
            this.plAnalog.Titel = "Analog";
            // 
            // plDisplay
            // 
            this.plDisplay.AutoSize = true;
            this.plDisplay.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plDisplay.DisabledImage = global::Belsator.Views.Properties.Resources.display_small_disabled;
            this.plDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plDisplay.Enabled = false;
            this.plDisplay.Image = global::Belsator.Views.Properties.Resources.display_small;
            this.plDisplay.Location = new System.Drawing.Point(81, 6);
            this.plDisplay.Margin = new System.Windows.Forms.Padding(1);
            this.plDisplay.Name = "plDisplay";
            this.plDisplay.Size = new System.Drawing.Size(78, 44);
            this.plDisplay.TabIndex = 2;
            this.plDisplay.Titel = "Display";
            // 
            // plLED
            // 
            this.plLED.AutoSize = true;
            this.plLED.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plLED.DisabledImage = global::Belsator.Views.Properties.Resources.led_small_disbaled;
            this.plLED.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plLED.Enabled = false;
            this.plLED.Image = global::Belsator.Views.Properties.Resources.led_small;
            this.plLED.Location = new System.Drawing.Point(1, 6);
            this.plLED.Margin = new System.Windows.Forms.Padding(1);
            this.plLED.Name = "plLED";
            this.plLED.Size = new System.Drawing.Size(78, 44);
            this.plLED.TabIndex = 1;
            this.plLED.Titel = "LED";
            // 
            // plRelay
            // 
            this.plRelay.AutoSize = true;
            this.plRelay.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.plRelay.DisabledImage = global::Belsator.Views.Properties.Resources.relay_small_disabled;
            this.plRelay.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plRelay.Enabled = false;
            this.plRelay.Image = global::Belsator.Views.Properties.Resources.relay_small;
            this.plRelay.Location = new System.Drawing.Point(241, 6);
            this.plRelay.Margin = new System.Windows.Forms.Padding(1);
            this.plRelay.Name = "plRelay";
            this.plRelay.Size = new System.Drawing.Size(81, 44);
            this.plRelay.TabIndex = 0;
            this.plRelay.Titel = "Relay";
            // 
            // msgIcon
            // 
            this.msgIcon.BackColor = System.Drawing.Color.White;
            this.msgIcon.Location = new System.Drawing.Point(12, 48);
            this.msgIcon.Name = "msgIcon";
            this.msgIcon.Size = new System.Drawing.Size(64, 64);
            this.msgIcon.TabIndex = 3;
            this.msgIcon.TabStop = false;
            // 
            // mainInstruction
            // 
            this.mainInstruction.AutoSize = true;
            this.mainInstruction.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mainInstruction.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(74)))), ((int)(((byte)(93)))));
            this.mainInstruction.Location = new System.Drawing.Point(78, 0);
            this.mainInstruction.Margin = new System.Windows.Forms.Padding(5, 0, 3, 18);
            this.mainInstruction.MaximumSize = new System.Drawing.Size(305, 0);
            this.mainInstruction.Name = "mainInstruction";
            this.mainInstruction.Size = new System.Drawing.Size(123, 21);
            this.mainInstruction.TabIndex = 2;
            this.mainInstruction.Text = "Main Instruction";
            // 
            // FormDeviceInfoBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(408, 173);
            this.Controls.Add(this.whiteSpace);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(424, 212);
            this.Name = "FormDeviceInfoBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Info";
            this.whiteSpace.ResumeLayout(false);
            this.whiteSpace.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.msgIcon)).EndInit();
            this.ResumeLayout(false);

        }

        internal System.Windows.Forms.Panel whiteSpace;
        internal System.Windows.Forms.Label mainInstruction;
        private System.Windows.Forms.PictureBox msgIcon;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Belsator.Views.Controls.UCPictureLabel plRelay;
        private Belsator.Views.Controls.UCPictureLabel plCCD;
        private Belsator.Views.Controls.UCPictureLabel plRefSensor;
        private Belsator.Views.Controls.UCPictureLabel plLogging;
        private Belsator.Views.Controls.UCPictureLabel plModbus;
        private Belsator.Views.Controls.UCPictureLabel plEthernet;
        private Belsator.Views.Controls.UCPictureLabel plUSB;
        private Belsator.Views.Controls.UCPictureLabel plRS485;
        private Belsator.Views.Controls.UCPictureLabel plRS232;
        private Belsator.Views.Controls.UCPictureLabel plAnalog;
        private Belsator.Views.Controls.UCPictureLabel plDisplay;
        private Belsator.Views.Controls.UCPictureLabel plLED;
    }
}
