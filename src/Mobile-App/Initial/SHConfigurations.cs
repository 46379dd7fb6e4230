/*
 * Groups three configuration objects in one holder and offers four static instances of that
 * holder. Each instance property is write-only and stores the given object reference in a private
 * field, while the static properties are get-only and so can be assigned only during type
 * initialization.
 */
using beamer.model.app;
using jalrofen.app;
using System.Runtime.CompilerServices;

namespace ixsavo.view.app
{
    class SHConfigurations
    {
        Configuration _legacyConfiguration;
        public Configuration legacyConfiguration
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _legacyConfiguration = value;
        }

        UnitSettingsConfiguration _unitSettingsConfiguration;
        public UnitSettingsConfiguration unitSettingsConfiguration
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _unitSettingsConfiguration = value;
        }

        CrossSectionLibraryConfiguration _crossSectionLibraryConfiguration;
        public CrossSectionLibraryConfiguration crossSectionLibraryConfiguration
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _crossSectionLibraryConfiguration = value;
        }


        /// <summary>
        /// Being static and get-only, these four references are the same for every caller once the
        /// type is initialized.
        /// </summary>
        public static SHConfigurations
            shp { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public static SHConfigurations
            shf { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public static SHConfigurations
            shl { [MethodImpl(MethodImplOptions.NoInlining)] get; }
        public static SHConfigurations
            shw { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
