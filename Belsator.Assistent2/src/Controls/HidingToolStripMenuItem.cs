/*
 * Keeps one static list of modules hidden from the main screen, which every instance of this menu
 * item shows as its dropdown. Add marks a module invisible and puts it in the list. Remove, or a
 * click on its dropdown entry, marks it visible and takes it out. Each instance listens for list
 * changes and adds or removes entries keyed by the module's ToString, then enables itself only
 * while the list is non-empty.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Collections.Specialized;
using Belsator.Assistent2.Devices;
using Belsator.Utilities;
using System.Windows.Forms;

namespace Belsator.Assistent2.Controls
{
    /// <summary>
    /// Een <see cref="ToolStripMenuItem"/> met items (een list van <see cref="UCModuleclass">Modules</see>, welke ook in- en uitzichtbaar gemaakt kunnen worden (opnieuw toevoegen van werkbordformulieren op het hoofdscherm).
    /// </summary>
    public class HidingToolStripMenuItem : ToolStripMenuItem
    {
        /// <summary>
        /// This list is static, so all instances share it. An instance only reacts to changes made
        /// after it subscribes, so modules already in the list get no entry in its dropdown.
        /// </summary>
        private static readonly ObservableCollection<UCModuleclass> modules = new ObservableCollection<UCModuleclass>();
        private IContainer components = null;
        public HidingToolStripMenuItem()
        {
            InitializeComponent();
            this.Enabled = false;
            modules.CollectionChanged += Modules_CollectionChanged;
        }
        public static void Add(UCModuleclass item)
        {
            // Visibility is switched before the list changes, so the dropdown handler runs after
            // the module has been hidden.
            item.OnVisibleChanged(new EventArgs<bool>(false));
            modules.Add(item);
        }
        public void Update()
        {
            if (modules.Count == 0)
            {
                Enabled = false;
            }
            else
            {
                Enabled = true;
            }

        }
        public static void Remove(UCModuleclass item)
        {
            // Removing a module that is not in the list still makes it visible, but the list
            // raises no change event.
            item.OnVisibleChanged(new EventArgs<bool>(true));
            modules.Remove(item);
        }

        private void Item_Click(object sender, UCModuleclass item)
        {
            item.OnVisibleChanged(new EventArgs<bool>(true));
            modules.Remove(item);
        }

        private void Modules_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (UCModuleclass item in e.OldItems)
                {
                    // Entries are found by the module's ToString, which is also the Name that
                    // ModuleToolStripMenuItem gives itself. If two modules give the same text,
                    // only the first matching entry is removed.
                    DropDownItems.RemoveByKey(item.ToString());
                }
            }
            if (e.NewItems != null)
            {
                foreach (UCModuleclass item in e.NewItems)
                {
                    ModuleToolStripMenuItem menuItem = new ModuleToolStripMenuItem(item);
                    // Uses the new Click event that passes the module, not the base Click event.
                    menuItem.Click += Item_Click;
                    DropDownItems.Add(menuItem);
                }
            }
            if (modules.Count == 0)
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
            if (disposing)
            {
                // Unsubscribes from the shared static list so that a disposed item is no longer
                // updated or kept alive through it.
                modules.CollectionChanged -= Modules_CollectionChanged;
            }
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
