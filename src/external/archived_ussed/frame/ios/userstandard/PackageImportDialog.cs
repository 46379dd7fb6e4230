using jalrofen.app;
using jalrofen.core;
using jalrofen.core.config;
using jalrofen.drawing;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;
using frame.model;
using frame.model.file;
using jalrofen.vectors;
using beamer.model.tools.diagram;
using frame.view.editor;
using ixsavo.view.section.controls;
using YamlDotNet.Serialization;

namespace frame.view.home;

static class PackageImportDialog
{
}
