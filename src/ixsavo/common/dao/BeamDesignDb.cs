/*
 * Declares BeamModelHelper, a static helper class in the data-access namespace; as declared it has
 * no members.
 */
using System.Collections.Concurrent;
using jalrofen.app;

using beamer;
using beamer.model;
using beamer.model.crosssection;
using beamer.model.crosssection.area;
using ixtaro.numerics;
using ixsavo.common.app;
using ixsavo.model.design;
using obdatro.utils;
using ixsavo.common.dao.application.dto;
using ixsavo.common.dao.history.dto;

namespace ixsavo.common.dao{
static class BeamModelHelper
{
}

}
