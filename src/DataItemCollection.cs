/*
 * Observable list of DataItem nodes that raises change notifications for bound trees.
 */
using System.Collections.ObjectModel;

namespace TreeViewInDropDownButton
{
    public class DataItemCollection : ObservableCollection<DataItem>
    {
        public DataItemCollection()
        {
        }
    }
}
