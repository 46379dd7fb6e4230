/*
 * Defines the string key for each section kind. Models return these keys as their renderHint, so
 * AngleCrossSection reports "angle" and IBeamCrossSection reports "i_beam".
 */
using System;

namespace beamer.model.db
{
    static class SectionTypes
    {
        public const String i_beam = "i_beam";
        public const String c_channel = "c_channel";
        public const String lipped_c_channel = "lipped_c_channel";
        public const String angle = "angle";
        public const String lipped_angle = "lipped_angle";
        public const String t_beam = "t_beam";
        public const String round_solid = "round_solid";
        public const String round_pipe = "round_pipe";
        public const String rectangular_pipe = "rectangular_pipe";
        public const String rectangular_solid = "rectangular_solid";
        public const String lipped_z = "lipped_z";

        /// <summary>
        /// Builds a new array on every read, in declaration order, so a caller can change it
        /// without touching the constants. A new kind must be added to this list too, or anything
        /// that lists kinds from values will miss it.
        /// </summary>
        public static string[] values {
            get {
                return new string[] {
                    i_beam,
                    c_channel,
                    lipped_c_channel,
                    angle,
                    lipped_angle,
                    t_beam,
                    round_solid,
                    round_pipe,
                    rectangular_pipe,
                    rectangular_solid,
                    lipped_z
                };
            }
        }
    }
}
