/*
 * Tests run App, MainPage, ObjectToFalseConverter and CustomRadDropDownButton against the runtime
 * classes under stubs. They drive by hand what the host would do: Start, dispatcher passes,
 * Loaded, focus, and opening or closing the drop-down. Application.Current, the dispatcher queue,
 * the focused control, the visual states and the page scripts are static and kept between tests,
 * so parallel runs are switched off. Inside each test the order of the steps is part of what is
 * checked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Browser;
using Xunit;

// The stand-in runtime's focus, dispatcher and application are shared.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TreeViewInDropDownButton.Tests
{
    public class AppTests
    {
        [Fact]
        public void StartShowsMainPageWithTheTree()
        {
            App app = new App();
            app.Start();

            MainPage page = Assert.IsType<MainPage>(app.RootVisual);
            Assert.Same(page, page.DataContext);
            Assert.Equal(new[] { "Item 1", "Item 2" }, page.TreeNodes.Select(node => node.Text));
            Assert.Equal(new[] { "item 2.1", "item 2.2" }, page.TreeNodes[1].Children.Select(node => node.Text));
        }

        [Fact]
        public void UnhandledErrorReachesThePageOnTheNextPass()
        {
            new App().Start();
            IList<string> scripts = HtmlPage.Window.Scripts;
            int before = scripts.Count;
            // The message holds a double quote and a CR LF pair so that the report's escaping can
            // be checked; the work runs only on the next Run.
            Deployment.Current.Dispatcher.BeginInvoke(() => throw new InvalidOperationException("a \"node\"\r\nfailed"));

            Deployment.Current.Dispatcher.Run();
            // The failing pass leaves the scripts unchanged, so the assertions require that the
            // report is written by work queued for the following pass.
            Assert.Equal(before, scripts.Count);
            Deployment.Current.Dispatcher.Run();

            // By this expectation, double quotes in the message become apostrophes and CR LF
            // becomes an escaped newline inside a JavaScript throw.
            Assert.StartsWith("throw new Error(\"Unhandled Error in Silverlight Application a 'node'\\nfailed", scripts[before]);
        }
    }

    public class MainPageTests
    {
        [Fact]
        public void ChoosingANodeNotifiesAndClosesTheDropDown()
        {
            MainPage page = new MainPage();
            ObjectToFalseConverter converter = new ObjectToFalseConverter();
            List<string> changed = new List<string>();
            page.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);
            DataItem node = page.TreeNodes[1].Children[0];

            page.SelectedNode = node;

            Assert.Equal(new[] { "SelectedNode" }, changed);
            // Converting the same node gives false and then true, so the converter keeps state
            // between calls and these asserts must stay in this order; ConvertBack of true gives
            // that node back.
            Assert.False((bool)converter.Convert(node, typeof(bool), null, null));
            Assert.True((bool)converter.Convert(node, typeof(bool), null, null));
            Assert.Same(node, converter.ConvertBack(true, typeof(DataItem), null, null));
            Assert.False((bool)converter.Convert(null, typeof(bool), null, null));
            Assert.False((bool)converter.Convert(null, typeof(bool), null, null));
        }

        [Fact]
        public void OnlySelectedNodeHasAnError()
        {
            MainPage page = new MainPage();

            // Only SelectedNode is validated: its message shows while no node is chosen and clears
            // once one is set.
            Assert.Equal("Please select a node", page["SelectedNode"]);
            Assert.Null(page["TreeNodes"]);
            Assert.Null(page.Error);
            page.SelectedNode = page.TreeNodes[0];
            Assert.Null(page["SelectedNode"]);
        }
    }

    public class CustomRadDropDownButtonTests
    {
        [Fact]
        public void ButtonMovesThroughTheValidationStates()
        {
            CustomRadDropDownButton button = new CustomRadDropDownButton();
            CustomRadDropDownButton other = new CustomRadDropDownButton();
            Assert.NotNull(button.Style);

            button.RaiseLoaded();
            // Loaded only queues the state change, which the next dispatcher pass applies.
            Assert.Null(VisualStateManager.CurrentState(button));
            Deployment.Current.Dispatcher.Run();
            Assert.Equal("InvalidUnfocused", VisualStateManager.CurrentState(button));

            button.Focus();
            Assert.Equal("InvalidFocused", VisualStateManager.CurrentState(button));

            button.IsOpen = true;
            button.Content = new DataItem();
            // Closing the drop-down while Content is set moves the button to Valid through
            // DropDownClosed.
            button.IsOpen = false;
            Assert.Equal("Valid", VisualStateManager.CurrentState(button));

            button.Content = null;
            button.IsOpen = true;
            button.IsOpen = false;
            Assert.Equal("InvalidFocused", VisualStateManager.CurrentState(button));

            // Focusing another control raises LostFocus on the button, which returns it to the
            // unfocused invalid state.
            other.Focus();
            Assert.Equal("InvalidUnfocused", VisualStateManager.CurrentState(button));
        }
    }
}
