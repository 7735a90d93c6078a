/*
 * Legend label for a chart Series. Its colour comes from a palette counter shared by every
 * instance, so items made one after another get consecutive colours. A click toggles
 * Series.Enabled and the label colour.
 */
using Belsator.Utilities;
using System;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace Belsator.Device.Controls
{
  /// <summary>
  /// Элемент легенды для отображения на <see cref="DataChart"/>
  /// </summary>
  public class DataLegendItem : System.Windows.Forms.Label
  {
    /// <summary>
    /// Индекс цвета в массиве <see cref="BelsatorColors.ColorsBrightPastel"/>
    /// </summary>
    private static int colorIndex;
    /// <summary>
    /// Данные линии , которая будет отображаться на графике
    /// </summary>
    private readonly Series line;
    /// <summary>
    /// Цвет линии на графике
    /// </summary>
    private readonly Color lineColor;
    /// <summary>
    /// Шрифт элемента легенды
    /// </summary>
    private readonly Font itemFont;

    public DataLegendItem(Series line, bool shortName = false)
    {
      this.line = line;
      AutoSize = true;
      Font = itemFont = new Font("DejaVu Sans Mono", 7.25F);
      if (shortName)
        Text = line.Name.Remove(0, 4);
      else
        Text = line.Name;

      ForeColor = lineColor = BelsatorColors.ColorsBrightPastel[colorIndex];

      if (++colorIndex >= BelsatorColors.ColorsBrightPastel.Length)
        colorIndex = 0;

      Click += new EventHandler(DataLegendItem_Click);
    }

    private void DataLegendItem_Click(object sender, EventArgs e)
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

    protected override void Dispose(bool disposing)
    {
      // Disposing any item restarts the shared counter, so the next item takes the first colour
      // even while other items still exist.
      colorIndex = 0;
      base.Dispose(disposing);
      if (disposing)
        itemFont.Dispose();
    }
  }
}
