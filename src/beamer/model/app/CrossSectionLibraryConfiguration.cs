/*
 * Holds the cross-section library settings: available databases and section categories, library
 * and interactive property keys, and whether rotation is allowed. Every property has only a setter
 * that stores into a private field, so the values can be read only inside the class. The static
 * current instance is likewise set-only.
 */
using beamer.model.db;
using beamer.model.material;

namespace beamer.model.app
{
    class CrossSectionLibraryConfiguration
    {
        /// <summary>
        /// One instance shared through the static current property. It stays null until something
        /// assigns current.
        /// </summary>
        private static CrossSectionLibraryConfiguration _current;
        private string[] _availableDatabases;
        private shape_property_key[] _libraryProperties;
        private string[] _availableSectionDBCategories;
        private bool _allowCrossSectionRotation;
        private shape_property_key[] _additionalInteractiveProperties;

        public static CrossSectionLibraryConfiguration current
        {
            set => _current = value;
        }

        internal string[] AvailableSectionDBCategories
        {
            set => _availableSectionDBCategories = value;
        }

        internal shape_property_key[] AdditionalInteractiveProperties
        {
            set => _additionalInteractiveProperties = value;
        }

        internal string[] availableDatabases
        {
            set => _availableDatabases = value;
        }

        internal bool AllowCrossSectionRotation
        {
            set => _allowCrossSectionRotation = value;
        }

        internal shape_property_key[] libraryProperties
        {
            set => _libraryProperties = value;
        }

        public CrossSectionLibraryConfiguration()
        {
        }
    }
}
