/*
 * Defines PersistedModelHeaders, which adds header fields to its PersistedModel base: four strings
 * named version, id, revision and previous, and two long values, createdOn and updatedOn. All six
 * are plain settable properties with no checks, so any pairing of revision and previous is
 * accepted as given. A public parameterless constructor lets a deserializer create an instance
 * first and fill the properties afterwards.
 */
using jalrofen.drawing.primitives;
using ixtaro.numerics;
using beamer.model.shape;
using beamer.model.crosssection.offsets;
using beamer.geometric_properties;
using jalrofen.app;
using ixtaro.numerics.vector;
using ixsavo.model.design;
using ixsavo.model;
using ixsavo.model.design.events;
using ixsavo.model.design.events.components;
using jalrofen.drawing.shapes;
using jalrofen.services;
using ixtaro.numerics.matrix;
using ixsavo.model.analysis;
using jalrofen.drawing;
using beamer.model.crosssection;
using ixsavo.model.calculation;
using static ixsavo.model.commands.command;
using ixsavo.model.analysis.enums;
using ixsavo.model.analysis.input;
using ixsavo.model.analysis.events;
using ixsavo.model.commands;
using jalrofen.config.units;
using ixtaro.numerics.match;
using ixsavo.model.events.components;
using static ixsavo.model.commands.interpolations;
using beamer.model.crosssection.structures;
using static jalrofen.services.services;
using ixsavo.config;
using beamer.model.material;
using ixsavo.model.design.state;
using ixsavo.api.NET;
using jalrofen.config;
using jalrofen.model.artifacts;
using jalrofen.services.crud;
using jalrofen.services.materials;
using ixsavo.model.design.loads;
using static jalrofen.json_serialization.JYson;
using ixsavo.model.analysis.analyses;
using static ixsavo.model.equations.pointwise;
using ixsavo.config.settings;
using jalrofen.json_serialization;
using ixsavo.config.ui;
using static ixsavo.model.commands.plot;
using ixsavo.model.plots;
using jalrofen.drawing.match;
using beamer.model.section_strength.AISC;
using beamer.geometric_properties.strength.section;
using ixsavo.model.analysis.curves;
using ixsavo.session;

namespace ixsavo.model
{
    internal class PersistedModelHeaders : PersistedModel
    {
        public string version { set; get; }
        public string id { set; get; }
        public string revision { set; get; }
        /// <summary>
        /// previous is an ordinary string; nothing here ties it to id or revision.
        /// </summary>
        public string previous { set; get; }
        /// <summary>
        /// createdOn and updatedOn are bare longs with no unit stated here, so compare them only
        /// with values written the same way.
        /// </summary>
        public long createdOn { set; get; }
        public long updatedOn { set; get; }
        /// <summary>
        /// The empty body leaves the four strings null and both longs at 0 until they are set.
        /// </summary>
        public PersistedModelHeaders(){}
    }
}
