/*
 * Holds a numpad number's sign and its whole and decimal digits, most significant first.
 */
using System.Collections.Generic;

namespace ixsavo.view.numpad
{
  internal class NumberModel
  {
    public bool isPositive;
    public List<Digit> wholePart;
    public List<Digit> decimalPart;
  }
}
