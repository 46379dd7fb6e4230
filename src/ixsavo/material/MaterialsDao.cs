/*
 * Declares a static material loader class whose only members are two constant relative paths, one
 * for a materials database directory and one for a material record directory.
 */
using System.Runtime.CompilerServices;

using jalrofen.app;

using ixtaro.numerics;

using ixsavo.model.material;

using YamlDotNet.Serialization;

using static jalrofen.platform.IoMediator;
using static ixtaro.platform.ArrayUtil;
using static ixsavo.data.DatabaseFiles;

namespace ixsavo.material
{
    static class MaterialFileDbLoader
    {
        private const string dbDir = "db/materials";
        private const string recordDir = "db/material";
    }
}
