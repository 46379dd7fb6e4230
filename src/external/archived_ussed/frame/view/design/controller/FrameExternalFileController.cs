/*
 * Connects the inherited external-file handling to a frame design controller. The revision, the
 * saved package and the save hook all read the controller given through the set-only property, so
 * it must be assigned before any of them runs.
 */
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
  /// <summary>
  /// The controller's change count as text, such as "3", serves as the revision.
  /// </summary>
  protected override string currentRevision => _controller!.changeCount.ToString();

  /// <summary>The frame with its members' beam designs, as a package file holds them.</summary>
  protected override DesignFilesPackage createPackage() => _controller!.package();

  protected override Task onSaveOpenFile() => _controller!.updateCachedLocalState();
}
