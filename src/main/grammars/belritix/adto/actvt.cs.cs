/*
 * Holds one name string that callers can set but not read back, since the property has only a
 * setter.
 */
using System.Runtime.CompilerServices;
using global::ixsavo.model;
using jalrofen.app;

namespace jalrofen.adto {
   public class actvt {
      public string nm {
         [MethodImpl(MethodImplOptions.NoInlining)]
         set => this.nm_ = value;
      }
      string nm_;
   }
}
