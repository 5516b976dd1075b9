/*
 * Keeps one loaded copy of each WPF resource dictionary for the whole process. The first instance
 * given a source with a given file name loads it and registers itself in a static table. Later
 * instances with the same file name merge that registered copy instead of loading the file again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Zennenex.Utility
{
    public class AdvancedResourceDictionary : ResourceDictionary
    {
        private Uri _source;
        public string UniqueName { get; private set; }
        public new Uri Source
        {
            get { return _source; }
            set
            {
                _source = value;
                // The key is only the text after the last '/', so "Themes/Dark.xaml" and
                // "Other/Dark.xaml" share one entry and the second never loads its own file.
                UniqueName = _source.OriginalString.Split('/').Last();
                if (!_sharedDictionaries.ContainsKey(UniqueName))
                {
                    base.Source = value;
                    _sharedDictionaries.Add(UniqueName, this);
                }
                else
                {
                    this.MergedDictionaries.Add(_sharedDictionaries[UniqueName]);
                }
            }
        }

        public static Dictionary<string, ResourceDictionary> _sharedDictionaries = new Dictionary<string, ResourceDictionary>();
    }
}
