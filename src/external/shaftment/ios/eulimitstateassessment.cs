using ixtaro.frame.model;
using aldador.eurocode;
using System.Runtime.CompilerServices;

namespace aldador;

static class EULoadCombinations
{
}

static class LoadCombinations
{
}
