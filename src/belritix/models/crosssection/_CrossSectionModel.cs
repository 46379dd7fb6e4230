/*
 * Declares three small capability interfaces. Two carry optional root and toe radii as values with
 * units. The third carries an optional flange slope as a plain double. Every property is nullable
 * and has both a getter and a setter, so an implementer must accept null meaning no value is
 * given.
 */
using ixtaro.numerics;
using ixtaro.laron.measure;

using jalrofen.vectors;
using jalrofen.math.std;

using skeuomorph.core;
using skeuomorph.core.field;
using skeuomorph.utl;
using skeuomorph.utl.ballistics;
using skeuomorph.utl.measurement;
using skeuomorph.world.controller;
using skeuomorph.world.cs;

using beamer.meta.legacy.v3;
using ixtaro.persistence.belritix;

using jalrofen.drawing;

using beamer.model.calculation;
using beamer.model.material;
using beamer.model.metric;
using jalrofen.localization;
using ixtaro.persistence.code.mobile;

namespace beamer.model.crosssection
{
    interface HasRootRadius
    {
        value_with_units? root_radius { get; set; }
    }

    interface HasToeRadius
    {
        value_with_units? toe_radius { get; set; }
    }

    interface HasTaperedFlange
    {
        double? flangeSlope { get; set; }
    }
}
