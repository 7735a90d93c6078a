/*
 * Shows the four reading modes as stacked RadioLabels and highlights the one that matches
 * ActiveType. Setting ActiveType clears every other label's highlight.
 */
using Belsator.Enums;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Belsator.Assistent2.Controls
{
    public partial class RadioLabelGroup : UserControl
    {
        /// <summary>
        /// Maps each ReadType to its label; InvalidateControls walks this map, so a mode without an
        /// entry is never highlighted.
        /// </summary>
        private readonly Dictionary<ReadType, RadioLabel> labels = null;
        /// <summary>
        /// Starts at Average, and the setter skips equal values, so the initial Average highlight
        /// comes only from lblAverage being created active.
        /// </summary>
        private ReadType activeType = ReadType.Average;
        public RadioLabelGroup()
        {
            InitializeComponent();
            labels = new Dictionary<ReadType, RadioLabel>()
            {
                { ReadType.Average, lblAverage },
                { ReadType.Actual, lblActual },
                { ReadType.Edge, lblEdge },
                { ReadType.Signal, lblSignal }
            };
        }

        public ReadType ActiveType
        {
            get { return activeType; }
            set
            {
                if (activeType != value)
                {
                    activeType = value;
                    InvalidateControls();
                }
            }
        }

        private void InvalidateControls()
        {
            foreach (var pair in labels)
            {
                pair.Value.IsActive = pair.Key == activeType;
            }
        }
    }
}
