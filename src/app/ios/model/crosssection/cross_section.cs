/*
 * Base class for serializers that copy a serialized_section into one kind of cross-section model.
 * setModel has to run first to bind the typed model, and then each subclass's setValues writes the
 * source's values into it.
 */
using ixsavo.crosssection.serialization;
using beamer.model.db;
using beamer.model.material;
using CalcAs.can.geom;
using ixtaro.numerics;
using ixtaro.numerics.io;
using Newtonsoft.Json;
using CalcAs.can.geom.ixn.sections;
using ClipperLib;
using beamer.view.section;
using jalrofen.config;
using jalrofen.ui;
using jalrofen.vectors;
using jalrofen.drawing;

namespace beamer.model.crosssection
{
    abstract class CrossSectionSerializer<T> : ICrossSectionSerializer where T : CrossSectionModel
    {
        protected T model;

        public abstract void setValues(serialized_section source);

        public void setModel(CrossSectionModel model)
        {
            // The cast throws when the model is not a T, so callers must pass the model kind this
            // serializer was made for.
            this.model = (T)model;
        }
    }
}
