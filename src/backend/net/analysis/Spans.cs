using ixsavo.config;
using static ixsavo.config.IxsavoConfigService;
using ixsavo.crosssection;
using beamer.model.material;
using ixsavo.model;
using ixtaro.services;
using ixsavo.model.design.loads;
using ixtaro.numerics;
using ixsavo.model.design;
using beamer.geometric_properties.strength.section;
using ixsavo.model.calculation;
using ixsavo.model.postprocessing;
using ixsavo.model.situation;

namespace ixsavo.analysis
{
}
