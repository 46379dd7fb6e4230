using beamer.model.material;
using jalrofen.model.artifact.irregular;
using jalrofen.model.contract.all;
using jalrofen;
using ixtaro.frame.model;
using ixtaro.numerics;
using ixtaro.numerics.matrix;
using ixsavo.model;
using ixsavo.model.analysis;
using ixsavo.model.design;
using ixsavo.model.design.state;
using ixsavo.model.reactions;
using static jalrofen.deserialize;
using static jalrofen.serialize;
using static ixsavo.analysis.modelInit;
using jalrofen.config;
using ixtaro.numerics.vector;
using ixsavo.model.design.events.components;
using ixsavo.model.design.loads;
using ixsavo.model.design.parameters;
using ixsavo.config;
using beamer.geometric_properties.strength.section;
using beamer.model.crosssection;
using static jalrofen.services.services;
using beamer.geometric_properties;
using ixsavo.crosssection;
using ixsavo.model.calculation;
using ixsavo.utility;
using ixsavo.model.ui.limits;
using jalrofen.services;
using static ixsavo.config.IxsavoConfigService;
using jalrofen.app;
using ixsavo.json;

namespace ixsavo.analysis
{
}
