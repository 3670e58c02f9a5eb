// Stand-in for the vendor framework's localization part (namespace RaltaLia.Localization):
// the UI language, the translation resources of an assembly and the translation of the
// registered forms and panels. Written from its callers in src/; not the vendor's code.

using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using RaltaLia.Windows.Forms;

namespace RaltaLia.Localization
{
    /// <summary>
    /// A form or panel whose texts are translated: it gives the resources its keys are read from
    /// and is told when its texts have been translated.
    /// </summary>
    public interface ITranslatableContainer
    {
        /// <summary>
        /// The resources the container's translation keys are read from.
        /// </summary>
        ResourceManager GetRessMgr();

        /// <summary>
        /// Called after the container's registered keys have been applied.
        /// </summary>
        void OnTranslate(object sender, EventArgs e);
    }

    /// <summary>
    /// The UI language of the process and the translation of its containers.
    /// </summary>
    public static class LVLanguage
    {
        #region Fields
        private const string TranslationResourceSuffix = ".Resources.Translation.Strings.resources";

        private static readonly Hashtable languagePropertyProviderHashtable = Hashtable.Synchronized(new Hashtable());
        private static readonly Dictionary<Assembly, ResourceManager> resourceManagers = new Dictionary<Assembly, ResourceManager>();
        private static readonly List<object> translatedContainers = new List<object>();
        private static readonly object sync = new object();
        private static string language;
        private static CultureInfo culture;
        #endregion

        #region Properties
        /// <summary>
        /// Container (form or panel) → its <see cref="LVLanguagePropertyProvider"/>. Containers add
        /// themselves; <see cref="Translate"/> applies the provider's keys.
        /// </summary>
        public static Hashtable LanguagePropertyProviderHashtable
        {
            get { return languagePropertyProviderHashtable; }
        }

        /// <summary>
        /// The culture given to <see cref="SetLanguage"/>, or null (the thread's UI culture).
        /// </summary>
        internal static CultureInfo Culture
        {
            get { return culture; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Starts afresh: forgets the cached resources.
        /// </summary>
        public static void InitializeResourceManager()
        {
            lock (sync)
            {
                resourceManagers.Clear();
            }
        }

        /// <summary>
        /// Sets the UI culture (the formatting culture is left) and translates every container
        /// registered or translated so far.
        /// </summary>
        /// <param name="language">A culture name such as "fr" or "en-US".</param>
        public static void SetLanguage(string language)
        {
            CultureInfo newCulture = new CultureInfo(language);
            lock (sync)
            {
                LVLanguage.language = language;
                culture = newCulture;
            }
            Thread.CurrentThread.CurrentUICulture = newCulture;
            CultureInfo.DefaultThreadCurrentUICulture = newCulture;

            foreach (object container in GetContainers())
            {
                Translate(container);
            }
        }

        /// <summary>
        /// The language given to <see cref="SetLanguage"/>, or the current UI culture's name.
        /// </summary>
        public static string GetLanguage()
        {
            lock (sync)
            {
                if (language != null)
                {
                    return language;
                }
            }
            return CultureInfo.CurrentUICulture.Name;
        }

        /// <summary>
        /// The translation strings of an assembly: its embedded resources whose name ends in
        /// ".Resources.Translation.Strings" (for instance "RootNamespace.Resources.Translation.Strings").
        /// </summary>
        /// <returns>The resources, or null when the assembly has none.</returns>
        public static ResourceManager GetTranslateResManager(Assembly asm)
        {
            lock (sync)
            {
                ResourceManager manager;
                if (resourceManagers.TryGetValue(asm, out manager))
                {
                    return manager;
                }
                string baseName = FindTranslationResource(asm);
                manager = baseName == null ? null : new ResourceManager(baseName, asm);
                resourceManagers[asm] = manager;
                return manager;
            }
        }

        /// <summary>
        /// Applies the container's registered keys (each target's Text from the container's
        /// resources; a key the resources lack leaves the text) and then calls the container's
        /// OnTranslate. Runs on the container's UI thread.
        /// </summary>
        public static void Translate(object container)
        {
            Control control = container as Control;
            if (control != null && control.IsHandleCreated && control.InvokeRequired)
            {
                control.Invoke(new Action<object>(Translate), container);
                return;
            }
            Remember(container);

            LVLanguagePropertyProvider provider = languagePropertyProviderHashtable[container] as LVLanguagePropertyProvider;
            if (provider != null)
            {
                ResourceManager manager = ((ITranslatableContainer)container).GetRessMgr();
                foreach (DictionaryEntry entry in provider.GetTranslationIDs())
                {
                    string text = manager.GetString((string)entry.Value, culture);
                    if (text != null)
                    {
                        LVThreadSafe.SetProperty(entry.Key, "Text", text);
                    }
                }
            }

            CallOnTranslate(container);
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// Drops a container (a disposed form or panel) from the lists SetLanguage goes through.
        /// </summary>
        internal static void Forget(object container)
        {
            lock (sync)
            {
                translatedContainers.Remove(container);
            }
            languagePropertyProviderHashtable.Remove(container);
        }
        #endregion

        #region Private Methods
        private static string FindTranslationResource(Assembly asm)
        {
            foreach (string name in asm.GetManifestResourceNames())
            {
                if (name.EndsWith(TranslationResourceSuffix, StringComparison.Ordinal))
                {
                    return name.Substring(0, name.Length - ".resources".Length);
                }
            }
            return null;
        }

        private static void CallOnTranslate(object container)
        {
            // The framework's forms and panels have a public OnTranslate, whether they implement
            // ITranslatableContainer or not.
            MethodInfo method = container.GetType().GetMethod("OnTranslate",
                BindingFlags.Public | BindingFlags.Instance, null,
                new Type[] { typeof(object), typeof(EventArgs) }, null);
            method.Invoke(container, new object[] { container, EventArgs.Empty });
        }

        private static void Remember(object container)
        {
            lock (sync)
            {
                if (!translatedContainers.Contains(container))
                {
                    translatedContainers.Add(container);
                }
            }
        }

        private static List<object> GetContainers()
        {
            List<object> containers = new List<object>();
            lock (sync)
            {
                containers.AddRange(translatedContainers);
            }
            lock (languagePropertyProviderHashtable.SyncRoot)
            {
                foreach (object container in languagePropertyProviderHashtable.Keys)
                {
                    if (!containers.Contains(container))
                    {
                        containers.Add(container);
                    }
                }
            }
            return containers;
        }
        #endregion
    }
}
