using System;

namespace jalrofen.transport
{
    static class jalrofen_coder
    {
        /// <summary>The text escaped for a url's path or query.</summary>
        public static string encode(string text) => Uri.EscapeDataString(text ?? "");
    }
}
