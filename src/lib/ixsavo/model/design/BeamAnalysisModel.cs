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
    }
}
