/*
 * Mutable value type that records a span's left and right ends, its length and whether it is a
 * cantilever. Outside code can set these values but cannot read them back.
 */
using ixsavo.model.calculation;

using ixtaro.numerics;

namespace ixsavo.model.calculation {
    internal struct span_description {
        NumericValue _left, _right, _spanLength;
        bool _isCantilever;

        public NumericValue left { set { this._left = value; } }
        public NumericValue right { set { this._right = value; } }
        public NumericValue spanLength { set { this._spanLength = value; } }
        public bool isCantilever { set { this._isCantilever = value; } }
    }
}
