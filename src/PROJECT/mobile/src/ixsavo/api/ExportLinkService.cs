using jalrofen.app;
using jalrofen.model;
using ixsavo.model;

namespace ixsavo.api;

internal class ExportLinkService
{
}
