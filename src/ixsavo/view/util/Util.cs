namespace ixsavo.view.util {
    /// <summary>Helpers the load list's files import statically (they call none of them yet).</summary>
    static class Util {
    }
}
