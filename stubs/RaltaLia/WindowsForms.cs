// Stand-in for the vendor framework's Windows Forms helpers (namespace RaltaLia.Windows.Forms):
// thread-safe property setting from resources, the module menu and its id and translation
// providers, and the LV-prefixed standard controls. The meter is in Meter.cs, the knob in
// Knob.cs. Written from their callers in src/; not the vendor's code.

using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using RaltaLia.Localization;
using RaltaLia.Windows.GuiComponents;

namespace RaltaLia.Windows.Forms
{
    #region LVThreadSafe
    /// <summary>
    /// Sets control properties from any thread: the set runs on the control's UI thread.
    /// </summary>
    public static class LVThreadSafe
    {
        /// <summary>
        /// Sets the named property of <paramref name="target"/> to the text of
        /// <paramref name="resKey"/> in the resources of <paramref name="resourceType"/>
        /// (a strongly typed resource class), in the language set by LVLanguage.SetLanguage.
        /// A key the resources lack leaves the property. The callers give the fifth argument
        /// only as the literal null.
        /// </summary>
        public static void SetPropertyFromResKey(object target, Type resourceType, string resKey, string propertyName, object unused = null)
        {
            string text = GetResourceManager(resourceType).GetString(resKey, LVLanguage.Culture);
            if (text != null)
            {
                SetProperty(target, propertyName, text);
            }
        }

        /// <summary>
        /// Sets the control's Text on its UI thread.
        /// </summary>
        public static void SetText(Control control, string text)
        {
            SetProperty(control, "Text", text);
        }

        /// <summary>
        /// Sets a public property by name, through Invoke when the target is a control created
        /// on another thread.
        /// </summary>
        internal static void SetProperty(object target, string propertyName, object value)
        {
            PropertyInfo property = target.GetType().GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
            Control control = target as Control;
            if (control != null && control.IsHandleCreated && control.InvokeRequired)
            {
                control.Invoke(new MethodInvoker(delegate { property.SetValue(target, value, null); }));
                return;
            }
            property.SetValue(target, value, null);
        }

        /// <summary>
        /// Repaints a control on its UI thread, whichever thread asks.
        /// </summary>
        internal static void Repaint(Control control)
        {
            if (!control.IsHandleCreated)
            {
                return;
            }
            if (control.InvokeRequired)
            {
                control.BeginInvoke(new MethodInvoker(control.Invalidate));
                return;
            }
            control.Invalidate();
        }

        private static ResourceManager GetResourceManager(Type resourceType)
        {
            // Strongly typed resource classes expose their manager as a static property.
            PropertyInfo property = resourceType.GetProperty("ResourceManager",
                BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            return (ResourceManager)property.GetValue(null, null);
        }
    }
    #endregion

    #region Menu
    /// <summary>
    /// The main menu of a module form: routes every item's Click and Popup to the form's
    /// OnMenuItemClick / OnMenuPopUp with the item's id.
    /// </summary>
    public class LVModuleMenu : MainMenu
    {
        /// <summary>
        /// Gives the id of each item (set with <see cref="LVIdPropertyProvider.SetId"/>).
        /// </summary>
        public LVIdPropertyProvider IdProvider { get; set; }

        /// <summary>
        /// Routes the Click and Popup of every item present now (at any depth) to the owning
        /// <see cref="LVModuleForm"/>: the form whose Menu this menu is when the event comes.
        /// </summary>
        public void EnableItemEvents()
        {
            HookItems(MenuItems);
        }

        private void HookItems(Menu.MenuItemCollection items)
        {
            foreach (MenuItem item in items)
            {
                item.Click += OnItemClick;
                item.Popup += OnItemPopup;
                HookItems(item.MenuItems);
            }
        }

        private void OnItemClick(object sender, EventArgs e)
        {
            ((LVModuleForm)GetForm()).RaiseMenuItemClick(sender, new LVModuleMenuEventArgs(IdProvider.GetId(sender)));
        }

        private void OnItemPopup(object sender, EventArgs e)
        {
            ((LVModuleForm)GetForm()).RaiseMenuPopUp(sender, new LVModuleMenuEventArgs(IdProvider.GetId(sender)));
        }
    }

    /// <summary>
    /// The id of the menu item that raised a Click or Popup (null when it has none).
    /// </summary>
    public class LVModuleMenuEventArgs : EventArgs
    {
        private readonly string id;

        public LVModuleMenuEventArgs(string id)
        {
            this.id = id;
        }

        /// <summary>
        /// The command id, for instance "View.Settings".
        /// </summary>
        public string Id
        {
            get { return id; }
        }
    }
    #endregion

    #region Providers
    /// <summary>
    /// Gives menu items their command ids.
    /// </summary>
    public class LVIdPropertyProvider : Component
    {
        private readonly Hashtable ids = new Hashtable();

        public LVIdPropertyProvider(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>
        /// Sets the id of a menu item.
        /// </summary>
        public void SetId(object component, string id)
        {
            ids[component] = id;
        }

        internal string GetId(object component)
        {
            return (string)ids[component];
        }
    }

    /// <summary>
    /// Gives components (forms, panels, menu items, group boxes...) the resource key of their
    /// Text. The container registers the provider in LVLanguage.LanguagePropertyProviderHashtable
    /// and LVLanguage.Translate applies the keys.
    /// </summary>
    public class LVLanguagePropertyProvider : Component
    {
        private readonly OrderedDictionary keys = new OrderedDictionary();

        public LVLanguagePropertyProvider(IContainer container)
        {
            container.Add(this);
        }

        /// <summary>
        /// Sets the resource key of a component's Text.
        /// </summary>
        public void SetTranslationID(object target, string key)
        {
            lock (keys)
            {
                keys[target] = key;
            }
        }

        /// <summary>
        /// The registered (component, key) pairs in the order they were set.
        /// </summary>
        internal DictionaryEntry[] GetTranslationIDs()
        {
            lock (keys)
            {
                DictionaryEntry[] entries = new DictionaryEntry[keys.Count];
                keys.CopyTo(entries, 0);
                return entries;
            }
        }
    }
    #endregion

    #region Standard controls
    /// <summary>
    /// A group box (the framework's name for it).
    /// </summary>
    public class LVGroupBox : GroupBox
    {
    }

    /// <summary>
    /// A label (the framework's name for it).
    /// </summary>
    public class LVLabel : Label
    {
    }

    /// <summary>
    /// A check box (the framework's name for it).
    /// </summary>
    public class LVCheckBox : CheckBox
    {
    }
    #endregion
}
