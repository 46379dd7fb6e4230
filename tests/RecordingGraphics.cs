using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using jalrofen.drawing;
using jalrofen.vectors;

/// An IGraphics that records the calls made on it: the texts written and the lines and fills drawn.
public class RecordingGraphics : DispatchProxy {
    public readonly List<(string method, object[] args)> calls = new();

    public static (IGraphics g, RecordingGraphics record) create() {
        // Create returns a proxy that is this class, so the cast through object recovers the
        // recorder.
        var g = Create<IGraphics, RecordingGraphics>();
        return (g, (RecordingGraphics)(object)g);
    }

    protected override object Invoke(MethodInfo method, object[] args) {
        calls.Add((method.Name, args));
        var type = method.ReturnType;
        // Value types get a default instance so callers that unbox do not throw. Void and
        // reference types get null.
        return type == typeof(void) || !type.IsValueType ? null : System.Activator.CreateInstance(type);
    }

    /// <summary>
    /// Both casings of the text method are recorded as texts.
    /// </summary>
    public IEnumerable<string> texts => calls.Where(c => c.method is "drawText" or "DrawText").Select(c => (string)c.args[0]);
    public int count(string method) => calls.Count(c => c.method == method);

    /// The paths stroked, each as its points where they land: moved by the translations in force (restore undoes them).
    public IEnumerable<Vector[]> strokes {
        get {
            // `at` is the running translation, and `saved` holds it for each save.
            var (at, saved) = (new Vector(0, 0), new Stack<Vector>());
            // An unmatched restore throws when the stack is empty. For strokePath, args[1] holds
            // the path.
            foreach (var (method, args) in calls)
                if (method == "save") saved.Push(at);
                else if (method == "restore") at = saved.Pop();
                else if (method == "translate") at += new Vector((double)args[0], (double)args[1]);
                else if (method == "strokePath") yield return ((path)args[1]).points.Select(p => p.p + at).ToArray();
        }
    }
}
