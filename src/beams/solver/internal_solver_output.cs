using ixsavo.model.design.loads;
using ixsavo.model.design.support;
using ixsavo.model.equations;
using jalrofen.numerics;


namespace ixsavo.model.solver
{
    /// <summary>
    /// Some of the output is the same as the validated user input e.g. constraints. It may not be ordered as entered by the user, and sanity checks may have modified it.
    /// </summary>
    internal struct internal_solver_output
    {

        public equation_source[] subProblems { get => _subProblems; set => _subProblems = value; }
        equation_source[] _subProblems;

        /// <summary>
        /// returns in the same sorted order as the inputs
        /// </summary>
        public (string id, int n, double l, column_beam_node_results result)[] supportReactionsV2 { get => _supportReactionsV2; set => _supportReactionsV2 = value; }
        (string id, int n, double l, column_beam_node_results result)[] _supportReactionsV2;

        /// <summary>
        /// Readable, unlike fatalError, which only has a setter over a private field.
        /// </summary>
        public bool solverFailure { get => _solverFailure; set => _solverFailure = value; }
        bool _solverFailure;

        public bool fatalError { set => _fatalError = value; }
        bool _fatalError;

        // external visibility is null until we set it
        public bool? displayAddOneSupport { set => _displayAddOneSupport = value; }
        public bool? _displayAddOneSupport;

        // external visibility is null until we set it
        public bool? displayAddMoreSupports { set => _displayAddMoreSupports = value; }
        public bool? _displayAddMoreSupports;

        /// <summary>
        /// Stays null until set, so null differs from an explicit false, which records no failure.
        /// </summary>
        public bool? forceSanityCheckFailure { set => _forceSanityCheckFailure = value; }
        public bool? _forceSanityCheckFailure;

        public bool? momentSanityCheckFailure { set => _momentSanityCheckFailure = value; }
        public bool? _momentSanityCheckFailure;

    }

    /// <summary>
    /// Every member is write-only and read through the public underscore fields. equations and
    /// flattenedEquations are assigned separately; no link between them is enforced here.
    /// </summary>
    internal struct beam_analysis_output
    {

        public (equation_source subProblem, EquationPartition[] equations)[] equations { set => _equations = value; }
        public (equation_source subProblem, EquationPartition[] equations)[] _equations;

        public EquationPartition[] flattenedEquations { set => _flattenedEquations = value; }
        public EquationPartition[] _flattenedEquations;

        public bool displayResults { set => _displayResults = value; }
        public bool _displayResults;
    }
}
