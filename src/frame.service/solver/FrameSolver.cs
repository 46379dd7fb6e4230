/*
 * Holds a beam's local node displacements and its stiffness matrix, a jagged array with one inner
 * array per row, in one record. Both are set only at construction, through init accessors into
 * private readonly fields. Neither has a getter, so code outside the record cannot read them back.
 */
using jalrofen.dags;
using jalrofen.vectors;
using jalrofen.numerics;
using ixtaro.numerics;
using jalrofen.procx.renderers;
using aldador.frame.service.api.frameserializer;
using frame.model.file;
using frame.model.results;
using frame.service.impl;
using frame.view.editor.view;
using static jalrofen.util.BasicMath;
using jalrofen.app.exceptions;
using jalrofen.util;
using frame.model.solver;
using frame.service.api;
using static frame.service.api.ServiceLayer;
using ixsavo.model.design.combination;
using ixsavo.model.design.loads;
using ixsavo.model.design;
using jalrofen.procx.purgers;

using frame.model.common;

namespace frame.model.solver {
  internal record beam_deflection {
    private readonly NumericValue[] _localNodeDisplacements;
    /// <summary>
    /// Record equality compares these fields, and arrays compare by reference, so two instances
    /// built from separate arrays with equal contents are not equal.
    /// </summary>
    private readonly NumericValue[][] _stiffnessMatrix;

    public NumericValue[] localNodeDisplacements { init => _localNodeDisplacements = value; }
    public NumericValue[][] stiffnessMatrix { init => _stiffnessMatrix = value; }
  }
}
