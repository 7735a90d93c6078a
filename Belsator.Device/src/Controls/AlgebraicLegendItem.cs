/*
 * Legend label for one algebraic chart line, coloured from a pastel palette by an index that the
 * owner can change later. A click switches the line's Enabled flag and the label's colour. The
 * context menu shows the line's formula, or disables the line and raises LineRemove with the line
 * as the payload so the owner can take it off the chart. Disposing the label also disposes the
 * line.
 */
using Belsator.Device.Utilities;
using Belsator.Utilities;
using Belsator.Views;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Belsator.Device.Controls
{
  /// <summary>
  /// Элемент легенды для отображения на <see cref="AlgebraicChart"/>
  /// </summary>
  public class AlgebraicLegendItem : Label
  {
    /// <summary>
    /// Данные линии , которая будет отображаться на графике
    /// </summary>
    private readonly AlgebraicChartLine line;
    /// <summary>
    /// Индекс цвета в массиве <see cref="BelsatorColors.ColorsBrightPastel"/>
    /// </summary>
    private int colorIndex;
    /// <summary>
    /// Цвет линии на графике
    /// </summary>
    private Color lineColor;
    /// <summary>
    /// Шрифт элемента легенды
    /// </summary>
    private readonly Font itemFont;

    public AlgebraicLegendItem(AlgebraicChartLine line, int colorIndex)
    {
      this.line = line;
      AutoSize = true;
      Font = itemFont = new Font("DejaVu Sans Mono", 7.25F);
      Text = line.Name;
      // The colour is kept in lineColor so that a click re-enabling the line can restore it.
      // colorIndex must lie inside the palette, or the indexer throws.
      ForeColor = lineColor = BelsatorColors.ColorsBrightPastel[colorIndex];
      Click += new EventHandler(AlgebraicLegendItem_Click);

      ContextMenuStrip = new ContextMenuStrip();
      // The last argument is the item's Name, the key for looking it up in Items.
      ContextMenuStrip.Items.Add(new ToolStripMenuItem("Formula", null, ShowFormula, "formel"));
      ContextMenuStrip.Items.Add(new ToolStripMenuItem("Remove", null, Remove, "remove"));
    }

    /// <summary>
    /// Событие удаления линии <see cref="AlgebraicChartLine"/>
    /// </summary>
    public event EventHandler LineRemove;
    /// <summary>
    /// Линия связанная с этим <see cref="AlgebraicLegendItem"/>
    /// </summary>
    public AlgebraicChartLine Line { get { return line; } }

    /// <summary>
    /// Called when the owner renumbers its entries. ForeColor changes at once, whatever the line's
    /// Enabled state.
    /// </summary>
    public void UpdateIndex(int newIndex)
    {
      ForeColor = lineColor = BelsatorColors.ColorsBrightPastel[colorIndex = newIndex];
    }

    protected override void Dispose(bool disposing)
    {
      // The label owns the line, so the line must not be used after the label is disposed.
      line.Dispose();
      if (disposing)
        ContextMenuStrip?.Dispose();
      colorIndex--;
      base.Dispose(disposing);
      if (disposing)
        itemFont.Dispose();
    }

    protected virtual void OnLineRemove(EventArgs e)
    {
      LineRemove?.Invoke(this, e);
    }

    private void Remove(object sender, EventArgs e)
    {
      // The line is only disabled and greyed here. Taking it off the chart is left to the
      // LineRemove handlers.
      line.Enabled = false;
      ForeColor = BelsatorColors.DisabledForeColor;

      OnLineRemove(new EventArgs<Series>(line));
    }

    private void ShowFormula(object sender, EventArgs e)
    {
      _ = MessageCheckBox.ShowInfo(line.Formula, "Formula");
    }

    private void AlgebraicLegendItem_Click(object sender, EventArgs e)
    {
      if (line.Enabled)
      {
        line.Enabled = false;
        ForeColor = BelsatorColors.DisabledForeColor;
      }
      else
      {
        line.Enabled = true;
        ForeColor = lineColor;
      }
    }
  }
}
