using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace RaltaLia.Instruments.GaldaRio.Tests
{
    /// <summary>
    /// What the user does, on the program's UI thread (used inside program.Run bodies).
    /// </summary>
    public static class Act
    {
        /// <summary>The text of a key of the program's Strings (an internal class).</summary>
        public static string Text(string key)
        {
            return (string)StringsType.GetProperty(key, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        }

        public static Type StringsType
        {
            get { return typeof(GaldaRio).Assembly.GetType("RaltaLia.Instruments.GaldaRio.Resources.Translation.Strings"); }
        }

        /// <summary>The last value the device was told by that call.</summary>
        public static object Told(string call)
        {
            return Live.Device.GetTold(call);
        }

        /// <summary>Sets a setting's value, as the settings grid does.</summary>
        public static void Set(string setting, object value)
        {
            Live.OnUi(() => { Live.Settings[setting].Value = value; });
        }

        public static object Get(string setting)
        {
            return Live.OnUi(() => Live.Settings[setting].Value);
        }

        /// <summary>The value assignment's exception (null when the value is taken).</summary>
        public static Exception TrySet(string setting, object value)
        {
            return Live.OnUi(() => Xunit.Record.Exception(() => { Live.Settings[setting].Value = value; }));
        }

        /// <summary>A control found by name in a window (the main window by default).</summary>
        public static T Find<T>(string name, Control window = null) where T : Control
        {
            return (T)(window ?? Live.Form).Controls.Find(name, true).First();
        }

        public static T Read<T>(Func<T> read)
        {
            return Live.OnUi(read);
        }

        /// <summary>Clicks a control found by name, unless it is disabled.</summary>
        public static void Click(string name, Control window = null)
        {
            Control control = Find<Control>(name, window);
            MethodInfo onClick = typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance);
            Live.OnUi(() =>
            {
                if (control.Enabled)
                {
                    onClick.Invoke(control, new object[] { EventArgs.Empty });
                }
            });
        }

        /// <summary>Clicks the item of a main menu.</summary>
        public static void Menu(int menu, int item)
        {
            Live.OnUi(() => { MenuItem(menu, item).PerformClick(); });
        }

        /// <summary>Opens a main menu (its Popup).</summary>
        public static void Open(int menu)
        {
            MethodInfo onPopup = typeof(MenuItem).GetMethod("OnPopup", BindingFlags.NonPublic | BindingFlags.Instance);
            Live.OnUi(() => { onPopup.Invoke(Live.Form.Menu.MenuItems[menu], new object[] { EventArgs.Empty }); });
        }

        public static MenuItem MenuItem(int menu, int item)
        {
            return Live.Form.Menu.MenuItems[menu].MenuItems[item];
        }

        /// <summary>Presses a key combination on the main window.</summary>
        public static bool Key(Keys keys)
        {
            MethodInfo process = typeof(Control).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance);
            return Live.OnUi(() => (bool)process.Invoke(Live.Form, new object[] { new Message(), keys }));
        }

        /// <summary>The property rows the settings grid shows.</summary>
        public static string[] GridRows()
        {
            return Live.OnUi(() => Rows(GridRoot()).Select(row => row.PropertyDescriptor.Name).OrderBy(name => name).ToArray());
        }

        /// <summary>The settings grid's row of a setting.</summary>
        public static GridItem GridRow(string name)
        {
            return Rows(GridRoot()).Single(row => row.PropertyDescriptor.Name == name);
        }

        /// <summary>Sorted names of every setting, but the given ones.</summary>
        public static string[] SettingsBut(params string[] hidden)
        {
            return typeof(GaldaRioSettings).GetProperties()
                .Where(p => p.IsDefined(typeof(RaltaLia.Settings.TranslationAttribute), true))
                .Select(p => p.Name).Except(hidden).OrderBy(name => name).ToArray();
        }

        private static GridItem GridRoot()
        {
            PropertyGrid grid = (PropertyGrid)Live.Form.GeneratorCtrlSettingsPanel.Controls.Find("propertyGrid", true).Single();
            GridItem item = grid.SelectedGridItem;
            while (item.Parent != null)
            {
                item = item.Parent;
            }
            return item;
        }

        private static IEnumerable<GridItem> Rows(GridItem item)
        {
            foreach (GridItem child in item.GridItems)
            {
                if (child.GridItemType == GridItemType.Property)
                {
                    yield return child;
                }
                foreach (GridItem row in Rows(child))
                {
                    yield return row;
                }
            }
        }
    }
}
