/*
 * Dialog listing add-in tokens. The constructor fills one row per token with its name, version and
 * publisher, and selecting a row shows a token's Description in the read-only text box.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Belsator.Assistent2.Properties;

namespace Belsator.Assistent2.Plugins
{
    [ExcludeFromCodeCoverage]
    internal partial class FormAboutPlugins : Form
    {
        #region Fields

        /// <summary>
        /// Tokens in the order the caller supplied; row selection reads descriptions from this
        /// list.
        /// </summary>
        private readonly List<System.AddIn.Hosting.AddInToken> plugins;

        #endregion Fields

        #region Constructors

        public FormAboutPlugins(List<System.AddIn.Hosting.AddInToken> plugins)
        {
            InitializeComponent();
            this.plugins = plugins;

            this.PopulatePlugins();
        }

        #endregion Constructors

        #region Methods

        private void AssemblyInfoListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.AssemblyInfoListView.SelectedItems.Count > 0)
            {
                // The description is taken from plugins at the selected row's Index.
                string moreInfo = this.plugins[this.AssemblyInfoListView.SelectedItems[0].Index].Description;
                this.MoreRichTextBox.Text = moreInfo;
            }
        }

        private void PopulatePlugins()
        {
            foreach (var item in plugins)
            {
                this.PopulatePluginSummary(item);
            }
        }

        private void PopulatePluginSummary(System.AddIn.Hosting.AddInToken ait)
        {
            // Text and Tag both hold the name, and the sub-items follow the column order of name,
            // version and publisher.
            System.Windows.Forms.ListViewItem lvi = new System.Windows.Forms.ListViewItem
            {
                Text = ait.Name,
                Tag = ait.Name,
            };
            lvi.SubItems.Add(ait.Version);
            lvi.SubItems.Add(ait.Publisher);
            this.AssemblyInfoListView.Items.Add(lvi);
        }

        #endregion Methods
    }
}
