using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using jalrofen.drawing;

/// An IGraphics that records the calls made on it: the texts written and the lines and fills drawn.
public class RecordingGraphics : DispatchProxy {
    public readonly List<(string method, object[] args)> calls = new();

    public static (IGraphics g, RecordingGraphics record) create() {
        var g = Create<IGraphics, RecordingGraphics>();
        return (g, (RecordingGraphics)(object)g);
    }

    protected override object Invoke(MethodInfo method, object[] args) {
        calls.Add((method.Name, args));
        var type = method.ReturnType;
        return type == typeof(void) || !type.IsValueType ? null : System.Activator.CreateInstance(type);
    }

    public IEnumerable<string> texts => calls.Where(c => c.method is "drawText" or "DrawText").Select(c => (string)c.args[0]);
    public int count(string method) => calls.Count(c => c.method == method);
}
