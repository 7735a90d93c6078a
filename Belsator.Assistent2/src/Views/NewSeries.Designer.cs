using Resources = Belsator.Assistent2.Properties.Resources;

namespace Belsator.Assistent2.Views
{
	partial class NewSeries
	{
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Windows Form-Designer generierter Code

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NewSeries));
			this.lblMessreihen = new System.Windows.Forms.Label();
			this.btnminus = new System.Windows.Forms.Button();
			this.btnplus = new System.Windows.Forms.Button();
			this.BtnPosChAverage = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.lBMessreihen = new System.Windows.Forms.ListBox();
			this.lblName = new System.Windows.Forms.Label();
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.BtnNegChAverage = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.BtnNegAllAverage = new System.Windows.Forms.Button();
			this.BtnPosAllAverage = new System.Windows.Forms.Button();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.btnUndo = new System.Windows.Forms.Button();
			this.btnRedo = new System.Windows.Forms.Button();
			this.btnAddConst = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			this.SuspendLayout();
			// 
			// lblMessreihen
			// 
			resources.ApplyResources(this.lblMessreihen, "lblMessreihen");
			this.lblMessreihen.Name = "lblMessreihen";
			// 
			// btnminus
			// 
			this.btnminus.BackgroundImage = Resources.minus;
			resources.ApplyResources(this.btnminus, "btnminus");
			this.btnminus.Name = "btnminus";
			this.btnminus.TabStop = false;
			this.btnminus.UseVisualStyleBackColor = true;
			this.btnminus.Click += new System.EventHandler(this.Btnminus_Click);
			// 
			// btnplus
			// 
			this.btnplus.BackgroundImage = Resources.plus;
			resources.ApplyResources(this.btnplus, "btnplus");
			this.btnplus.Name = "btnplus";
			this.btnplus.TabStop = false;
			this.btnplus.UseVisualStyleBackColor = true;
			this.btnplus.Click += new System.EventHandler(this.Btnplus_Click);
			// 
			// BtnPosChAverage
			// 
			this.BtnPosChAverage.BackgroundImage = Resources.plusavg;
			resources.ApplyResources(this.BtnPosChAverage, "BtnPosChAverage");
			this.BtnPosChAverage.Name = "BtnPosChAverage";
			this.BtnPosChAverage.TabStop = false;
			this.BtnPosChAverage.UseVisualStyleBackColor = true;
			this.BtnPosChAverage.Click += new System.EventHandler(this.BtnPosChAverage_Click);
			// 
			// btnOk
			// 
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.Name = "btnOk";
			this.btnOk.TabStop = false;
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.BtnOk_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabStop = false;
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
			// 
			// lBMessreihen
			// 
			this.lBMessreihen.FormattingEnabled = true;
			resources.ApplyResources(this.lBMessreihen, "lBMessreihen");
			this.lBMessreihen.Name = "lBMessreihen";
			this.lBMessreihen.TabStop = false;
			// 
			// lblName
			// 
			resources.ApplyResources(this.lblName, "lblName");
			this.lblName.Name = "lblName";
			// 
			// richTextBox1
			// 
			this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			resources.ApplyResources(this.richTextBox1, "richTextBox1");
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.ReadOnly = true;
			this.richTextBox1.TabStop = false;
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// BtnNegChAverage
			// 
			this.BtnNegChAverage.BackgroundImage = Resources.minusavg;
			resources.ApplyResources(this.BtnNegChAverage, "BtnNegChAverage");
			this.BtnNegChAverage.Name = "BtnNegChAverage";
			this.BtnNegChAverage.TabStop = false;
			this.BtnNegChAverage.UseVisualStyleBackColor = true;
			this.BtnNegChAverage.Click += new System.EventHandler(this.BtnNegChAverage_Click);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// BtnNegAllAverage
			// 
			this.BtnNegAllAverage.BackgroundImage = Resources.minusavg;
			resources.ApplyResources(this.BtnNegAllAverage, "BtnNegAllAverage");
			this.BtnNegAllAverage.Name = "BtnNegAllAverage";
			this.BtnNegAllAverage.TabStop = false;
			this.BtnNegAllAverage.UseVisualStyleBackColor = true;
			this.BtnNegAllAverage.Click += new System.EventHandler(this.BtnNegAllAverage_Click);
			// 
			// BtnPosAllAverage
			// 
			resources.ApplyResources(this.BtnPosAllAverage, "BtnPosAllAverage");
			this.BtnPosAllAverage.BackgroundImage = Resources.plusavg;
			this.BtnPosAllAverage.Name = "BtnPosAllAverage";
			this.BtnPosAllAverage.TabStop = false;
			this.BtnPosAllAverage.UseVisualStyleBackColor = true;
			this.BtnPosAllAverage.Click += new System.EventHandler(this.BtnPosAllAverage_Click);
			// 
			// textBox1
			// 
			resources.ApplyResources(this.textBox1, "textBox1");
			this.textBox1.Name = "textBox1";
			this.textBox1.TabStop = false;
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			resources.ApplyResources(this.errorProvider1, "errorProvider1");
			// 
			// btnUndo
			// 
			resources.ApplyResources(this.btnUndo, "btnUndo");
			this.btnUndo.BackgroundImage = Resources.ruckgangig_machen;
			this.btnUndo.Name = "btnUndo";
			this.btnUndo.TabStop = false;
			this.btnUndo.UseVisualStyleBackColor = true;
			this.btnUndo.Click += new System.EventHandler(this.BtnUndo_Click);
			// 
			// btnRedo
			// 
			this.btnRedo.BackgroundImage = Resources.wiederholen;
			resources.ApplyResources(this.btnRedo, "btnRedo");
			this.btnRedo.Name = "btnRedo";
			this.btnRedo.TabStop = false;
			this.btnRedo.UseVisualStyleBackColor = true;
			this.btnRedo.Click += new System.EventHandler(this.BtnRedo_Click);
			// 
			// btnAddConst
			// 
			resources.ApplyResources(this.btnAddConst, "btnAddConst");
			this.btnAddConst.Name = "btnAddConst";
			this.btnAddConst.TabStop = false;
			this.btnAddConst.UseVisualStyleBackColor = true;
			this.btnAddConst.Click += new System.EventHandler(this.BtnAddConst_Click);
			// 
			// NewSeries
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btnAddConst);
			this.Controls.Add(this.btnRedo);
			this.Controls.Add(this.btnUndo);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.btnplus);
			this.Controls.Add(this.BtnNegAllAverage);
			this.Controls.Add(this.BtnPosAllAverage);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.BtnNegChAverage);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.richTextBox1);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.lBMessreihen);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.BtnPosChAverage);
			this.Controls.Add(this.btnminus);
			this.Controls.Add(this.lblMessreihen);
			this.Controls.Add(this.label3);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "NewSeries";
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label lblMessreihen;
		private System.Windows.Forms.Button btnminus;
		private System.Windows.Forms.Button btnplus;
		private System.Windows.Forms.Button BtnPosChAverage;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ListBox lBMessreihen;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.RichTextBox richTextBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button BtnNegChAverage;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button BtnNegAllAverage;
		private System.Windows.Forms.Button BtnPosAllAverage;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private System.Windows.Forms.Button btnRedo;
		private System.Windows.Forms.Button btnUndo;
		private System.Windows.Forms.Button btnAddConst;
	}
}
