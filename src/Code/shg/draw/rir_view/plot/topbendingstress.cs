namespace ixsavo.view.min.diagrams;
