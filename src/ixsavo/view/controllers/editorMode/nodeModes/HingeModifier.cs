using System;

namespace ixsavo.view.controllers.editorMode.nodeModes
{
    /// <summary>What an edit mode does to a node's hinge or constraint: for the degree of freedom it is asked for, a
    /// function from each degree of freedom (1, 2, 3: x or the hinge, y, rotation) to its new state (1 on, 0 off,
    /// anything else: left as it is).</summary>
    delegate Func<int, int> HingeModifier(int dof = 1);
}
