/*
 * Read-only, non-tabbable text box whose background shows what was last assigned to Text. Ordinary
 * text gets the window colour. An empty string is replaced by a placeholder and marked with the
 * error colour. Null clears the box and uses the disabled error colour.
 */
using Belsator.Utilities;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Belsator.Device.Controls
{
  /// <summary>
  /// Элемент управления <see cref="TextBox"/> с расширенными возможностями отображения цвета
  /// в зависимости от полученного текста
  /// </summary>
  public class ReactTextBox : TextBox
  {
    /// <summary>
    /// Текст который будет отображаться при вводе пустой строки
    /// </summary>
    private string _placeholder = "---";
    private IContainer components;

    /// <summary>
    /// Конструктор <see cref="ReactTextBox"/>
    /// </summary>
    public ReactTextBox()
    {
      InitializeComponent();
      BorderStyle = BorderStyle.FixedSingle;
      HideSelection = true;
      TabStop = false;
      ReadOnly = true;
    }

    /// <summary>
    /// Текст который будет отображаться при вводе пустой строки
    /// </summary>
    public string Placeholder
    {
      get { return _placeholder; }
      // A null value falls back to "---", so an empty assignment always shows something.
      set { _placeholder = value ?? "---"; }
    }

    /// <summary>
    /// Текст с расширенными возможностями обработки
    /// </summary>
    public override string Text
    {
      get { return base.Text; }
      set
      {
        // Null is tested first, so the IsNullOrEmpty branch below only catches "".
        if (value == null)
        {
          base.Text = null;
          BackColor = BelsatorColors.DisabledErrorColor;
          return;
        }
        else if (string.IsNullOrEmpty(value))
        {
          // Text then returns the placeholder, not the empty string that was assigned.
          base.Text = _placeholder;
          BackColor = BelsatorColors.ErrorColor;
          return;
        }

        base.Text = value;
        BackColor = SystemColors.Window;
      }
    }

    protected override void Dispose(bool disposing)
    {
      // The container comes from InitializeComponent, and nothing is added to it here.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
    }
  }
}
