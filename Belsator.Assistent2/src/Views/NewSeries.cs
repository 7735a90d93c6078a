/*
 * Builds an algebraic formula from existing channels, step by step, and keeps an undo/redo history
 * of it. Each editing button changes Channel, stores the result in the memento with SetState and
 * shows Channel.ParseFormula() in the read-only text box. Undo and Redo instead replace Channel
 * with the state the memento returns. The enabled state of both buttons is bound to the memento's
 * IsAncestor and IsSuccessor properties. Every handler catches its own exceptions and reports them
 * through Logger.ShowError, so a failed step leaves the dialog open. The caller reads Channel and
 * SeriesName after the dialog closes with OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Belsator.Views;
using Belsator.Dictionaries;
using Belsator.Interfaces;
using Belsator.Logging;
using Belsator.Utilities;
using Belsator.Device.Utilities;
using Resources = Belsator.Assistent2.Properties.Resources;

namespace Belsator.Assistent2.Views
{
	/// <summary>
	/// Collects the necessary info from the user to create a new series.
	/// </summary>
	///<seealso cref="T:System.Windows.Forms.Form"/>
	public partial class NewSeries : Form
	{
		/// <summary>
		/// Holds the formula states; every change must be followed by SetState, or undo skips that
		/// step.
		/// </summary>
		private readonly Memento<AlgebraicChannel> memento;
		#region properties

		public AlgebraicChannel Channel { get; private set; }

		public string SeriesName
		{
			get
			{
				return(this.textBox1.Text);
			}
		}

		#endregion properties

		private readonly Source source;

		#region constructors

		public NewSeries(List<IChannel> channels)
		{
			InitializeComponent();
			this.source = new Source(nameof(NewSeries), "Messreihenkalkulator");
			this.Channel = new AlgebraicChannel();
			this.memento = new Memento<AlgebraicChannel>();
			// Records the empty starting channel as the first state in the history.
			memento.SetState(Channel);

			// Every list item is an IChannel, so the casts in the handlers return the selected
			// item.
			foreach (IChannel c in channels)
				lBMessreihen.Items.Add(c);
			this.textBox1.Text = NamesDictionary.GetNextSeriesName();

			// The buttons follow the memento's IsAncestor and IsSuccessor values; formatting is
			// off and updates apply on property change.
			this.btnUndo.DataBindings.Add("Enabled", memento, "IsAncestor", false, DataSourceUpdateMode.OnPropertyChanged);
			this.btnRedo.DataBindings.Add("Enabled", memento, "IsSuccessor", false, DataSourceUpdateMode.OnPropertyChanged);
		}

		#endregion constructors

		#region methods

		private void BtnAddConst_Click(object sender, EventArgs e)
		{
			try
			{
				// The constant must lie between -2000 and 3000, and the input dialog starts at 0.
				NumericOptions opt = new NumericOptions(-2000, 3000, true);
				DialogValueResult<short> inputResult = InputDialog.ShowShort(Resources.Konstante, Resources.Value, opt, 0);
				// A cancelled input leaves the formula and the history unchanged.
				if (inputResult.DialogResult == DialogResult.OK)
				{
					Logger.WriteMessage(source.Task, $"{SeriesDict.AddConst}",
						$"{inputResult.Value}");

					Channel.AddConstant(inputResult.Value);
					memento.SetState(Channel);
					this.richTextBox1.Text = Channel.ParseFormula();
				}
			}
			catch (Exception ex)
			{
				Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), $"{Resources.AddConstantError}",
					$"{ex.Message}");
			}
		}

		private void BtnCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void Btnminus_Click(object sender, EventArgs e)
		{
			try
			{
				// Without a selection (index -1), nothing is logged or changed.
				if (lBMessreihen.SelectedIndex != -1)
				{
					Logger.WriteMessage(source.Task, $"{SeriesDict.SubtractSeries}");
					Channel.AddSubtrahend(lBMessreihen.SelectedItem as IChannel);
					memento.SetState(Channel);
					this.richTextBox1.Text = Channel.ParseFormula();
				}
			}
			catch (Exception ex)
			{
				Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), $"{Resources.LeiderError}",
					$"{ex.Message}");
			}
		}

		private void BtnNegAllAverage_Click(object sender, EventArgs e)
		{
			try
			{
				Logger.WriteMessage(source.Task, $"{SeriesDict.AvgNegSum}");
				// Wraps the whole current formula, not a single channel, in an average with factor
				// 4 and sign -1. The result becomes a new AlgebraicChannel, so later steps build
				// on the averaged term.
				AverageAlgebraicChannel avgAlgebraic = new AverageAlgebraicChannel(Channel, 4, -1);
				Channel = new AlgebraicChannel(avgAlgebraic);
				memento.SetState(Channel);
				this.richTextBox1.Text = Channel.ParseFormula();
			}
			catch (Exception ex)
			{
				Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), $"{Resources.LeiderError}",
					$"{ex.Message}");
			}
		}

		private void BtnNegChAverage_Click(object sender, EventArgs e)
		{
			try
			{
				if (lBMessreihen.SelectedIndex != -1)
				{
					Logger.WriteMessage(source.Task, $"{SeriesDict.AvgNegSeries}");
					// Uses the same factor 4 as the other average buttons.
					Channel.AddAverageSubtrahend(lBMessreihen.SelectedItem as IChannel, 4);
					memento.SetState(Channel);
					this.richTextBox1.Text = Channel.ParseFormula();
				}
			}
			catch (Exception ex)
			{
				Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), $"{Resources.LeiderError}",
					$"{ex.Message}");
			}
		}

		private void BtnOk_Click(object sender, EventArgs e)
		{
			// The name is checked only when OK is pressed. A taken name shows an error and keeps
			// the dialog open.
			if (NamesDictionary.NameExist(this.textBox1.Text))
			{
				errorProvider1.SetError(this.textBox1, Resources.SerieExistError);
				return;
			}
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void Btnplus_Click(object sender, EventArgs e)
		{
			try
			{
				if (lBMessreihen.SelectedIndex != -1)
				{
					Logger.WriteMessage(source.Task, $"{SeriesDict.AddSeries}");
					Channel.AddSummand(lBMessreihen.SelectedItem as IChannel);
					memento.SetState(Channel);
					this.richTextBox1.Text = Channel.ParseFormula();
				}
			}
			catch (Exception ex)
			{
				Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), $"{Resources.LeiderError}",
					$"{ex.Message}");
			}
		}

		private void BtnPosAllAverage_Click(object sender, EventArgs e)
		{
			try
			{
				Logger.WriteMessage(source.Task, $"{SeriesDict.AvgPosSum}");
				// Same as BtnNegAllAverage_Click except for sign 1, so the averaged formula is
				// added rather than subtracted.
				AverageAlgebraicChannel avgAlgebraic = new AverageAlgebraicChannel(Channel, 4, 1);
				Channel = new AlgebraicChannel(avgAlgebraic);
				memento.SetState(Channel);
				this.richTextBox1.Text = Channel.ParseFormula();
			}
			catch (Exception ex)
			{
				Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), $"{Resources.LeiderError}",
					$"{ex.Message}");
			}
		}

		private void BtnPosChAverage_Click(object sender, EventArgs e)
		{
			try
			{
				if (lBMessreihen.SelectedIndex != -1)
				{
					Logger.WriteMessage(source.Task, $"{SeriesDict.AvgPosSeries}");
					Channel.AddAverageSummand(lBMessreihen.SelectedItem as IChannel, 4);
					memento.SetState(Channel);
					this.richTextBox1.Text = Channel.ParseFormula();
				}
			}
			catch (Exception ex)
			{
				Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), $"{Resources.LeiderError}",
					$"{ex.Message}");
			}
		}

		private void BtnRedo_Click(object sender, EventArgs e)
		{
			try
			{
				Logger.WriteMessage(source.Task, $"{SeriesDict.Redo}");
				// Redo records no new state. It only moves within the history, and the bound
				// Enabled properties decide whether the button can be pressed.
				Channel = memento.GetSuccessor();
				this.richTextBox1.Text = Channel.ParseFormula();
			}
			catch (Exception ex)
			{
				Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), $"{Resources.LeiderError}",
					$"{ex.Message}");
			}
		}

		private void BtnUndo_Click(object sender, EventArgs e)
		{
			try
			{
				Logger.WriteMessage(source.Task, $"{SeriesDict.Undo}");
				// Replaces Channel with the earlier state. A following edit calls SetState on that
				// state.
				Channel = memento.GetAncestor();
				this.richTextBox1.Text = Channel.ParseFormula();
			}
			catch (Exception ex)
			{
				Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), $"{Resources.LeiderError}",
					$"{ex.Message}");
			}
		}

		#endregion methods

	}
}
