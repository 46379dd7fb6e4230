using ixtaro.numerics;
using ixsavo.model.calculation;

namespace ixsavo.model.solver {
    internal class ConstraintPrimitive {
        string _id;
        public string type;
        double _position;
        double? _settlementY;
        double _springConstant;

        public string id { set { this._id = value; } }
        public double position { set { this._position = value; } }
        public double? settlementY { set { this._settlementY = value; } }
        public double springConstant { set { this._springConstant = value; } }
    }
}
