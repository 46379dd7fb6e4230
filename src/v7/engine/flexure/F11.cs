namespace ixsavo.steelaisc.flexure;

public class F11 { }
