/*
 * Tree node holding a label and a child list, created empty so nested nodes can be added directly.
 */
using System.Windows.Markup;

namespace TreeViewInDropDownButton
{
    /// <summary>
    /// Nested XAML elements are added to Children.
    /// </summary>
    [ContentProperty("Children")]
    public class DataItem
    {
        private string _text;
        private DataItemCollection _children;

        public DataItem()
        {
            Children = new DataItemCollection();
        }

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        public DataItemCollection Children
        {
            get { return _children; }
            set { _children = value; }
        }
    }
}
