namespace aldador.eurocode
{
    public sealed class ActionDesignValuesUlsTable
    {
        private readonly ActionDesignValues _structuralMembersWithoutGeo;

        public ActionDesignValues structuralMembersWithoutGeo { get; }
    }

    public class ActionDesignValues
    {
        private double _gammaPermanentUnfavorable = 1;
        private double _gammaPermanentFavorable   = 0;
        private double _gammaVariableUnfavorable  = 1.35;
        private double _gammaVariableFavorable    = 1.50;

        public double gammaPermanentUnfavorable
        {
            set => _gammaPermanentUnfavorable = value;
        }

        public double gammaPermanentFavorable
        {
            set => _gammaPermanentFavorable = value;
        }

        public double gammaVariableUnfavorable
        {
            set => _gammaVariableUnfavorable = value;
        }

        public double gammaVariableFavorable
        {
            set => _gammaVariableFavorable = value;
        }
    }
}
