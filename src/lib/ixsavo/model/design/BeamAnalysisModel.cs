namespace ixsavo.model.design {
    ///<summary>a beam design, as its analysis file holds it</summary>
    internal abstract record BeamAnalysisModel {
    }
}
