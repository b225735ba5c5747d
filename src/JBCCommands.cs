/*
 * Defines six routed UI commands (undo, redo, open, save, print and new project), each with one
 * Ctrl+letter keyboard gesture, for menus, buttons and CommandBindings to share. A static
 * constructor builds each command once, and read-only static properties hand out those same
 * instances, so a binding and a menu item that use the same property route to one command.
 */
using System.Windows.Input;

namespace PrivaTra
{
    public class JBCCommands
    {
        /// <summary>
        /// Runs before the first access to any property, so none of them returns null. Each command
        /// gets its own gesture collection, and the third KeyGesture argument is only the display
        /// text shown beside a menu item, not the key that is matched.
        /// </summary>
        static JBCCommands()
        {
            InputGestureCollection inputs = new InputGestureCollection();
            inputs.Add(new KeyGesture(Key.Z, ModifierKeys.Control, "Ctrl + Z"));
            undo = new RoutedUICommand("Undo", "Undo", typeof(JBCCommands), inputs);

            InputGestureCollection inputs1 = new InputGestureCollection();
            inputs1.Add(new KeyGesture(Key.Y, ModifierKeys.Control, "Ctrl + Y"));
            redo = new RoutedUICommand("Redo", "Redo", typeof(JBCCommands), inputs1);

            InputGestureCollection inputs2 = new InputGestureCollection();
            inputs2.Add(new KeyGesture(Key.O, ModifierKeys.Control, "Ctrl + O"));
            open = new RoutedUICommand("Open", "Open", typeof(JBCCommands), inputs2);

            InputGestureCollection inputs3 = new InputGestureCollection();
            inputs3.Add(new KeyGesture(Key.S, ModifierKeys.Control, "Ctrl + S"));
            save = new RoutedUICommand("Save", "Save", typeof(JBCCommands), inputs3);

            InputGestureCollection inputs4 = new InputGestureCollection();
            inputs4.Add(new KeyGesture(Key.P, ModifierKeys.Control, "Ctrl + P"));
            print = new RoutedUICommand("Print", "Print", typeof(JBCCommands), inputs4);

            InputGestureCollection inputs5 = new InputGestureCollection();
            inputs5.Add(new KeyGesture(Key.N, ModifierKeys.Control, "Ctrl + N"));
            newProject = new RoutedUICommand("NewProject", "NewProject", typeof(JBCCommands), inputs5);
        }

        private static RoutedUICommand undo;
        private static RoutedUICommand redo;
        private static RoutedUICommand open;
        private static RoutedUICommand save;
        private static RoutedUICommand print;
        private static RoutedUICommand newProject;
        public static RoutedUICommand Undo
        {
            get { return undo; }
        }

        public static RoutedUICommand Redo
        {
            get { return redo; }
        }

        public static RoutedUICommand Open
        {
            get { return open; }
        }

        public static RoutedUICommand Save
        {
            get { return save; }
        }

        /// <summary>
        /// Exposed as New, though the command's Name and Text are both "NewProject", so markup
        /// refers to this property while the command reports the longer name.
        /// </summary>
        public static RoutedUICommand New
        {
            get { return newProject; }
        }

        public static RoutedUICommand Print
        {
            get { return print; }
        }
    }
}
