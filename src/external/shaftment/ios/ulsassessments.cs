using aldador.eurocode;
using System.Runtime.CompilerServices;

namespace aldador;

static class Sls
{
}

static class Uls
{
  static design_values staticEquilibriumAndStructuralResistance { get; }
}
