using System.Collections.Generic;
using ixtaro.numerics;
using Foundation;
using ObjCRuntime;
using UIKit;
using ixsavo.view.beam.controller;
using beamer.model.shape;
using ixsavo.model.design;
using Newtonsoft.Json;
using jalrofen.app;
using frame.model.file;
using static frame.view.client.FrameDesignFileUpdateClient;
using static frame.model.file.FrameDesignFile;
using static frame.model.file.vector_with_units;
using static ixsavo.model.design.BeamAnalysisFile;
using static ixsavo.model.design.BeamSupportedPropertyHelper;
using static ixsavo.model.design.BeamResultFile;
using static frame.model.api.multi_variable_solver;
using static frame.model.api.frame_direction;
using static ixsavo.model.design.BeamDesignFileBoundaryConditions;
using static ixsavo.model.design.PersistedCrossSectionModel;
using static beamer.model.material.material_db;
using frame.model.api;
using static ixsavo.model.design.CrossSectionEditHelper;
using frame.view.client;

namespace frame.view.editor.view;

/// <summary>
/// The editor's state: the model, each beam's controller and the solver's results and message.
/// </summary>
record dom
{
    public FrameViewModel? model { get; init; }
    public (string, BeamInteractionController)[]? beamControllers { get; init; }
    public editor_frame_results? results { get; init; }
    public frame_solver_output_flags message { get; init; }
    /// <summary>The beams' controllers on the editor, by beam id.</summary>
    public Dictionary<string, BeamInteractionController> beamViews { get; } = new();
    /// <summary>
    /// The same dictionary as beamViews, not a copy.
    /// </summary>
    public Dictionary<string, BeamInteractionController> selectableControllerLookup => beamViews;
    /// <summary>
    /// Created once per dom; a `with` copy shares this instance and beamViews with its source.
    /// </summary>
    public FramePlotViewController plotViewController { get; } = new();
}
/// <summary>The members' diagrams on the editor: the beam whose diagram is turned to lie along it, as the turn goes.</summary>
class FramePlotViewController
{
    /// <summary>
    /// A field, not a property, so callers can set its parts in place.
    /// </summary>
    public (double fromAngle, double toAngle, string beamId, double progress) rotationState;
}
record DraggingState
{
    public string? draggingNode { get; init; }
    public string? draggingHinge { get; init; }
    public string? draggingParentConnection { get; init; }
    public string? hover { get; init; }
    /// <summary>
    /// needsSplit and moved can be set but not read from outside; a `with` copy keeps their values.
    /// </summary>
    public bool needsSplit { private get; set; } = false;
    public bool moved { private get; set; } = false;
    public bool isDragging { get; init; }
    public bool active { get; init; }
    public string? preSelectedHing { get; init; }
    public frame_connection? maybeDraggingConnection { get; init; }
    public frame.view.editor.view.edit_mode mode { get; init; }
}
record DrawingState
{
    public (string a, vector_with_units loc)? drawingStart { get; init; }
    public (string a, vector_with_units loc)? drawingEnd { get; init; }
    public bool isDrawing { get; init; }
}
record SelectionState
{
    public string? preSelected { get; init; }
    public string? selectedNode { get; init; }
    public string? selectedConnection { get; init; }
    public string? selectedHingeNode { get; init; }
    public string? preSelectedHingeNode { get; init; }
    public string? preSelectedHingeConnection { get; init; }
    public bool isLoadSelected { get; init; } = false;
    public bool isAnythingSelected { get; init; }
    public BeamAnalysisModel? selectedBeam { get; init; }
    public string? selectedHinge { get; init; }
    /// <summary>The beam ends (connection, node) the hinge and fixed buttons act on.</summary>
    public List<(string connectionId, string nodeId)> selectedInputs { get; init; } = [];
    /// <summary>The beams that the selection touches: the selected beam, or those meeting at the selected node.</summary>
    public HashSet<string> connectedBeamIds { get; init; } = [];
    /// <summary>The selection's beams, kept on the state itself here: the selected beam.</summary>
    public SelectionState selection => this;
    /// <summary>
    /// At most one id: the selected connection's, or none.
    /// </summary>
    public HashSet<string> selectedBeamIds => selectedConnection is { } id ? [id] : [];

    /// <summary>What a selection may hold.</summary>
    public enum optional { node, connection, hinge }
}
