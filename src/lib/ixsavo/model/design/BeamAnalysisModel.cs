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
        /// <summary>The design's material (a design without one: a new one, which is not kept).</summary>
        [Newtonsoft.Json.JsonIgnore] public material_model material => (this as BeamAnalysisFile)?.material ?? new material_model();
        [Newtonsoft.Json.JsonIgnore] public i_profile_dimension_edit section_model { get; } = new i_profile_dimension_edit();

        // What the material and geometry cards read.
        /// <summary>The section's designation (the library shape it names), else it is a custom section.</summary>
        [Newtonsoft.Json.JsonIgnore] public string section_preset => (this as BeamAnalysisFile)?.crossSection?.reference is { } r && (r.designationId ?? r.designationUS) is { } name ? name : "Custom section";
        /// <summary>The material's designation (the library material it was picked as), else it is a custom material.</summary>
        [Newtonsoft.Json.JsonIgnore] public string material_preset => material.reference?.id ?? "Custom material";
        [Newtonsoft.Json.JsonIgnore] public geometry_model geometry_model => (this as BeamAnalysisFile)?.crossSection ?? new geometry_model();
        [Newtonsoft.Json.JsonIgnore] public material_model material_model => material;
        [Newtonsoft.Json.JsonIgnore] public design_presets design_preset => new design_presets(this);

        // What a custom section made in the section editor sets on the design (setCustomShape); not kept in the file.
        /// <summary>The section the design's custom section was made from, its kind, and how many times it was made.</summary>
        [Newtonsoft.Json.JsonIgnore] public beamer.model.crosssection.CrossSectionModel cross_section_code_defined { get; set; }
        [Newtonsoft.Json.JsonIgnore] public string cross_section_shape { get; set; }
        [Newtonsoft.Json.JsonIgnore] public int cs_version { get; set; }
        /// <summary>The section file uploaded for the design, none once a custom section is made.</summary>
        [Newtonsoft.Json.JsonIgnore] public PersistedCrossSectionModel cross_section_uploaded { get; set; }
        /// <summary>The beam's section turn (degrees clockwise), as its section's reference keeps it.</summary>
        [Newtonsoft.Json.JsonIgnore] public beam_section beam => new beam_section(this as BeamAnalysisFile);

        public class beam_section(BeamAnalysisFile file)
        {
            public int crosssection_rotation
            {
                get => (int)(file?.crossSection?.reference?.rotation ?? 0);
                set { if (file?.crossSection is { } section) file.crossSection = section with { reference = (section.reference ?? default) with { rotation = value } }; }
            }
        }

        /// <summary>How the cards show the design: a material without a negative bending strength has it grayed out.</summary>
        public class design_presets(BeamAnalysisModel design)
        {
            public design_presets instance => this;
            public design_presets nondimensional => this;
            public bool grayOutNegativeBendingStrength => design.material.negativeBendingStrength == null;
        }
    }
}
