using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using jalrofen.app;

namespace ixsavo.view.crosssections.library {
  static class LibraryExtensions {
    /// <summary>Runs the action with the value when there is one.</summary>
    public static void Apply<T>(this T value, Action<T> action) where T : class {
      if (value != null) action(value);
    }

    public static double Round(this double value, int precision) => Math.Round(value, precision);

    public static string joined_by(this IEnumerable<string> items, string separator) => string.Join(separator, items);

    static string storePath(string key) => Path.Combine(Platform.Current.configuration.appDataPath, key + ".json");

    /// <summary>Keeps the JSON on the device under the key.</summary>
    public static void Store(this string json, string key) => File.WriteAllText(storePath(key), json);

    /// <summary>The library page's state kept under the key, or null.</summary>
    public static library_page_state restore(this string key) =>
        File.Exists(storePath(key)) ? JsonConvert.DeserializeObject<library_page_state>(File.ReadAllText(storePath(key))) : null;
  }
}
