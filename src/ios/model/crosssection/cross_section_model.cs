using ixsavo.crosssection.serialization;
using beamer.model.material;
using JetBrains.Annotations;
using KellermanSoftware.CompareNetObjects;
using Microsoft.CodeAnalysis;
using ixtaro.numerics;
using ixtaro.numerics.io;
using Newtonsoft.Json;
using CalcAs.can.geom.ixn.sections;
using shape = ixsavo.crosssection.serialization.serialized_section;
using beamer.view.section;
using ClipperLib;
using jalrofen.config;

namespace beamer.model.crosssection
{
    abstract class CrossSectionModel
    {
        internal const double DefaultModelThickness = 0.15;
        
        public abstract string renderHint { get; }

        public abstract void init(LightweightUserUnitsFacade units);

        public abstract double[] getThicknesses();

        public abstract ShapeSelector getCategory();

        /// <summary>A dimension in SI units (m); 0 when it is not set.</summary>
        protected static double si(value_with_units? value) => value?.ValueInDefaultUnits ?? 0;
    }
}
