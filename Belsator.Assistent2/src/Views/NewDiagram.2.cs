/*
 * Collects a diagram name, a logging interval and a channel selection for a new diagram. The
 * constructor fills the channel selector from the passed targets, proposes the next free diagram
 * name and sets the interval to one second. The OK handler refuses a name that already exists, and
 * the selector's change event enables or disables OK. Callers read the three properties after the
 * dialog closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Belsator.Assistent2.Assistent;
using Belsator.Controls;
using Belsator.Interfaces;
using Belsator.Utilities;
using Resources = Belsator.Assistent2.Properties.Resources;

namespace Belsator.Assistent2.Views
{
	/// <summary>
	/// Collects the necessary infos to create a new diagram.
	/// </summary>
	///<seealso cref="T:System.Windows.Forms.Form"/>
	public partial class NewDiagram : Form
	{
		public string DiagramName
		{ 
			get
			{
				return(this.textBox1.Text);
			}
		}

		public TimeSpan Interval
		{
			get
			{
				return(this.timePicker1.Value);
			} 
		}

		public List<AssistentChannel> SelectedChannel
		{
			get
			{
				return this.ucChannelSelector1.SelectedChannel;
			}
		}

		#region constructurs

		public NewDiagram(List<IAssistentTarget> list)
		{
			this.InitializeComponent();
			this.ucChannelSelector1.AddChannel(list);
			this.ucChannelSelector1.SelectedChannelChanged += this.UcChannelSelector1_SelectedChannelChanged;
			this.textBox1.Text = NamesDictionary.GetNextDiagramName();
			// One second matches the minimum value the designer sets on timePicker1.
			this.timePicker1.Value = new TimeSpan(0, 0, 1);
		}

		#endregion constructurs

		#region methods

		private void BtnOk_Click(object sender, EventArgs e)
		{
			// A taken name shows the error next to the text box, and the dialog stays open without
			// a DialogResult.
			if (NamesDictionary.NameExist(this.textBox1.Text))
			{
				errorProvider1.SetError(this.textBox1, Resources.DiagramExistError);
				return;
			}
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void UcChannelSelector1_SelectedChannelChanged(object sender, int e)
		{
			// Any nonzero value enables OK and zero disables it.
			if (e != 0)
				this.btnOk.Enabled = true;
			else
				this.btnOk.Enabled = false;
		}

		#endregion methods

	}
}
