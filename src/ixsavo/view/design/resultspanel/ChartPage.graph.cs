using System.Linq;
using ixsavo.model.calculation;
using ixsavo.model.equations;
using ixsavo.model.plotters;
using ixsavo.model.solver;
using ixsavo.view.design.controller;
using ixsavo.view.design.editor;
using ixsavo.view.min.diagrams;
using ixsavo.view.min.plot;
using ixtaro.numerics;
using jalrofen.view;

namespace ixsavo.view.design.resultspanel {
    /// <summary>
    /// The page's graph widget and what its rows write: the page's code names its diagram (SC shear,
    /// NT/NC tension/compression, MC moment, QC slope, YC deflection, VC shear stress, ST top bending
    /// stress), whose curve the graph draws and whose units the rows' values are written in.
    /// </summary>
    abstract partial class ChartPage {
        protected string code;

        IPortableView _wdg;

        /// <summary>The page's graph with its rows: shown at the top of the page.</summary>
        protected IPortableView wdg {
            get => _wdg;
            set {
                _wdg = value;
                children = new[] { value };
                addSubview(value);
            }
        }

        PlotViewGroupHelper graph => (wdg as NiceVerticalGraphWidget)?.graph;

        diagrams_update latestUpdate;

        protected virtual IPortableView[] createDiagrams(BeamDesignViewController controller, out DiagramViewHelper helper, out DesignDiagramsView diagramsView) {
            helper = null;
            diagramsView = null;
            return children ?? new IPortableView[0];
        }

        string resultsPageName => code switch {
            "SC" => ResultsPages.shear,
            "NT" => ResultsPages.tensileForce,
            "NC" => ResultsPages.compressiveForce,
            "MC" => ResultsPages.moment,
            "QC" => ResultsPages.slope,
            "YC" => ResultsPages.deflection,
            "VC" => ResultsPages.shearStress,
            "ST" => ResultsPages.topBendingStress,
            "SB" => ResultsPages.bottomBendingStress,
            _ => null,
        };

        MeasurementType measurement => code switch {
            "MC" => MeasurementType.MOMENT,
            "YC" => MeasurementType.length,
            "QC" => MeasurementType.angle,
            "VC" or "ST" or "SB" => MeasurementType.PRESSURE,
            _ => MeasurementType.force,
        };

        /// <summary>Whether the page writes the design's results (the analysis succeeded).</summary>
        protected new bool show => latestUpdate.results.displayResults;

        /// <summary>Whether the user works in British units.</summary>
        protected bool englishUnits => latestUpdate.userUnits?.unitInfo(MeasurementType.length).data?.Family == UnitFamily.BRITISH;

        protected string plotName => "Max.";

        unit_info unitsOf(bool english) {
            var user = (latestUpdate.userUnits ?? jalrofen.config.LightweightUserUnitsFacade.createDefaults()).unitInfo(measurement);
            if (!english || user.data?.Family == UnitFamily.BRITISH) return user;
            return Units.measurementTypeToUnits[measurement].Values.Where(u => u.Family == UnitFamily.BRITISH).Select(u => (unit_info?)u.key).FirstOrDefault() ?? user;
        }

        /// <summary>A result (in the solver's units) as a number in the page's units, British ones where asked.</summary>
        protected string english(double? value, bool englishUnits) {
            if (value is not double v) return "N/A";
            var reference = jalrofen.config.LightweightUserUnitsFacade.createDefaults().unitInfo(measurement);
            return latestUpdate.notation.Format(value_with_units.convert(value_with_units.fromDouble(v, reference), unitsOf(englishUnits)));
        }

        protected string unitLabel(double? value, bool englishUnits) => value == null ? "" : unitsOf(englishUnits).name();

        /// <summary>The plates (the stress equations' parts) the page writes; it redraws for them.</summary>
        EquationPartition[] plates;

        protected void showPlates(EquationPartition[] plates, bool isDesign, view_output_flags? viewFlags) {
            this.plates = plates;
            invalidateDiagrams();
        }
    }
}
