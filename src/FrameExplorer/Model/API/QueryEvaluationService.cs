/*
 * Declares QueryEvaluationService, a class without state whose shared instance is created once
 * when the class is initialized.
 */
using Foundation;
using beamer.model.db;
using beamer.model.parser;
using beamer.model.shape;
using beamer.session;
using beamer.db;
using ixtaro;
using jalrofen.app;

namespace beamer.parser
{
    class QueryEvaluationService
    {
        public static readonly QueryEvaluationService instance = new QueryEvaluationService();

        public QueryEvaluationService()
        {
        }
    }
}
