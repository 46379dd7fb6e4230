// Stand-in for the design portal's PDF report (/oauth1/upload/pdf): one page naming the design and its main values.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.Json.Nodes;

namespace DesignPortal
{
    static class PdfReport
    {
        public static byte[] of(JsonNode package) => pdf(lines(package));

        /// <summary>The design's title, its kind and main values, as the app's package holds them.</summary>
        static IEnumerable<string> lines(JsonNode package)
        {
            static string count(JsonNode list) => ((list as JsonArray)?.Count ?? 0).ToString(CultureInfo.InvariantCulture);
            if (package?["frame_design"] is JsonNode frame)
                return new[] { (string)frame["title"] ?? "Untitled", "Frame design", "Nodes: " + count(frame["nodes"]), "Members: " + count(frame["connections"]) };
            var beam = package?["beam_design"];
            var length = (double?)beam?["beamLength"]?["value_canonical_units"];
            var unit = ((string)beam?["beamLength"]?["units"]?["nameId"])?.Trim('>', '<'); // the units the value is in, as ">ft<"
            return new[] {
                (string)beam?["title"] ?? "Untitled", "Beam design",
                "Length: " + length?.ToString("0.###", CultureInfo.InvariantCulture) + " " + unit,
                "Design method: " + (string)beam?["designMethod"],
                "Supports: " + count(beam?["supports"]), "Point loads: " + count(beam?["pointLoads"]), "Distributed loads: " + count(beam?["distributedLoads"]),
            };
        }

        /// <summary>A one-page PDF 1.4 file showing the lines in Helvetica.</summary>
        static byte[] pdf(IEnumerable<string> lines)
        {
            var text = "BT /F1 14 Tf 72 740 Td 20 TL" + string.Concat(lines.Select(l => $" ({escape(l)}) Tj T*")) + " ET";
            var objects = new[] {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>",
                $"<< /Length {text.Length} >>\nstream\n{text}\nendstream",
            };
            var file = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (var i = 0; i < objects.Length; i++)
            {
                offsets.Add(file.Length);
                file.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
            }
            var xref = file.Length;
            file.Append($"xref\n0 {objects.Length + 1}\n0000000000 65535 f \n");
            foreach (var offset in offsets) file.Append($"{offset:D10} 00000 n \n");
            file.Append($"trailer\n<< /Size {objects.Length + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
            return Encoding.Latin1.GetBytes(file.ToString());
        }

        static string escape(string line) =>
            new string(line.Select(c => c > 255 ? '?' : c).ToArray()).Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
    }
}
