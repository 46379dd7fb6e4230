/*
 * Carries a single reason string for an error; it can be set but not read.
 */
using concord.legacy;
using duncan.legacy;
using duncan;
using duncan.Xtfm;
using ixtaro.jalrofen.core;
using ixtaro.jalrofen.vsm;

namespace jalrofen.adto
{
    public struct r
    {
        string _reason;

        public string reason     { set =>     _reason = value; }
    }
}
