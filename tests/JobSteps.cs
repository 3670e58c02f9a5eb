using System.Reflection;
using System.Windows.Forms;

namespace RaltaLia.Instruments.GaldaRio.Tests
{
    /// <summary>
    /// What the job tests do as the user (on the UI thread) and read back, in the program's domain.
    /// </summary>
    internal static class Steps
    {
        /// <summary>
        /// The text of a key of the program's Strings (an internal class).
        /// </summary>
        public static string Text(string key)
        {
            return (string)StringsType.GetProperty(key, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        }

        public static System.Type StringsType
        {
            get { return typeof(GaldaRio).Assembly.GetType("RaltaLia.Instruments.GaldaRio.Resources.Translation.Strings"); }
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// The user clicks the button of that name.
        /// </summary>
        public static void Click(Control parent, string name)
        {
            Live.OnUi(() => { Find<Button>(parent, name).PerformClick(); });
        }

        /// <summary>
        /// The user sets a setting (as through the settings grid).
        /// </summary>
        public static void Set(string item, object value)
        {
            Live.OnUi(() => { Live.Settings[item].Value = value; });
        }

        public static object Get(string item)
        {
            return Live.OnUi(() => Live.Settings[item].Value);
        }

        /// <summary>
        /// The last value the device was told by that call.
        /// </summary>
        public static object Told(string call)
        {
            return Live.Device.GetTold(call);
        }
    }
}
