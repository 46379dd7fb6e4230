namespace ixsavo.view.numpad
{
  internal class NumberController
  {
    //=========================
    // internal state
    //=========================

    readonly NumberModel model = new NumberModel();
    internal const int MAX_DIGITS = 12;
    EditingState editingState;

    enum EditingState
    {
      Whole,
      Fractional,
    }
  }
}
