/*
 * Makes fresh random identifiers.
 */
using System;

namespace jalrofen.view
{
    static class Utils
    {
        /// <summary>
        /// A new GUID as 32 hex digits, without hyphens.
        /// </summary>
        public static string newId() => Guid.NewGuid().ToString("N");
    }
}
