using System;
using System.Collections.Generic;
using System.Linq;
using ixsavo.model.design;

namespace frame.model.file;

/// <summary>
/// The frame under edit, with its beams and the editor's selection and edits.
/// </summary>
record FrameViewModel
{
    public required FrameDesignFile frame { get; init; }
    /// <summary>The design of each connection's beam, in the order of frame.connections.</summary>
    public required (BeamAnalysisModel, PersistedCrossSectionModel)[] beams { get; init; }

    public DateTime last_updated { get; init; }
    public frame_connection[] connections => frame.connections;
    /// <summary>
    /// Both dictionaries are rebuilt on every read; a null or duplicate id throws.
    /// </summary>
    public Dictionary<string, frame_connection> connectionDict => frame.connections.ToDictionary(c => c.id!);
    public Dictionary<string, frame_node> nodeDict => frame.nodes.ToDictionary(n => n.id!);
    /// <summary>The id the next new node takes: one past the highest numbered node, 0 in an empty frame.</summary>
    public int next_node_id => frame.nodes.Select(n => int.TryParse(n.id, out var id) ? id + 1 : 0).DefaultIfEmpty(0).Max();

    /// <summary>
    /// Pairs connections and beams by position; Zip stops at the shorter array, so a connection
    /// past the end of beams gets no entry.
    /// </summary>
    public (string key, BeamAnalysisModel analysis)[] beamEntries => frame.connections.Zip(beams, (c, b) => (c.id!, b.Item1)).ToArray();
    /// <summary>
    /// No match gives the default tuple, whose analysis is null.
    /// </summary>
    public BeamAnalysisModel? getBeam(string connectionId) => beamEntries.FirstOrDefault(e => e.key == connectionId).analysis;
    /// <summary>The frame's beam now standing for the member the beam was (a beam is kept under its member's id).</summary>
    public BeamAnalysisModel? getBeam(BeamAnalysisModel beam) => getBeam((beam as BeamAnalysisFile)?.id);
    /// <summary>The member (connection) with the id and its beam.</summary>
    public (frame_connection? member, BeamAnalysisModel? beam) memberWith(string id) => (connectionDict.GetValueOrDefault(id), getBeam(id));
    /// <summary>Sets a member's beam in the frame's beams.</summary>
    public delegate void cycleSetter(BeamAnalysisModel beam);
    /// <summary>The setter of the member's beam, with the member's index among the beams (none for a member the frame lacks).</summary>
    public (cycleSetter? setter, int index) settersForCycleWith(string id)
    {
        // -1 when no connection has the id.
        var index = Array.FindIndex(frame.connections, c => c.id == id);
        // The index is fixed now, so the setter assumes beams still lines up with connections when
        // it runs. beams is init-only, but its elements can still be replaced; the beam's cross
        // section is kept.
        return index < 0 ? (null, index) : (beam => beams[index] = (beam, beams[index].Item2), index);
    }

    public List<string> selectedConnections { get; init; } = [];
    public BeamAnalysisModel[] selectedBeams { get; set; } = [];
    /// <summary>
    /// null when none or several beams are selected.
    /// </summary>
    public BeamAnalysisModel? singleSelectedBeam => selectedBeams.Length == 1 ? selectedBeams[0] : null;

    /// <summary>The edits made to the model, as the user would name them.</summary>
    public List<string> instructions { get; init; } = [];
    /// <summary>The beam editor's mode while one is on (sliding a beam's hinges), else null.</summary>
    public object? editorMode { get; set; }
    /// <summary>The beam whose hinges are being slid (a copy, kept only once the sliding finishes).</summary>
    public BeamAnalysisModel? unpersistedBeamFromHingeSlideEditor { get; set; }
    public void addInstruction(string instruction) => instructions.Add(instruction);

    /// <summary>The frame and its beams are designed by the code.</summary>
    public void setDesignCode(ixtaro.model.standards.design_options.DesignCodes code)
    {
        frame.designMethod = code.ToString();
        // Only BeamAnalysisFile beams carry a designMethod; other beam models are left as they
        // are.
        foreach (var beam in beams.Select(b => b.Item1).OfType<BeamAnalysisFile>()) beam.designMethod = code.ToString();
    }

    /// <summary>Every beam of the frame takes the limits.</summary>
    public void setAllLimits(limits_model limits)
    {
        // As in setDesignCode, beams that aren't BeamAnalysisFile are skipped.
        foreach (var beam in beams.Select(b => b.Item1).OfType<BeamAnalysisFile>()) beam.limits = limits;
    }
}
