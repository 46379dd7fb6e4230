/*
 * Declares the static FrameBeamHelper class, which has no members, together with the
 * cross-section, beam, load, plot and shape namespaces it imports.
 */
using System.Runtime.CompilerServices;

using beamer.crosssection;
using beamer.model.beam;
using beamer.model.crosssection;
using beamer.model.material;

using ixsavo.model.design;
using ixsavo.model.framebeam;
using ixsavo.model.load;
using ixsavo.model.plots;
using ixsavo.model.shape;

namespace ixsavo.framebeam
{
    static class FrameBeamHelper
    {
    }
}
