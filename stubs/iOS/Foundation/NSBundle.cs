// Part of the iOS stand-in: the app bundle is the folder the app runs from.
using System;
using System.IO;

namespace Foundation
{
    public class NSBundle : NSObject
    {
        public static NSBundle MainBundle { get; } = new NSBundle();

        /// <summary>The path of the bundle's resource <paramref name="name"/>.<paramref name="ofType"/>, or null when the bundle has none.</summary>
        public string PathForResource(string name, string ofType)
        {
            var path = Path.Combine(AppContext.BaseDirectory, string.IsNullOrEmpty(ofType) ? name : name + "." + ofType);
            return File.Exists(path) ? path : null;
        }
    }
}
