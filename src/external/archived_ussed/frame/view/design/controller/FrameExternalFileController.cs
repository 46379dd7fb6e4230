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
  protected override string currentRevision => (_controller as DesignInteractionViewController).model.changeStack.Count.ToString();
}
