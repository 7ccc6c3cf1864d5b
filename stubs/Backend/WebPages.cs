// Stands in for the web site and the customer portals: a plain page at each page URL of the app (data.json
// "pages", with a link and an inline script where the entry has them) and an invoice PDF, made here, at
// /dokumente/rechnung.pdf.
using System.Net;
using System.Text;

namespace Backend;

static class WebPages
{
    public static void Map(WebApplication app, BackendData data)
    {
        foreach (var page in data.Json["pages"].AsArray())
        {
            string title = WebUtility.HtmlEncode((string)page["title"]), text = WebUtility.HtmlEncode((string)page["text"]);
            var link = page["link"] == null ? "" : $"<p><a href=\"{page["link"]["path"]}\">{WebUtility.HtmlEncode((string)page["link"]["text"])}</a></p>";
            var script = page["script"] == null ? "" : $"<script>{page["script"]}</script>";
            var html = $"<!DOCTYPE html>\n<html><head><meta charset=\"utf-8\"><title>{title}</title></head>\n"
                + $"<body><h1>{title}</h1><p>{text}</p>{link}{script}</body></html>\n";
            app.MapGet((string)page["path"], () => Results.Content(html, "text/html; charset=utf-8"));
        }
        app.MapGet("/dokumente/rechnung.pdf", () =>
            Results.File(Pdf(data.Json["invoice"].AsArray().Select(line => (string)line)), "application/pdf"));
    }

    /// <summary>A one-page PDF (Helvetica, WinAnsi) with one text line per entry.</summary>
    static byte[] Pdf(IEnumerable<string> lines)
    {
        var text = string.Join(" T* ", lines.Select(l => "(" + l.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)") + ") Tj"));
        var content = $"BT /F1 14 Tf 20 TL 72 770 Td {text} ET";
        string[] objects =
        {
            "<< /Type /Catalog /Pages 2 0 R >>",
            "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
            "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 4 0 R >> >> /Contents 5 0 R >>",
            "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
            $"<< /Length {Encoding.Latin1.GetByteCount(content)} >>\nstream\n{content}\nendstream",
        };
        // Latin-1 has one byte a character, so string lengths are the byte offsets of the xref table.
        var pdf = new StringBuilder("%PDF-1.4\n");
        var offsets = new List<int>();
        for (var i = 0; i < objects.Length; i++)
        {
            offsets.Add(pdf.Length);
            pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
        }
        var xref = pdf.Length;
        pdf.Append($"xref\n0 {objects.Length + 1}\n0000000000 65535 f \n");
        foreach (var offset in offsets)
        {
            pdf.Append($"{offset:D10} 00000 n \n");
        }
        pdf.Append($"trailer\n<< /Size {objects.Length + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
        return Encoding.Latin1.GetBytes(pdf.ToString());
    }
}
