using System.Linq;
using System.Threading.Tasks;
using beamer.common.model.serialization;
using jalrofen.app;
using jalrofen.view;
using System.Runtime.CompilerServices;
using frame.model.file;
using frame.view.editor.controller;
using ixsavo.view.controllers;
using YamlDotNet.Serialization;

namespace frame.view.design.controller;

class FrameExternalFileController : ExternalFileController
{
  private FrameDesignViewController? _controller;
  public FrameDesignViewController controller
  {
    set => _controller = value;
  }
  protected override string maybeTitle { get; }
  protected override string currentRevision => _controller!.changeCount.ToString();

  /// <summary>The frame with its members' beam designs, as a package file holds them.</summary>
  protected override DesignFilesPackage createPackage() => new()
  {
    version = DesignFilesPackage.currentVersion,
    frame_design = _controller!.model.frame,
    frame_beams = _controller.model.beams.Select(b => new DesignFilesPackage.frame_beam { beam_design = b.Item1 as ixsavo.model.design.BeamAnalysisFile, cross_section = b.Item2 }).ToArray(),
  };

  protected override Task onSaveOpenFile() => _controller!.updateCachedLocalState();
}
