/*
 * Builds the in-memory material table. init replaces data with the regional steel lists and other
 * materials, plus one legacy record, and writes the whole table as indented JSON to the debug
 * output. add prepends entries, so init must run first. Lookups with First then prefer added
 * entries and earlier lists. A36 searches data, while the other two lookups read
 * OtherMaterials.list directly.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using beamer.material.data;
using beamer.model.material;
using Newtonsoft.Json;

namespace beamer.material
{
    static class MaterialInfoDatabase
    {
        internal static material_db_record[] data;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void init(bool isPlus)
        {
            // Each First call throws InvalidOperationException if its name is missing from
            // OtherMaterials.list, so every one of the eight names must be present for init to
            // succeed.
            var legacyList = new[]
            {
                OtherMaterials.list.Where(el => el.name == "悪フルスパ9B合金").First(),
                OtherMaterials.list.Where(el => el.name == "SYP-1950f").First(),
                OtherMaterials.list.Where(el => el.name == "SYP-1650f").First(),
                OtherMaterials.list.Where(el => el.name == "SYP-1650e").First(),
                OtherMaterials.list.Where(el => el.name == "SYP-1450e").First(),
                OtherMaterials.list.Where(el => el.name == "SYP-1350f").First(),
                OtherMaterials.list.Where(el => el.name == "SYP-1150f").First(),
                OtherMaterials.list.Where(el => el.name == "SYP-1050f").First(),
            };

            // Only the last legacy record is appended. Because OtherMaterials.list is also
            // included, that record appears in data twice.
            var list = new[]
            {
                USSteels.advancedList,
                USSteels.baseList,
                JPSteels.list,
                EUSteels.list,
                CNSteels.list,
                AUSteels.list,
                OtherMaterials.list,
                INSteels.list
            }.SelectMany(x => x).Concat(new[]
            {
                legacyList.Last()
            }).ToArray();

            data = list;

            // Serialize to JSON
            string jsonTransit = JsonConvert.SerializeObject(data, Formatting.Indented);

            System.Diagnostics.Debug.WriteLine($"{jsonTransit}");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void add(material_db_record[] entries)
        {
            // With data still null, Concat throws, so init must have run. Prepending gives the new
            // entries priority in First lookups such as A36.
            data = entries.Concat(data).ToArray();
        }

        static bool includeLegacy = false;
        
        /// <summary>
        /// The first US record with AISC data whose minimum yield prints as "250MPa" or "36ksi", is
        /// hot rolled and has no "HSS" in its name. It throws if none matches.
        /// </summary>
        public static material_db_record A36
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => data.First(el => el.country == "United States" &&
                                    el.data.AISC is not null &&
                                    (el.data.AISC?.minYieldStrength.toString() == "250MPa" ||
                                     el.data.AISC?.minYieldStrength.toString() == "36ksi") &&
                                    el.manufacturingProcess == "Hot Rolled" &&
                                    !(el.name.Contains("HSS")));
        }
        
        /// <summary>
        /// Reads OtherMaterials.list rather than data, so it works before init and ignores added
        /// entries.
        /// </summary>
        public static material_db_record WroughtAluminumAlloy6061
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get =>  OtherMaterials.list.First(el => el.name == "WroughtAluminumAlloy6061");
        }
      
        
        public static material_db_record LegacyWhiteSpruce
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => OtherMaterials.list.First(el => el.name == "悪フルスパ9B合金");
        }
    }
}
