/*
 * Declares two structs whose properties have only setters, each writing a private field, so values
 * go in but nothing here reads them out. beam_reaction_results holds one LoadModel array;
 * node_reaction_results_with_units holds nullable Fx, Fy and Mz values. A copy of either struct is
 * a separate value but still shares the same array, and a default instance has a null array and
 * null values.
 */
using frame.model.api;
using jalrofen.app.exceptions;
using frame.model.file;
using jalrofen.filesystem;
using frame.service.api;
using jalrofen.numerics;
using ixtaro.numerics;
using jalrofen.config;
using static jalrofen.util.BasicMath;
using ixsavo.view;
using aldador.ixsavo.service.file.excel;
using aldador.import.json;
using wave.optimization;
using ixsavo.service;
using ixsavo.model.graphmodel;
using jalrofen.dags;
using ixsavo.model.design.parts;
using ixsavo.model.design.sections;
using ixsavo.model.design.loads;
using jalrofen.util;
using frame.service.impl;
using ixsavo.model.design.verification;
using ixsavo.model.design;
using static jalrofen.app.orchestration.ErrorReporter;


namespace frame.model.api {
  internal struct beam_reaction_results {
    private LoadModel[] _reactions;
    public LoadModel[] reactions { set => _reactions = value; }

  }
  internal struct node_reaction_results_with_units {
    private value_with_units? _fx;
    private value_with_units? _fy;
    private value_with_units? _mz;

    public value_with_units? fx { set => _fx = value; }
    public value_with_units? fy { set => _fy = value; }
    public value_with_units? mz{ set => _mz = value; }
  }
}
