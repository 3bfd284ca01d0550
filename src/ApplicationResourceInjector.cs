using System;
using System.Collections.Generic;
using System.Windows;

namespace ManagedUI.Shared
{
    /// <summary>
    /// Static class that encapsulates the logic around dynamic injection of WPF
    /// ResourceDictionary objects into the application level 
    /// </summary>
    public static class ApplicationResourceInjector
    {
        #region Fields

        /// <summary>
        /// Tracks all URI paths of ResourceDictionary objects that have been injected
        /// into the application by this object
        /// </summary>
        private static HashSet<System.Uri> injectedResources = new HashSet<System.Uri>();

        #endregion

        #region Methods

        /// <summary>
        /// Injects the contents of a ResourceDictionary at the specified URI location into the 
        /// application for global access. If the ResourceDictionary has already been injected 
        /// no action is taken.
        /// </summary>
        /// <param name="dictionaryPath">The path of a ResourceDictionary that we will inject into
        /// the application if not already injected previously</param>
        public static void InjectResourceDictionary(System.Uri dictionaryPath)
        {
            // The check uses URI equality only; the dictionary's content is never compared, so two
            // different URIs that point at the same file are both merged.
            if (injectedResources.Contains(dictionaryPath))
            {
                return;
            }

            Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary() { Source = dictionaryPath });
            // The path is recorded only after the Add returns. A dictionary whose Source fails to
            // load throws before this line, so it is not marked and a later call tries again.
            injectedResources.Add(dictionaryPath);
        }

        #endregion
    }
}
