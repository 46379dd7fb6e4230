namespace ixsavo.model.design {
    ///<summary>a beam design, as its analysis file holds it</summary>
    internal abstract record BeamAnalysisModel {
        /// <summary>The collection the design is stored in.</summary>
        public string collection { get; set; }
        /// <summary>A design from before safety-factor palettes; its loads may be edited.</summary>
        public bool legacy { get; set; }
        public System.Collections.Generic.HashSet<ixsavo.model.design.loads.LoadModel>? loads {
            get => (this as BeamAnalysisFile)?.pointLoads;
            set { if (this is BeamAnalysisFile f) f.pointLoads = value; }
        }
        public ixtaro.numerics.value_with_units? geometric_length => (this as IBeamSetupModel)?.beamLength;

        // What a frame member's embedded beam editor (BeamControllerRouter) reads and sets; not kept in the file.
        /// <summary>The design's name: its title.</summary>
        [Newtonsoft.Json.JsonIgnore] public string name { get => (this as BeamAnalysisFile)?.title; set { if (this is BeamAnalysisFile f) f.title = value; } }
        [Newtonsoft.Json.JsonIgnore] public jalrofen.view.optional<string> beam_name => new jalrofen.view.optional<string> { hasValue = name != null, value = name };
        [Newtonsoft.Json.JsonIgnore] public material_model? material => (this as BeamAnalysisFile)?.material;
        [Newtonsoft.Json.JsonIgnore] public i_profile_dimension_edit section_model { get; } = new i_profile_dimension_edit();
    }
}
