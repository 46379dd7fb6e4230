/*
 * ActionDesignValues holds four gamma factors that start at 1.35 and 1.0 for permanent actions and
 * 1.50 and 0 for variable ones, unfavourable first, each changeable through a setter.
 * ActionDesignValuesUlsTable exposes one such set through a get-only property.
 */
namespace aldador.eurocode
{
    public sealed class ActionDesignValuesUlsTable
    {
        private readonly ActionDesignValues _structuralMembersWithoutGeo;

        /// <summary>
        /// This get-only auto-property has its own backing store and no initializer, so it reads
        /// null. The readonly field above is a separate value that it does not return.
        /// </summary>
        public ActionDesignValues structuralMembersWithoutGeo { get; }
    }

    public class ActionDesignValues
    {
        private double _gammaPermanentUnfavorable = 1.35;
        private double _gammaPermanentFavorable   = 1.0;
        private double _gammaVariableUnfavorable  = 1.50;
        private double _gammaVariableFavorable    = 0;

        public double gammaPermanentUnfavorable
        {
            get => _gammaPermanentUnfavorable;
            set => _gammaPermanentUnfavorable = value;
        }

        public double gammaPermanentFavorable
        {
            get => _gammaPermanentFavorable;
            set => _gammaPermanentFavorable = value;
        }

        public double gammaVariableUnfavorable
        {
            get => _gammaVariableUnfavorable;
            set => _gammaVariableUnfavorable = value;
        }

        /// <summary>
        /// Set-only, so gammaVariableFavorable cannot be read back through the class.
        /// </summary>
        public double gammaVariableFavorable
        {
            set => _gammaVariableFavorable = value;
        }
    }
}
