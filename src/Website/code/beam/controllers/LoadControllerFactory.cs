using System.Runtime.CompilerServices;

using jalrofen.beam.model;
using jalrofen.physics.model;
using jalrofen.vectors;
using ixtaro.numerics;

using ixsavo.model.design.loads;
using ixsavo.view.beam.loads;

namespace ixsavo.view.beam.controller
{
    static class LoadControllerFactory
    {
    }
}
