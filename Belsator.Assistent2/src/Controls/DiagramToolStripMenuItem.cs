using Belsator.Assistent2.Assistent;
using System;
using System.Windows.Forms;

namespace Belsator.Assistent2.Controls
{
    /// <summary>
    /// Een ToolStripMenuItem waarbij bij het selecteren er een formulier met de juiste diagram wordt weergegeven.
    /// </summary>
    /// <remarks>
    /// Dit object heeft een event wat in rootproject is geïmplementeerd om het formulier weer te geven.
    /// </remarks>
    internal class DiagramToolStripMenuItem : ToolStripMenuItem
    {
        private readonly Diagram diagram;

        /// <summary>
        /// Initialiseert een nieuwe instantie van de <see cref="DiagramToolStripMenuItem"/> class.
        /// </summary>
        /// <param name="diagram">
        /// The diagram.
        /// </param>
        /// <param name="handler">
        /// The handler.
        /// </param>
        public DiagramToolStripMenuItem(Diagram diagram, EventHandler<Diagram> handler)
            : base(diagram.Name)
        {
            this.diagram = diagram;
            // Name equals the display text, so the item can be found by key in its parent
            // collection.
            Name = diagram.Name;
            Click += handler;
        }

        /// <summary>
        /// Raises the <see cref="Click" /> event with the diagram.
        /// </summary>
        /// <param name="e">
        /// An <see cref="T:System.EventArgs" /> that contains the event data.
        /// </param>
        protected override void OnClick(EventArgs e)
        {
            // Base OnClick is not called, so handlers attached through a ToolStripItem reference
            // are never raised. Only handlers of the new Click run, and they receive the diagram.
            Click?.Invoke(this, diagram);
        }

        /// <summary>
        /// De rootproject implementeert dit event om het formulier met het juiste diagram weer te geven.
        /// </summary>
        public new event EventHandler<Diagram> Click;
    }
}
