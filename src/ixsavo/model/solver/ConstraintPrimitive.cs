/*
 * Mutable description of one support: an id, a type string, its position along the beam, an
 * optional vertical settlement and a spring constant. All values except `type` sit in private
 * fields behind plain get/set properties.
 */
using ixtaro.numerics;
using ixsavo.model.calculation;

namespace ixsavo.model.solver {
    internal class ConstraintPrimitive {
        string _id;
        public string type;
        double _position;
        double? _settlementY;
        double _springConstant;

        public string id { get { return this._id; } set { this._id = value; } }
        public double position { get { return this._position; } set { this._position = value; } }
        public double? settlementY { get { return this._settlementY; } set { this._settlementY = value; } }
        public double springConstant { get { return this._springConstant; } set { this._springConstant = value; } }
    }
}
