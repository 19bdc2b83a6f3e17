/*
 * Switches the application's look by replacing the one merged resource dictionary this service
 * added last with a newly loaded one. Merged dictionaries added by anyone else stay in place.
 */
using System;
using System.Windows;

namespace personalplaner.services
{
    /// <summary>
    /// Replaces the application's style resources with the dictionary styles/{style}.xaml.
    /// </summary>
    public class ApplicationStyleService : IApplicationStyleService
    {
        /// <summary>
        /// The dictionary this instance added last; it is null until the first SelectStyle call, so
        /// that first call only adds.
        /// </summary>
        private ResourceDictionary _current;

        public void SelectStyle(string style)
        {
            // A ResourceDictionary loads its content when Source is set, so a style name without
            // such a file fails here, before the previous style is removed.
            var dictionary = new ResourceDictionary { Source = new Uri(string.Format("/Personalplaner;component/src/personalplaner/styles/{0}.xaml", style), UriKind.Relative) };
            var resources = Application.Current.Resources.MergedDictionaries;
            if (_current != null)
                resources.Remove(_current);
            resources.Add(dictionary);
            _current = dictionary;
        }
    }
}
