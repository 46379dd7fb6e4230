/*
 * Shows a design's compression results as two read-only rows, allowed and maximum compression.
 * create builds the rows, and receiveProps fills them from each diagrams update.
 */
using CoreGraphics;
using UIKit;
using ixtaro.numerics;
using ixtaro.numerics.units;
using jalrofen.ios.view;

using jalrofen.view;

using ixsavo.view.design.plot;
using ixsavo.view.components;
using jalrofen.core;
using jalrofen.view.events;
using ixsavo.view.design.controller;
using ixsavo.view.design;
using ixsavo.model.scripting.structures;
using ixsavo.view.min.plot;
using ixsavo.model.plot;
using jalrofen.apps.view;
using jalrofen.core.config;
using jalrofen.config;
using ixsavo.ios;

namespace ixsavo.view.design.cards
{
    class CompressionResultsCard : ResultsCard
    {
        ixsavo.view.crosssections.summary.DetailsPropertyView allowedCompression, maxCompresion;

        public override void create()
        {
            titleLabel.text = "Compression results";
            (allowedCompression, maxCompresion) = (row("Allowed compression"), row("Max. compression"));
        }

        public void receiveProps(ixsavo.view.min.plot.diagrams_update update)
        {
            var session = update.results;
            // The maximum comes from compression_IS and the allowed value from compression_s, and
            // a missing result passes null on to show.
            show(maxCompresion, session.compression_IS?.result, update);
            show(allowedCompression, session.compression_s?.result, update);
        }

    }
}
