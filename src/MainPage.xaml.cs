/*
 * Page that serves as its own binding source, exposing a two-level tree of sample nodes and the
 * node chosen from it. Setting either property raises PropertyChanged. IDataErrorInfo reports an
 * error on SelectedNode until a node has been chosen, so bindings that validate on data errors can
 * flag the empty selection.
 */
using System;
using System.Windows.Controls;
using System.ComponentModel;
using Telerik.Windows.Controls;

namespace TreeViewInDropDownButton
{
    public partial class MainPage : UserControl, INotifyPropertyChanged, IDataErrorInfo
    {
        public MainPage()
        {
            InitializeComponent();
            // DataContext is set before TreeNodes is assigned, so bindings rely on the
            // PropertyChanged raised by the TreeNodes setter to pick up the collection.
            this.DataContext = this;
            this.TreeNodes = new DataItemCollection()
            {
                 new DataItem
                 {
                     Text = "Item 1",
                     Children = new DataItemCollection
                     {
                         new DataItem { Text = "item 1.1" },
                         new DataItem { Text = "item 1.2" },
                     }
                 },
                 new DataItem
                 {
                     Text = "Item 2",
                     Children = new DataItemCollection
                     {
                         new DataItem { Text = "item 2.1" },
                         new DataItem { Text = "item 2.2" },
                     }
                 }
            };
        }

        private DataItemCollection _treeNodes;
        public DataItemCollection TreeNodes
        {
            get{ return _treeNodes; } 
            set { _treeNodes = value; OnPropertyChanged("TreeNodes"); }
        }

        private DataItem _node;
        public DataItem SelectedNode
        {
            get
            {
                return _node;
            }

            set
            {
                _node = value;
                // Raising the change lets bindings re-read the indexer below, so the error message
                // clears once a non-null node is set.
                OnPropertyChanged("SelectedNode");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(String propertyName)
        {
            // The raise is skipped when no handler is subscribed.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #region IDataErrorInfo Members

        /// <summary>
        /// Returns the message for SelectedNode while no node is chosen; all other names return
        /// null.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                String result = null;

                if (columnName == "SelectedNode" && SelectedNode == null)
                    result = "Please select a node";

                return result;
            }
        }

        public string Error
        {
            // No object-level error is reported; all validation goes through the indexer.
            get { return null; }
        }

        #endregion
    }
}
