using System;

namespace TreeViewInDropDownButton.Example
{
    /// <summary>
    /// The plug-in's part: creates App, starts it and prints what it put on screen.
    /// </summary>
    public class Program
    {
        public static void Main()
        {
            App app = new App();
            app.Start();
            MainPage page = (MainPage)app.RootVisual;
            Console.WriteLine(page.GetType().Name);
            foreach (DataItem parent in page.TreeNodes)
            {
                Console.WriteLine("  " + parent.Text);
                foreach (DataItem child in parent.Children)
                    Console.WriteLine("    " + child.Text);
            }
        }
    }
}
