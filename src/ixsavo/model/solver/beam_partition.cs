using ixsavo.model.design;

namespace ixsavo.model.solver {
    internal partial record beam_partition {
        double _left, _right;

        public double left { set { this._left = value; } }
        public double right { set { this._right = value; } }
        public bool isLast;
        public double E;
        public double I;
        public double A;
        public double? settlementY;
        /// <summary>
        /// Computed from the write-only ends, so both must be set first. For example, left 2 and
        /// right 5 give 3; unset ends default to 0.
        /// </summary>
        public double L { get { return _right - _left; } }
        /// <summary>
        /// A null settlement alone marks a cantilever; a settlement of 0 still counts as supported.
        /// </summary>
        public bool isCantilever { get { return settlementY == null; } }

        public ConstraintPrimitive leftConstraint, rightConstraint;
    }
}
