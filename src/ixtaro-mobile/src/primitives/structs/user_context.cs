using System;
using System.Collections.Generic;
using jalrofen.core.config;
using jalrofen.localization;

namespace jalrofen.app
{
    /// <summary>
    /// The "app" theme entry takes theme.current when the instance is built, so a later change to
    /// theme.current does not reach an existing context.
    /// </summary>
    class user_context
    {
        string _installIdBase64;
        string _installId;
        string _sessionId;
        string _userIp;

        L? _language;
        // Kept values by key and type: a key such as "app" holds one value of each kind (theme, config_data...).
        readonly Dictionary<(string, Type), object> _values = new Dictionary<(string, Type), object> { [("app", typeof(theme))] = theme.current };

        public string installIdBase64 { set { _installIdBase64 = value; } }
        public string installId { set { _installId = value; } }
        public string sessionId { set { _sessionId = value; } }
        public string userIp { set { _userIp = value; } }

        public L? language { set { _language = value; }}

        /// <summary>The stored designs of each type, by the type's key.</summary>
        public static readonly Dictionary<string, global::ixsavo.common.dao.design_dao> daos = new Dictionary<string, global::ixsavo.common.dao.design_dao> {
            // Static, so every user_context shares these. Each entry's key is also the one passed
            // to design_dao.of, and the two must stay matched.
            [global::ixsavo.view.app.SHEndpoints.beam_analysis] = global::ixsavo.common.dao.design_dao.of<global::ixsavo.model.design.BeamAnalysisFile>(global::ixsavo.view.app.SHEndpoints.beam_analysis),
            [global::ixsavo.view.app.SHEndpoints.frame_design] = global::ixsavo.common.dao.design_dao.of<global::frame.model.file.FrameDesignFile>(global::ixsavo.view.app.SHEndpoints.frame_design),
        };

        /// <summary>The user's theme (kept under "app"): the one set for this user, else the app's current theme.</summary>
        public theme theme { get => fetch<theme>("app"); set => _values[("app", typeof(theme))] = value; }

        /// <summary>The value kept for the user under the key, or the type's default when none is kept.</summary>
        public T fetch<T>(string key) => _values.TryGetValue((key, typeof(T)), out var v) ? (T)v : default;

        /// <summary>The value kept under the key; when none is, a new one from create, kept if keep is set.</summary>
        public T getOrSet<T>(string key, Func<T> create, bool keep)
        {
            // Entries are found by key and type together, so one key can hold values of several
            // types.
            if (_values.TryGetValue((key, typeof(T)), out var v)) return (T)v;
            // With keep false, create runs on every call that misses, so each such call gets a new
            // value.
            var created = create();
            if (keep) _values[(key, typeof(T))] = created;
            return created;
        }
    }
}
