/*
 * Points a settings class at one shared provider that keeps user-scoped values in an XML file in
 * the program's base directory. ApplyProvider creates that provider lazily under a lock, adds it
 * to the settings class, assigns it to every property, and reloads if values were already read.
 * The nested provider reads the class's group from the file on each GetPropertyValues call and
 * rewrites the whole file on each SetPropertyValues call. A per-provider lock guards every file
 * access.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Alromex.Framework.Common
{
    /// <summary>
    /// Gives a settings class its store: a file beside the program (UserSettings.xml) that keeps the
    /// user-scoped values, so Save() works on every runtime, Mono included, and the values stay
    /// with the installed program. Application-scoped settings are never written; they always read
    /// their default.
    /// </summary>
    public static class AppSettingsProvider
    {
        /// <summary>
        /// Resolved against the program's base directory, not the working directory.
        /// </summary>
        private const string FileName = "UserSettings.xml";

        /// <summary>
        /// One provider serves every settings class in the process. It is created under SyncRoot,
        /// so concurrent first calls build only one.
        /// </summary>
        private static readonly object SyncRoot = new object();
        private static XmlFileSettingsProvider provider;

        /// <summary>
        /// Must run before the first read of a setting: values read earlier came from the previous
        /// provider, so they are reloaded here.
        /// </summary>
        public static void ApplyProvider(ApplicationSettingsBase settings)
        {
            if (settings == null) throw new ArgumentNullException(nameof(settings));

            lock (SyncRoot)
            {
                if (provider == null)
                {
                    provider = new XmlFileSettingsProvider(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FileName));
                    provider.Initialize(XmlFileSettingsProvider.ProviderName, new NameValueCollection());
                }
            }

            // The provider is added only once per settings class; a repeated call finds it by name
            // and skips the add.
            if (settings.Providers[provider.Name] == null)
            {
                settings.Providers.Add(provider);
            }

            // Every property is pointed at this provider, so reads and saves of all its settings
            // go through the XML file.
            foreach (SettingsProperty property in settings.Properties)
            {
                property.Provider = provider;
            }

            // PropertyValues is non-empty only after a value was read or set. Reload discards
            // those values, so the next read goes through this provider.
            if (settings.PropertyValues.Count > 0)
            {
                settings.Reload();
            }
        }

        /// <summary>
        /// Keeps the values of every settings class in one XML file, one group element per class:
        /// <code>&lt;settings&gt;&lt;group name="…Settings"&gt;&lt;setting name="portNumber"&gt;9443&lt;/setting&gt;…</code>
        /// A missing or unreadable file gives the defaults.
        /// </summary>
        private sealed class XmlFileSettingsProvider : SettingsProvider
        {
            public const string ProviderName = "AlromexXmlFileSettingsProvider";

            private readonly object _fileLock = new object();
            private readonly string _filePath;

            public XmlFileSettingsProvider(string filePath)
            {
                _filePath = filePath;
            }

            public override string ApplicationName { get; set; } = AppDomain.CurrentDomain.FriendlyName;

            public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection collection)
            {
                // The file is read again on each call, so values saved by another provider
                // instance or process show up at the next load.
                var stored = ReadGroup(GroupName(context));
                var values = new SettingsPropertyValueCollection();
                foreach (SettingsProperty property in collection)
                {
                    var value = new SettingsPropertyValue(property) { IsDirty = false };
                    // A stored value is used only for a user-scoped property present in the file.
                    // Application-scoped properties and user settings missing from the file take
                    // the declared default.
                    if (IsUserScoped(property) && stored.TryGetValue(property.Name, out var serialized))
                    {
                        value.SerializedValue = serialized;
                    }
                    else
                    {
                        value.SerializedValue = property.DefaultValue;
                    }

                    values.Add(value);
                }

                return values;
            }

            public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection collection)
            {
                var groupName = GroupName(context);
                lock (_fileLock)
                {
                    var document = Load();
                    // Root is never null here, because Load returns either a document whose root
                    // is settings or a new one with that root.
                    var group = document.Root!.Elements("group").FirstOrDefault(e => (string)e.Attribute("name") == groupName);
                    if (group == null)
                    {
                        group = new XElement("group", new XAttribute("name", groupName));
                        document.Root.Add(group);
                    }

                    foreach (SettingsPropertyValue value in collection)
                    {
                        if (!IsUserScoped(value.Property)) continue;

                        // Non-string values go through Convert.ToString, and a null is written as
                        // empty text. A null value therefore reads back as an empty string, not as
                        // the default.
                        var serialized = value.SerializedValue as string ?? Convert.ToString(value.SerializedValue);
                        // An existing setting element is updated in place; otherwise a new one is
                        // appended to the group.
                        var element = group.Elements("setting").FirstOrDefault(e => (string)e.Attribute("name") == value.Name);
                        if (element == null)
                        {
                            group.Add(new XElement("setting", new XAttribute("name", value.Name), serialized ?? string.Empty));
                        }
                        else
                        {
                            element.Value = serialized ?? string.Empty;
                        }

                        value.IsDirty = false;
                    }

                    // Written to a temporary file first, so a failed write leaves the old file whole.
                    var tempPath = _filePath + ".tmp";
                    document.Save(tempPath);
                    // File.Move does not overwrite an existing target, so the old file is deleted
                    // before the temporary file is moved into its place.
                    if (File.Exists(_filePath)) File.Delete(_filePath);
                    File.Move(tempPath, _filePath);
                }
            }

            private static string GroupName(SettingsContext context)
            {
                // Uses the group name that the settings class puts in its context. A missing
                // context or key gives the empty group name.
                return context?["GroupName"] as string ?? string.Empty;
            }

            private static bool IsUserScoped(SettingsProperty property)
            {
                // Only properties carrying UserScopedSettingAttribute count as user-scoped.
                return property.Attributes[typeof(UserScopedSettingAttribute)] != null;
            }

            private Dictionary<string, string> ReadGroup(string groupName)
            {
                lock (_fileLock)
                {
                    var group = Load().Root!.Elements("group").FirstOrDefault(e => (string)e.Attribute("name") == groupName);
                    // Setting elements without a name are skipped. If a name appears twice, the
                    // last element wins.
                    return group == null
                        ? new Dictionary<string, string>()
                        : group.Elements("setting")
                            .Where(e => e.Attribute("name") != null)
                            .GroupBy(e => (string)e.Attribute("name"))
                            .ToDictionary(g => g.Key, g => g.Last().Value);
                }
            }

            /// <summary>
            /// Returns a new empty settings document when the file is missing, has another root
            /// element, or throws while loading. Only the throwing case is logged.
            /// </summary>
            private XDocument Load()
            {
                try
                {
                    if (File.Exists(_filePath))
                    {
                        var document = XDocument.Load(_filePath);
                        if (document.Root?.Name == "settings") return document;
                    }
                }
                catch (Exception exception)
                {
                    LogService.Instance.Error($"[Settings] {_filePath} could not be read; the defaults apply.", exception);
                }

                return new XDocument(new XElement("settings"));
            }
        }
    }
}
