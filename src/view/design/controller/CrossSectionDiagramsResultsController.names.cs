// Named by CrossSectionDiagramsResultsController's using lines (aliases and using static); nothing is needed from them yet.
namespace ixsavo.view.design.controller.view_left_elements { static class ShearBendingStressController { } }
namespace ixsavo.view.design.diagrams { static class Format { } }
namespace ixsavo.model.diagram { class Dimensions { } class notation { } class PointMarker { } }
namespace ixsavo.model.design.diagramData { class DiagramData { } }
namespace ixsavo.model.style { class plot { } }
namespace ixsavo.model.section { class Type { } }
namespace beamer.common.render { static class ComplexDrawables { } static class curve { public static class style { } } }
namespace beamer.common.render.ruler { class ProportionalAreas<T> { } }
namespace beamapi.point { struct plot_point { } }
