/*
 * Manages the current WPF application's merged resource dictionaries, identified by the UniqueName
 * of AdvancedResourceDictionary entries. AddRemoveDictionary loads a dictionary from a XAML file
 * when one with the given name is not merged yet. It then removes dictionaries by other names,
 * which lets one set of resources replace another.
 */
using System.Linq;
using System.Windows;
using System.Windows.Markup;
using System.Xml;

namespace Zennenex.Utility
{
    public static class XamlUtility
    {
        #region Properties / Constants

        #endregion

        #region Setters / Getters

        #endregion

        #region Private Client Methods

        #endregion

        #region Public Client Methods

        public static AdvancedResourceDictionary GetDictionary(string uniqueName)
        {
            // Considers only AdvancedResourceDictionary entries and returns the first one whose
            // name matches, or null when none does.
            return Application.Current.Resources.MergedDictionaries
               .OfType<AdvancedResourceDictionary>()
               .FirstOrDefault(x => x.UniqueName == uniqueName);
        }

        internal static void RemoveDictionary(string uniqueName)
        {
            var existingDictionary = GetDictionary(uniqueName);
            if (existingDictionary != null)
            {
                // Removes only the first match, so duplicates with the same name remain.
                Application.Current.Resources.MergedDictionaries.Remove(existingDictionary);
            }
        }

        internal static void AddDictionary(string url)
        {

            // DTDs are prohibited while the XAML is read. The cast throws if the file's root
            // element is not an AdvancedResourceDictionary.
            var dictionaryToAdd = (AdvancedResourceDictionary)XamlReader.Load(new XmlTextReader(url) { DtdProcessing = DtdProcessing.Prohibit });

            Application.Current.Resources.MergedDictionaries.Add(dictionaryToAdd);
        }

        public static void AddRemoveDictionary(string url, string uniqueName, params string[] similarNames)
        {
            var existing = Application.Current.Resources.MergedDictionaries
                .OfType<AdvancedResourceDictionary>()
                .Any(x => x.UniqueName == uniqueName);

            // The check compares uniqueName with the names already merged, not with the name
            // inside the file at url, so the two must agree for a later call to skip loading.
            if (existing == false)
            {
                AddDictionary(url);
            }

            // Removal runs after the add, so for AddRemoveDictionary(url, "A", "B") dictionary A
            // is merged before B is removed. If similarNames contains uniqueName, the dictionary
            // just added is removed again.
            foreach (var similarName in similarNames)
            {
                RemoveDictionary(similarName);
            }
        }
        #endregion
    }
}
