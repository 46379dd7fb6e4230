/*
 * Declares the static CrossSectionService in the API namespace with a single public method,
 * loadSync. That method's body is empty, so a call reads and changes no state and returns at once.
 */
using jalrofen.url;
using jalrofen;
using jalrofen.model.crud;
using jalrofen.model.repository;
using ixsavo.model.design;
using System.Web;
using jalrofen.app;
using ixsavo.model;
using Newtonsoft.Json;
using ixsavo.dao;
using ixsavo.model.design.events;
using ixtaro.numerics.vector;
using ixtaro.numerics.match;
using ixsavo.model.design.state;
using ixsavo.model.design.events.components;
using jalrofen.config;
using jalrofen.services;
using ixtaro.numerics.matrix;
using beamer.model.shape;
using ixsavo.config;
using jalrofen.drawing.shapes;
using jalrofen.drawing.primitives;
using static jalrofen.drawing.shapes.cartesianPointsFactory;
using static jalrofen.drawing.shapes.shape_factories;
using ixsavo.model.analysis;
using jalrofen.model;
using ixtaro.numerics;
using beamer.model.material;
using ixsavo.crosssection;

using beamer.model.crosssection;
using static jalrofen.crud.nosql.RepositoryFileSystem;
using jalrofen.model.contract.document;

namespace ixsavo.api
{
    internal static class CrossSectionService
    {
        /// <summary>
        /// Takes no arguments and returns nothing; because it touches no state, callers can invoke
        /// it any number of times and in any order.
        /// </summary>
        public static void loadSync() { }
    }
}
