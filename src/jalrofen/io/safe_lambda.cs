using System;

namespace jalrofen.io
{
    /// <summary>Actions whose exceptions do not escape.</summary>
    static class safe_lambda
    {
        /// <summary>Runs the action; an exception is written to the console under the given description.</summary>
        public static void eat_exception(string description, Action action)
        {
            try { action(); }
            catch (Exception e) { Console.WriteLine(description + ": " + e.Message); }
        }

        /// <summary>The action made safe: it runs and drops any exception.</summary>
        public static Action ignore_exception(Action action) => () => { try { action(); } catch (Exception) { } };
    }
}
