/*
 * Lets an implementing type hand back its set of Binding objects.
 */
using skeuomorph.utl;

namespace beamer.model.crosssection.binding
{
    interface ICrossSectionBindings
    {
        Binding[] getBindings();
    }
}
