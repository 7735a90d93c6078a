/*
 * Mirrors a caller-owned list of strings as dropdown entries, each named after its string. The
 * menu item is enabled only while the list has items. Initialize has to run first: it stores the
 * list, subscribes to its changes and fills the dropdown, and Update and the change handler both
 * read the stored list. New entries always go to the top of the dropdown.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;
using Belsator.Assistent2.Devices;

namespace Belsator.Assistent2.Controls
{
    /// <summary>
    /// Toolstrip menu-item gecombineerd met een collection.
    /// Wanneer de collection items bevat is de menu-item <see cref="ToolStripMenuItem.Enabled" /> anders worden de items uit de collection weer uit de menu-item verwijderd en is de menu-item <see cref="ToolStripMenuItem.Enabled" /> is <see langword="false" />
    /// </summary>
    public class ObservableCollectionToolStripMenuItem : ToolStripMenuItem
    {
        /// <summary>
        /// Stays null until Initialize runs, so calling Update before that throws a
        /// NullReferenceException.
        /// </summary>
        private ObservableCollection<string> items;
        private IContainer components = null;

        public ObservableCollectionToolStripMenuItem()
        {
            InitializeComponent();
            Enabled = false;
        }

        public ObservableCollectionToolStripMenuItem(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            Enabled = false;
        }

        /// <summary>
        /// nagaan of item.Enabled of niet.
        /// </summary>
        public void Update()
        {
            if (items.Count == 0)
            {
                Enabled = false;
            }
            else
            {
                Enabled = true;
            }
        }

        /// <summary>
        /// Initialize.
        /// </summary>
        /// <param name="collection"> ObservableCollection with items. </param>
        public void Initialize(ObservableCollection<string> collection)
        {
            items = collection;
            // Each call to Initialize adds another subscription and inserts every string again, so
            // it should run once per list.
            items.CollectionChanged += Items_CollectionChanged;
            foreach (string item in items)
            {
                // Because each string is inserted at index 0, the initial order is reversed. For
                // example, a list of a, b and c shows as c, b, a.
                DropDownItems.Insert(0, new ToolStripMenuItem(item) { Name = item });
            }

            if (items.Count == 0)
            {
                Enabled = false;
            }
            else
            {
                Enabled = true;
            }
        }

        private void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (string item in e.OldItems)
                {
                    // RemoveByKey removes the first entry with that name. If the list holds
                    // duplicate strings, each removed string takes away one entry.
                    DropDownItems.RemoveByKey(item);
                }
            }

            if (e.NewItems != null)
            {
                foreach (string item in e.NewItems)
                {
                    // Added strings appear at the top, so the most recently added string is listed
                    // first.
                    DropDownItems.Insert(0, new ToolStripMenuItem(item) { Name = item });
                }
            }

            // Enabled is recalculated from the list's count after every change, not from the
            // number of dropdown entries.
            if (items.Count == 0)
            {
                Enabled = false;
            }
            else
            {
                Enabled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
