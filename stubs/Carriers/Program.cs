// Stand-in for the UPS and FedEx XML shipping gateways, not the carriers' service: an HTTP server on
// 127.0.0.1 answering UPS ShipConfirm / ShipAccept and FedEx GatewayDC in the carriers' reply forms.
// It gives out tracking numbers, works out freight from the service and package weight (rate table
// below), puts tracking number and freight in the ShipmentDigest that ShipAccept sends back, and draws
// a 4x6 in label (800x1200, border and tracking-number bars): GIF for UPS, PNG for FedEx, in base64.
// A request without weight or destination gets the carrier's error form.
// Setting (environment): OBROTIX_CARRIERS_PORT (8081).
using System.Globalization;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Xml.Linq;
using System.Xml.XPath;

const int W = 800, H = 1200;
var inv = CultureInfo.InvariantCulture;
long seq = DateTimeOffset.UtcNow.ToUnixTimeSeconds() * 1000;
// Freight comes from this fixed table, keyed only by service code and the rounded-up weight,
// whereas UPS and FedEx also rate by origin, destination and package size.
var rates = new Dictionary<string, (double Base, double PerLb)> {
    ["01"] = (21.50, 2.40), ["02"] = (14.20, 1.55), ["03"] = (8.35, 0.90), ["12"] = (11.10, 1.20), ["13"] = (18.75, 2.10),
    ["PRIORITYOVERNIGHT"] = (22.40, 2.50), ["STANDARDOVERNIGHT"] = (19.30, 2.20), ["FEDEX2DAY"] = (14.60, 1.50),
    ["FEDEXEXPRESSSAVER"] = (12.20, 1.30), ["FEDEXGROUND"] = (8.10, 0.85), ["GROUNDHOMEDELIVERY"] = (9.05, 0.95) };
var http = new HttpListener();
http.Prefixes.Add($"http://127.0.0.1:{Environment.GetEnvironmentVariable("OBROTIX_CARRIERS_PORT") ?? "8081"}/");
http.Start();
while (true)
{
    var ctx = http.GetContext();
    var path = ctx.Request.Url.AbsolutePath;
    XElement reply;
    try
    {
        var body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
        reply = path switch { "/ups.app/xml/ShipConfirm" => UpsConfirm(body), "/ups.app/xml/ShipAccept" => UpsAccept(body),
            "/GatewayDC" => FedEx(XElement.Parse(body)), _ => null };
    }
    catch (Exception e)
    {
        var code = e is Fault f ? f.Code : "10001";
        reply = path == "/GatewayDC" ? E("FDXShipReply", E("Error", E("Code", code), E("Message", e.Message)))
            : E(path.EndsWith("Accept") ? "ShipmentAcceptResponse" : "ShipmentConfirmResponse", E("Response",
                E("ResponseStatusCode", 0), E("ResponseStatusDescription", "Failure"),
                E("Error", E("ErrorSeverity", "Hard"), E("ErrorCode", code), E("ErrorDescription", e.Message))));
    }
    Console.WriteLine($"{path} {reply?.Descendants().FirstOrDefault(x => x.Name.LocalName is "ShipmentIdentificationNumber" or "TrackingNumber" or "Error")?.Value}");
    if (reply == null) ctx.Response.StatusCode = 404;
    else
    {
        ctx.Response.ContentType = "application/xml";
        ctx.Response.OutputStream.Write(Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + reply.ToString(SaveOptions.DisableFormatting)));
    }
    ctx.Response.Close();
}

XElement E(string name, params object[] content) => new(name, content);
string T(XElement r, string path) => r.XPathSelectElement(path)?.Value.Trim() ?? "";
XElement Ok() => E("Response", E("ResponseStatusCode", 1), E("ResponseStatusDescription", "Success"));

// UPS posts AccessRequest and then the request itself, each a document with its own <?xml declaration.
XElement Ups(string body, string root)
{
    var d = body.Split("<?xml").Where(s => s.Trim() != "").Select(s => XElement.Parse("<?xml" + s)).ToArray();
    // Only the presence of a license number is checked; UPS also checks the license number, user
    // ID and password.
    if (d.Length != 2 || d[0].Name != "AccessRequest" || T(d[0], "AccessLicenseNumber") == "")
        throw new Fault("250002", "Invalid Authentication Information.");
    if (d[1].Name != root) throw new Fault("10002", $"The request is not a {root}.");
    return d[1];
}

// Freight = base + rate per pound over the weight rounded up, by service.
(double Freight, double Lb) Rate(XElement r, string address, string service, string weight)
{
    if (T(r, address + "/PostalCode") == "" || T(r, address + "/CountryCode") == "")
        throw new Fault("120100", "Missing or invalid ship to address.");
    if (!double.TryParse(T(r, weight), NumberStyles.Float, inv, out var lb) || lb <= 0)
        throw new Fault("120200", "Missing or invalid package weight.");
    if (!rates.TryGetValue(T(r, service), out var rate)) throw new Fault("120300", "Invalid service.");
    lb = Math.Ceiling(lb);
    return (Math.Round(rate.Base + rate.PerLb * lb, 2), lb);
}

XElement UpsConfirm(string body)
{
    var r = Ups(body, "ShipmentConfirmRequest");
    var (freight, lb) = Rate(r, "Shipment/ShipTo/Address", "Shipment/Service/Code", "Shipment/Package/PackageWeight/Weight");
    // Tracking numbers here are 1Z, the service code and a counter, unlike UPS numbers, which
    // carry the shipper number and end in a check digit.
    var tn = "1Z" + T(r, "Shipment/Service/Code") + (++seq).ToString("D14");
    var money = freight.ToString("0.00", inv);
    return E("ShipmentConfirmResponse", Ok(), E("ShipmentCharges", E("TotalCharges", E("CurrencyCode", "USD"), E("MonetaryValue", money))),
        E("BillingWeight", E("UnitOfMeasurement", E("Code", "LBS")), E("Weight", lb)), E("ShipmentIdentificationNumber", tn),
        E("ShipmentDigest", Convert.ToBase64String(Encoding.ASCII.GetBytes(tn + "|" + money))));
}

XElement UpsAccept(string body)
{
    // The digest is decoded back into the tracking number and charge that UpsConfirm packed into
    // it, so no state is held between confirm and accept; UPS's digest is opaque to the client.
    var p = Encoding.ASCII.GetString(Convert.FromBase64String(T(Ups(body, "ShipmentAcceptRequest"), "ShipmentDigest"))).Split('|');
    if (p.Length != 2) throw new Fault("120400", "Invalid ShipmentDigest.");
    return E("ShipmentAcceptResponse", Ok(), E("ShipmentResults",
        E("ShipmentCharges", E("TotalCharges", E("CurrencyCode", "USD"), E("MonetaryValue", p[1]))), E("ShipmentIdentificationNumber", p[0]),
        E("PackageResults", E("TrackingNumber", p[0]), E("LabelImage", E("LabelImageFormat", E("Code", "GIF")), E("GraphicImage", Convert.ToBase64String(Gif(Ink(p[0]))))))));
}

XElement FedEx(XElement r)
{
    if (r.Name != "FDXShipRequest") throw new Fault("10002", "The request is not a FDXShipRequest.");
    var (freight, lb) = Rate(r, "Destination/Address", "Service", "Weight");
    var tn = (++seq % 1_000_000_000_000).ToString("D12");
    var money = freight.ToString("0.00", inv);
    return E("FDXShipReply", E("ReplyHeader", E("CustomerTransactionIdentifier", T(r, "RequestHeader/CustomerTransactionIdentifier"))),
        E("Tracking", E("TrackingNumber", tn)), E("EstimatedCharges", E("CurrencyCode", "USD"), E("RatedWeight", lb.ToString("0.0", inv)),
            E("DiscountedCharges", E("BaseCharge", money), E("TotalDiscount", "0.00"), E("NetCharge", money))),
        E("Labels", E("OutboundLabel", Convert.ToBase64String(Png(Ink(tn))))));
}

// Black pixels: a border, and bars spelling the tracking number's bits.
Func<int, int, bool> Ink(string t) => (x, y) => x < 8 || y < 8 || x >= W - 8 || y >= H - 8
    || y is >= 100 and < 400 && x >= 40 && (x - 40) / 4 < t.Length * 8 && (t[(x - 40) / 32] >> (x - 40) / 4 % 8 & 1) == 1;

byte[] B(params int[] v) => v.Select(i => (byte)i).ToArray();

// GIF89a, two colours (white, black), LZW with 3..12-bit codes (clear 4, end 5).
byte[] Gif(Func<int, int, bool> ink)
{
    // The label holds only a border and bars of the tracking number's bits, with none of the
    // addresses or barcodes of a carrier's label.
    var o = new MemoryStream();
    o.Write(Encoding.ASCII.GetBytes("GIF89a"));
    o.Write(B(W, W >> 8, H, H >> 8, 0x80, 0, 0, 255, 255, 255, 0, 0, 0, 0x2C, 0, 0, 0, 0, W, W >> 8, H, H >> 8, 0, 2));
    var lzw = new List<byte>();
    var dict = new Dictionary<int, int>();
    int acc = 0, bits = 0, size = 3, next = 6, prefix = -1;
    void Put(int c)
    {
        acc |= c << bits;
        for (bits += size; bits >= 8; bits -= 8, acc >>= 8) lzw.Add((byte)acc);
        if (next >= 1 << size && size < 12) size++;
    }
    Put(4);
    for (int y = 0; y < H; y++)
        for (int x = 0; x < W; x++)
        {
            int k = ink(x, y) ? 1 : 0;
            if (prefix < 0) prefix = k;
            else if (dict.TryGetValue(prefix << 1 | k, out var c)) prefix = c;
            else
            {
                Put(prefix);
                if (next == 4096) { Put(4); dict.Clear(); size = 3; next = 6; }
                else dict[prefix << 1 | k] = next++;
                prefix = k;
            }
        }
    Put(prefix);
    Put(5);
    if (bits > 0) lzw.Add((byte)acc);
    for (int i = 0; i < lzw.Count; i += 255)
    {
        o.WriteByte((byte)Math.Min(255, lzw.Count - i));
        o.Write(lzw.Skip(i).Take(255).ToArray());
    }
    o.Write(B(0, 0x3B));
    return o.ToArray();
}

// PNG, 1-bit greyscale (1 = white).
byte[] Png(Func<int, int, bool> ink)
{
    var raw = new MemoryStream();
    using (var z = new ZLibStream(raw, CompressionLevel.Optimal, true))
        for (int y = 0; y < H; y++)
        {
            var row = new byte[1 + W / 8];
            for (int x = 0; x < W; x++) if (!ink(x, y)) row[1 + x / 8] |= (byte)(0x80 >> x % 8);
            z.Write(row);
        }
    var o = new MemoryStream();
    o.Write(B(137, 80, 78, 71, 13, 10, 26, 10));
    void Chunk(string type, byte[] data)
    {
        var td = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
        uint c = ~0u;
        foreach (var b in td) { c ^= b; for (int i = 0; i < 8; i++) c = (c & 1) != 0 ? c >> 1 ^ 0xEDB88320 : c >> 1; }
        o.Write(B(data.Length >> 24, data.Length >> 16, data.Length >> 8, data.Length));
        o.Write(td);
        o.Write(B((int)(~c >> 24), (int)(~c >> 16), (int)(~c >> 8), (int)~c));
    }
    Chunk("IHDR", B(0, 0, W >> 8, W, 0, 0, H >> 8, H, 1, 0, 0, 0, 0));
    Chunk("IDAT", raw.ToArray());
    Chunk("IEND", []);
    return o.ToArray();
}

class Fault(string code, string message) : Exception(message)
{
    public string Code = code;
}
