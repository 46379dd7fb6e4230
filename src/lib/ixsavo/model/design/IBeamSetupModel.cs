using ixtaro.numerics;

namespace ixsavo.model.design {
    ///<summary>the beam a design sets up: its length and cross-section</summary>
    internal interface IBeamSetupModel {
        /// <summary>
        /// Either may be null, and code reading these must allow for that.
        /// </summary>
        value_with_units? beamLength { get; set; }
        geometry_model? crossSection { get; set; }
    }
}
